/*
 * Describes a file delivery as instructions plus lists of files and links. Both constructors make
 * the lists non-null, and the copy constructor clones every file and link.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.app
{
    public class FileDelivery
    {
        private String _instructions;
        private List<FileDeliveryFile> _files;
        private List<FileDeliveryLink> _links;

        public String Instructions
        {
            get
            {
                return _instructions;
            }
            set
            {
                _instructions = value;
            }
        }

        public List<FileDeliveryFile> Files
        {
            get
            {
                return _files;
            }
            set
            {
                _files = value;
            }
        }

        public List<FileDeliveryLink> Links
        {
            get
            {
                return _links;
            }
            set
            {
                _links = value;
            }
        }

        public FileDelivery()
        {
            Files = new List<FileDeliveryFile>();
            Links = new List<FileDeliveryLink>();
        }

        /// <summary>
        /// Instructions is a string and is shared as is. Files and links are cloned one by one in
        /// source order, and a null source list becomes an empty one; for example, three links in
        /// the source give three new link objects.
        /// </summary>
        public FileDelivery(FileDelivery fileDelivery)
        {
            Instructions = fileDelivery.Instructions;

            Files = new List<FileDeliveryFile>();
            if (fileDelivery.Files != null)
            {
                foreach (FileDeliveryFile file in fileDelivery.Files)
                {
                    Files.Add(new FileDeliveryFile(file));
                }
            }

            Links = new List<FileDeliveryLink>();
            if (fileDelivery.Links != null)
            {
                foreach (FileDeliveryLink link in fileDelivery.Links)
                {
                    Links.Add(new FileDeliveryLink(link));
                }
            }
        }
    }
}
