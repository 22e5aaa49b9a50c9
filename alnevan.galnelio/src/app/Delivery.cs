/*
 * Gathers three kinds of delivery entries in three lists: install, email and file deliveries. Both
 * constructors leave all three lists non-null. The copy constructor clones each element through
 * its type's copy constructor, so the copy shares no element with the source.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.app
{
    public class Delivery
    {
        private List<InstallDelivery> _installDeliveries;
        private List<EmailDelivery> _emailDeliveries;
        private List<FileDelivery> _fileDeliveries;

        /// <summary>
        /// The setters accept any list, including null, so only the constructors guarantee empty
        /// lists.
        /// </summary>
        public List<InstallDelivery> InstallDeliveries
        {
            get
            {
                return _installDeliveries;
            }
            set
            {
                _installDeliveries = value;
            }
        }

        public List<EmailDelivery> EmailDeliveries
        {
            get
            {
                return _emailDeliveries;
            }
            set
            {
                _emailDeliveries = value;
            }
        }

        public List<FileDelivery> FileDeliveries
        {
            get
            {
                return _fileDeliveries;
            }
            set
            {
                _fileDeliveries = value;
            }
        }

        public Delivery()
        {
            InstallDeliveries = new List<InstallDelivery>();
            EmailDeliveries = new List<EmailDelivery>();
            FileDeliveries = new List<FileDelivery>();
        }

        /// <summary>
        /// Each list is rebuilt the same way: a fresh list, then one clone per source element, in
        /// order. A null source list gives an empty list, so code reading the copy needs no null
        /// check. The source object itself must be non-null.
        /// </summary>
        public Delivery(Delivery delivery)
        {
            InstallDeliveries = new List<InstallDelivery>();
            if (delivery.InstallDeliveries != null)
            {
                foreach (InstallDelivery installDelivery in delivery.InstallDeliveries)
                {
                    InstallDeliveries.Add(new InstallDelivery(installDelivery));
                }
            }

            EmailDeliveries = new List<EmailDelivery>();
            if (delivery.EmailDeliveries != null)
            {
                foreach (EmailDelivery emailDelivery in delivery.EmailDeliveries)
                {
                    EmailDeliveries.Add(new EmailDelivery(emailDelivery));
                }
            }

            FileDeliveries = new List<FileDelivery>();
            if (delivery.FileDeliveries != null)
            {
                foreach (FileDelivery fileDelivery in delivery.FileDeliveries)
                {
                    FileDeliveries.Add(new FileDelivery(fileDelivery));
                }
            }
        }
    }
}
