/*
 * Keeps the top-level Select list with at most one entry per Name: adding a name that is already
 * present replaces the earlier entry.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.data.builder
{

    public class SelectBuilderSource
    {
        public List<Select> Selects
        {
            get { return _selects; }
        }
        protected List<Select> _selects = new List<Select>();
        protected IDictionary<string, Select> _addedSelects = new Dictionary<string, Select>();

        public SelectBuilderSource()
        {

        }
        public void AddSelect(string Select)
        {
            addSelect(new Select() { Name = Select });

        }

        public void AddSelect(Select select)
        {
            addSelect(select);
        }

        public void AddSelect(IEnumerable<Select> selects)
        {
            foreach (var select in selects)
            {
                addSelect(select);
            }
        }

        private void addSelect(Select select)
        {
            // The old entry is removed and the new one appended, so a repeated name moves to the
            // end: adding "a", "b", "a" leaves "b" and then the second "a". A null Name throws
            // from the dictionary.
            if (_addedSelects.ContainsKey(select.Name))
            {
                _selects.Remove(_addedSelects[select.Name]);
            }
            _selects.Add(select);
            _addedSelects[select.Name] = select;
        }

    }



}
