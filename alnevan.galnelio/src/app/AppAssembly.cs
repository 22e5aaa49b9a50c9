/*
 * Describes an assembly by culture, name and file, with nested lists of required and resource
 * assemblies that form a tree; the copy constructor duplicates that tree level by level.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.app
{
    public class AppAssembly
    {
        /// <summary>
        /// Both lists start empty so callers can add to them without null checks.
        /// </summary>
        public AppAssembly()
        {
            RequiredAssemblies = new List<AppAssembly>();
            ResourceAssemblies = new List<AppAssembly>();
        }

        /// <summary>
        /// A null source list becomes an empty list in the copy, and each child goes through this
        /// same constructor, so the whole tree below is duplicated rather than shared.
        /// </summary>
        public AppAssembly(AppAssembly appAssembly)
        {
            Culture = appAssembly.Culture;
            Name = appAssembly.Name;
            FileName = appAssembly.FileName;
            RequiredAssemblies = new List<AppAssembly>();
            if (appAssembly.RequiredAssemblies != null)
            {
                foreach (AppAssembly assembly in appAssembly.RequiredAssemblies)
                {
                    RequiredAssemblies.Add(new AppAssembly(assembly));
                }
            }
            ResourceAssemblies = new List<AppAssembly>();
            if (appAssembly.ResourceAssemblies != null)
            {
                foreach (AppAssembly assembly in appAssembly.ResourceAssemblies)
                {
                    ResourceAssemblies.Add(new AppAssembly(assembly));
                }
            }
        }

        public string Culture { get; set; }

        public string Name { get; set; }

        public string FileName { get; set; }

        public byte[] FileData { get; set; }

        public List<AppAssembly> RequiredAssemblies { get; set; }

        public List<AppAssembly> ResourceAssemblies { get; set; }
    }
}
