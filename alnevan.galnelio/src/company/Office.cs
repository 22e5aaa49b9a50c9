/*
 * Extends CommunityEntity with an office's contact details: name, address, email, social handles,
 * phone numbers, fax and notes, plus its own Key. The parameterless constructor goes through the
 * copy constructor with null. The base constructor copies the community flags first; then this
 * class sets a new Key and Address and, when there is a source, copies the detail fields. Key is
 * never taken from the source, so a copy starts with a new key. IsEqualTo compares content only
 * and ignores the key and community state.
 */
using alnevan.galnelio.address;
using alnevan.galnelio.community;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.company
{
    public class Office : CommunityEntity
    {
        #region Member Variables

        private EntityKey _key;
        private string _name;
        private Address _address;
        private string _officeEmail;
        private string _twitter;
        private string _facebook;
        private string _linkedIn;
        private string _primaryPhone;
        private string _alternatePhone;
        private string _fax;
        private string _notes;

        #endregion

        #region Constructors

        /// <summary>
        /// Passing null runs the copy constructor's early return, which leaves only a new Key and
        /// an empty Address.
        /// </summary>
        public Office()
            : this(null)
        {
        }

        public Office(Office office)
            : base(office)
        {
            // These are assigned before the null check, so both constructor paths end with a
            // non-null Key and Address.
            Key = new EntityKey();
            Address = new Address();

            if (office == null)
                return;

            Name = office.Name;
            // The fresh Address is replaced with a new Address built from the source's Address,
            // instead of sharing the source's instance.
            Address = new Address(office.Address);
            OfficeEmail = office.OfficeEmail;
            Twitter = office.Twitter;
            Facebook = office.Facebook;
            LinkedIn = office.LinkedIn;
            PrimaryPhone = office.PrimaryPhone;
            AlternatePhone = office.AlternatePhone;
            Fax = office.Fax;
            Notes = office.Notes;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The office counts as empty when Key is null or its Id is below 1. For example, Id 0
        /// means empty and Id 1 means not empty.
        /// </summary>
        public bool IsEmpty
        {
            get { return (Key == null || Key.Id < 1); }
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Address Address
        {
            get { return _address; }
            set { _address = value; }
        }

        public string OfficeEmail
        {
            get { return _officeEmail; }
            set { _officeEmail = value; }
        }

        public string Twitter
        {
            get { return _twitter; }
            set { _twitter = value; }
        }

        public string Facebook
        {
            get { return _facebook; }
            set { _facebook = value; }
        }

        public string LinkedIn
        {
            get { return _linkedIn; }
            set { _linkedIn = value; }
        }

        public string PrimaryPhone
        {
            get { return _primaryPhone; }
            set { _primaryPhone = value; }
        }

        public string AlternatePhone
        {
            get { return _alternatePhone; }
            set { _alternatePhone = value; }
        }

        public string Fax
        {
            get { return _fax; }
            set { _fax = value; }
        }

        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// A null argument returns false before any field is read. The strings are compared with
        /// ordinal ==, so null and "" differ and so do "Main" and "main". The address check calls
        /// IsEqualTo on this office's Address, which the constructors set to a non-null value. Key,
        /// CommunityKey and the community flags are not compared.
        /// </summary>
        public bool IsEqualTo(Office compareOffice)
        {
            return
                (
                    (compareOffice != null)
                    && (Name == compareOffice.Name)
                    && (OfficeEmail == compareOffice.OfficeEmail)
                    && (Twitter == compareOffice.Twitter)
                    && (Facebook == compareOffice.Facebook)
                    && (LinkedIn == compareOffice.LinkedIn)
                    && (PrimaryPhone == compareOffice.PrimaryPhone)
                    && (AlternatePhone == compareOffice.AlternatePhone)
                    && (Fax == compareOffice.Fax)
                    && (Notes == compareOffice.Notes)
                    && Address.IsEqualTo(compareOffice.Address)
                );
        }

        #endregion
    }
}
