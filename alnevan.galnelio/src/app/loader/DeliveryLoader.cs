/*
 * Maps a Delivery to and from XML as a list of install entries, each with a type and a name, held
 * under an Installs wrapper.
 */
using System;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.domain.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.app.loader
{
    public class DeliveryLoader : LoaderBase<Delivery>
    {
        /// <summary>
        /// The base receives Delivery as both the single and the list element name, and the session
        /// is also assigned to Session after the base constructor runs.
        /// </summary>
        public DeliveryLoader(SessionInstance session) : base("Delivery", "Delivery", session) { Session = session; }
        protected override void createFromXml(XElement deliveryXml, Delivery delivery)
        {
            XElement installXml = deliveryXml.Element("Installs");
            if (installXml != null)
            {
                // Each Install child becomes an InstallDelivery appended to the existing
                // InstallDeliveries, which must be non-null. A missing Type defaults to
                // InstallType.App.
                foreach (XElement element in installXml.Elements("Install"))
                {
                    InstallDelivery installDelivery = new InstallDelivery()
                    {
                        Type = element.GetEnum<InstallType>("Type", InstallType.App),
                        Name = element.GetString("Name")
                    };

                    delivery.InstallDeliveries.Add(installDelivery);
                }
            }
            
        }

        protected override void createXml(Delivery delivery, XElement deliveryXml)
        {
            // The Installs wrapper is written whenever the list is non-null, including when it is
            // empty. Type is written by its enum name, the form GetEnum reads back.
            if(delivery.InstallDeliveries != null)
            {

                 XElement installsXml = new XElement("Installs");
                foreach(var d in delivery.InstallDeliveries){

                    XElement deliveryInstallXml = new XElement("Install");
                    deliveryInstallXml.SetValue("Type", d.Type.ToString());
                    deliveryInstallXml.SetValue("Name", d.Name);

                    installsXml.Add(deliveryInstallXml);
                }
                deliveryXml.Add(installsXml);
                    
            }
        }
    }
}
