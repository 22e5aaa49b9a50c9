/*
 * Builds a Folder from a generic Entity. The entity key supplies the id and partition, and
 * attributes are matched on the last dot-separated part of their names. The creation time is then
 * raised to a fixed floor.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.file.loader
{
    public class FolderLoader
    {
        public Folder CreateFromEntity(alnevan.galnelio.entity.Entity entity)
        {
            var folder = new Folder();
            var entitykey = entity.Key;
            if (entitykey != null)
            {
                folder.Id = entitykey.Id;
                folder.PartitionId = entitykey.PartitionId;
            }

            foreach (var attr in entity.Attributes)
            {
                // Keeps the text after the last dot, e.g. "Folder.Name" gives "Name"; a name with
                // no dot is used whole. Unknown names are ignored, a repeated name lets the later
                // attribute win, and each cast throws if the value has another type.
                switch (attr.Name.Split('.').Last())
                {
                    case "Name":
                        folder.Name = (string)attr.Value;
                        break;
                    case "PartitionPath":
                        folder.PartitionPath = (string)attr.Value;
                        break;
                    case "CreatedDate":
                    case "CreatedDateTime":
                        folder.CreatedDateTimeUtc = ((DateTime)attr.Value).ToUniversalTime();
                        break;
                    case "IsProjectFolder":
                        folder.IsProjectFolder = (bool)attr.Value;
                        break;
                }
            }

            // The sentinel has no Kind, so ToUniversalTime treats it as local time. For example, a
            // CreatedDateTimeUtc still at DateTime.MinValue is replaced by it.
            var sentinelTime = new DateTime(1980, 1, 1);
            if (folder.CreatedDateTimeUtc < sentinelTime.ToUniversalTime())
                folder.CreatedDateTimeUtc = sentinelTime.ToUniversalTime();
            return folder;
        }
    }
}
