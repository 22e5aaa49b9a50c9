/*
 * Builds a new comment record in two forms, a rich Entity and a lighter EntityData, under the same
 * CommentEntityDef definition name. Both methods follow the same steps: attach the contact only
 * when one is given, store the comment text, and stamp the creation time. The attribute names are
 * the public constants, so code that reads these records can use the same keys.
 */
using System;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.comment
{
    public static class CommentHelper
    {
        #region Static Public Constants

        public const string Comment = "Comment";
        public const string CommentCreatedDateTime = "CommentCreatedDateTime";
        public const string CommentEntityDef = "alnevan_Core.alnevan_Comment";
        public const string Contact = "Contact";

        #endregion

        #region Static Public Methods

        public static Entity GetNewEntity(Entity contact, string comment)
        {
            var entity = new Entity(CommentEntityDef);

            // When contact is null, no Contact attribute is added at all, so the comment is not
            // linked to anyone.
            if (contact != null)
                entity.SetValueEntity(Contact, contact);

            entity.SetValueUnlimitedText(Comment, comment);
            // The timestamp is taken in UTC at the moment of the call, not supplied by the caller.
            entity.AddAttribute(CommentCreatedDateTime, EntityAttributeDataType.DateTime, DateTime.UtcNow);

            return entity;
        }

        public static EntityData Create(EntityData contactEntityData, string comment)
        {
            var entity = new EntityData(CommentEntityDef);

            // The contact data item is marked Added, which records the link as new on this record.
            if (contactEntityData != null)
                entity.Add(Contact, contactEntityData, EntityAttributeDataItemState.Added);

            entity.String(Comment, comment);
            entity.DateTime(CommentCreatedDateTime, DateTime.UtcNow);

            return entity;
        }

        #endregion
    }
}
