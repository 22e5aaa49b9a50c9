namespace alnevan.galnelio.domain
{
    /// <summary>
    /// Key of a domain profile; its text form is what travels to and from the service.
    /// </summary>
    public class DomainProfileKey
    {
        private readonly string _key;

        public DomainProfileKey(string key)
        {
            _key = key;
        }

        public override string ToString()
        {
            return _key;
        }

        public override bool Equals(object obj)
        {
            var other = obj as DomainProfileKey;
            return other != null && string.Equals(_key, other._key);
        }

        public override int GetHashCode()
        {
            return _key == null ? 0 : _key.GetHashCode();
        }
    }
}
