/*
 * Name and version pair naming one EULA that a configuration requires; both default to null and
 * zero, and the copy constructor copies both values.
 */
namespace alnevan.galnelio.eula
{
    public class RequiredEula
    {
        private string _name;
        private int _version;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public RequiredEula()
        {
        }
        public RequiredEula(RequiredEula reqEula)
        {
            this.Name = reqEula.Name;
            this.Version = reqEula.Version;
        }
    }
}
