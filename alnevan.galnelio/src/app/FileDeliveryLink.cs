/*
 * Holds a label and URL pair; the copy constructor copies both strings from another instance and
 * throws NullReferenceException if that instance is null.
 */
namespace alnevan.galnelio.app  {
	public class FileDeliveryLink
	{
		private string _label;
		private string _url;

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public FileDeliveryLink() { }

        public FileDeliveryLink(FileDeliveryLink fileDeliveryLink)
        {
            Label = fileDeliveryLink.Label;
            Url = fileDeliveryLink.Url;
        }
	}

}
