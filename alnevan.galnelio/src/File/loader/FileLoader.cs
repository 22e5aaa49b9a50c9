/*
 * Builds a File from an entity's attribute values. It takes the current FileItem of the first
 * Attachment entity and settles one creation timestamp, which is then copied onto that FileItem.
 */
using System;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.file.loader
{
    public class FileLoader
    {
        public File CreateFromEntity(Entity entity)
        {
            var file = new File();
            file.ParititionId = entity.GetValueInteger("PartitionId", 0);
            file.Id = entity.GetValueInteger("Id", 0);
            file.Name = entity.GetValueText("Name");

            Entity fileEntity = entity.GetValueEntityFirst("Attachment");
            if (fileEntity != null)
            {
                file.FileItem = FileHelper.GetCurrentFileItemFromFileEntity(fileEntity);
            }

            // DateModified wins; CreatedDateTime is used only when DateModified comes back as
            // DateTime.MinValue.
            file.CreatedDateTimeUtc = entity.GetValueDateTimeOrDefault("DateModified");
            if (file.CreatedDateTimeUtc == DateTime.MinValue)
            {
                file.CreatedDateTimeUtc = entity.GetValueDateTimeOrDefault("CreatedDateTime");
            }

            file.ResourceAccessUserName = entity.GetValueText("ResourceAccessUserName");
            file.ResourceLockToken = entity.GetValueText("ResourceLockToken");
            file.ResourceAccessStartTime = entity.GetValueDateTimeOrDefault("ResourceAccessStartTime");

            // ChangeNotifications have problems with dates that are too old, even though DateTime should allow it, we should make sure that there are no dates before 1/1/1980.
            var maxDateTime = new DateTime(1980, 1, 1);
            // Acts as a lower bound: any earlier value, including MinValue when both lookups found
            // nothing, is replaced by the start of 1980.
            if (file.CreatedDateTimeUtc < maxDateTime)
            {
                file.CreatedDateTimeUtc = maxDateTime;
            }

            // Runs after the clamp so the FileItem gets the adjusted value, overriding any
            // creation time it already had.
            if (file.FileItem != null)
            {
                file.FileItem.CreatedDateTime = file.CreatedDateTimeUtc;
            }

            return file;
        }
    }
}
