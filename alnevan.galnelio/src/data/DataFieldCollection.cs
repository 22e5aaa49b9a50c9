/*
 * Keeps a set of distinct data-field strings, storing each in a dictionary as both key and value
 * so duplicate checks and removals go by the string itself. Fields enter through Add and leave
 * through Remove or Clear. They are read back by enumeration, which also drives the copy
 * constructor and the comma-joined ToString.
 */
using alnevan.galnelio.data.loader;
using alnevan.galnelio.loader;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
namespace alnevan.galnelio.data
{
    [DataContract]
    [Loader(typeof(DataFieldCollectionLoader))]
    public class DataFieldCollection : IEnumerable<string>
    {

        #region Member Variables
        /// <summary>
        /// Each entry maps a field to itself: the keys give uniqueness, and the values are what
        /// enumeration returns.
        /// </summary>
        protected Dictionary<string, string> _dataFields;
        #endregion

        #region Properties
        public int Count
        {
            get
            {
                return _dataFields.Count;
            }
        }

        #endregion

        #region Constructors and Destructors

        public DataFieldCollection()
        {
            _dataFields = new Dictionary<string, string>();
        }

        public DataFieldCollection(DataFieldCollection dataFieldCollection)
        {
            _dataFields = new Dictionary<string, string>();
            // Copies by enumerating the source and calling the virtual Add, so an override of Add
            // in a derived type runs for each copied field.
            foreach (var dataField in dataFieldCollection)
            {
                Add(dataField);
            }
        }
        #endregion

        #region Public Methods

        public virtual void Add(string dataField)
        {
            // Dictionary.Add throws ArgumentException when the field is already present and
            // ArgumentNullException for null, so duplicates are rejected rather than ignored.
            _dataFields.Add(dataField, dataField);
        }

        public void Remove(string dataField)
        {
            // Removing a field that is not present does nothing.
            _dataFields.Remove(dataField);
        }


        public virtual void Clear()
        {
            _dataFields.Clear();
        }

        #endregion

        #region IEnumerable  Members

        public IEnumerator<string> GetEnumerator()
        {
            return _dataFields.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region System.Object Overrides
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();

            // Joins fields with a bare comma and no spaces. Fields "id" and "name" give "id,name"
            // in enumeration order, and an empty collection gives an empty string.
            foreach (string dataField in this)
            {
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append(",");
                }

                stringBuilder.Append(dataField);
            }
            return stringBuilder.ToString();
        }
        #endregion
    }
}
