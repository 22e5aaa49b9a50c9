/*
 * Holds one markup item: an id, its contents, a page number, an author name and an optional author
 * contact entity. The copy constructor copies the scalar values and rebuilds the contact entity
 * through the Entity copy constructor.
 */
namespace alnevan.galnelio.file
{
    public class FileMarkupItem
    {
        private string          _itemId;
        private string          _contents;
        private long            _page;
        private string          _authorName;
        private entity.Entity   _authorContactEntity;

        public string ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        public string Contents
        {
            get { return _contents; }
            set { _contents = value; }
        }

        public long Page
        {
            get { return _page; }
            set { _page = value; }
        }

        public string AuthorName
        {
            get { return _authorName; }
            set { _authorName = value; }
        }

        public entity.Entity AuthorContactEntity
        {
            get { return _authorContactEntity; }
            set { _authorContactEntity = value; }
        }

        public FileMarkupItem() { }
        public FileMarkupItem(FileMarkupItem markupItem)
        {
            ItemId              = markupItem.ItemId;
            Contents            = markupItem.Contents;
            Page                = markupItem.Page;
            AuthorName          = markupItem.AuthorName;
            // The contact entity is copied only when present, so a source without one leaves the
            // copy's AuthorContactEntity null. The two true flags are passed to the Entity copy
            // constructor as given, and their meaning is defined there.
            if (markupItem.AuthorContactEntity != null)
                AuthorContactEntity = new entity.Entity(markupItem.AuthorContactEntity, true, true);
        }
    }
}
