/*
 * Holds one entry of a composite reference: its key, client id, display order, the wrapped
 * Reference and flags for inclusion, update and child status. Most setters raise PropertyChanged
 * so listeners see each change, and CompareTo ranks entries by DisplayOrder for sorting.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.reference
{
    public class CompositeReferenceItem : INotifyPropertyChanged, IComparable<CompositeReferenceItem>
    {
        private int _order;
        private bool _includeInComposite;
        private long _referenceOriginalInstanceId;
        private bool _executeUpdate;
        private bool _isChildReference;
        private Reference _reference;
        private EntityKey _key;
        private string _clientId;

        public CompositeReferenceItem()
        {

        }

        /// <summary>
        /// Copies every property except ExecuteUpdate, which keeps its default of false. The
        /// setters raise PropertyChanged, but a new object has no subscribers yet, so nobody is
        /// notified.
        /// </summary>
        public CompositeReferenceItem(CompositeReferenceItem item)
        {
            Key = item.Key;
            ClientId = item.ClientId;
            DisplayOrder = item.DisplayOrder;
            ItemReference = item.ItemReference;
            IncludeInComposite = item.IncludeInComposite;
            IsChildReference = item.IsChildReference;
            ReferenceOriginalInstanceId = item.ReferenceOriginalInstanceId;
        }

        /// <summary>
        /// Key and ClientId are plain properties and raise no PropertyChanged when set.
        /// </summary>
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string ClientId
        {
            get { return _clientId; }
            set { _clientId = value; }
        }

        public int DisplayOrder
        {
            get { return _order; }
            set
            {
                _order = value;
                onPropertyChanged(this, "DisplayOrder");
            }
        }

        public Reference ItemReference
        {
            get { return _reference; }
            set
            {
                _reference = value;
                onPropertyChanged(this, "ItemReference");
            }
        }

        public bool IncludeInComposite
        {
            get { return _includeInComposite; }
            set
            {
                _includeInComposite = value;
                onPropertyChanged(this, "IncludeInComposite");
            }
        }

        public bool ExecuteUpdate
        {
            get { return _executeUpdate; }
            set
            {
                _executeUpdate = value;
                onPropertyChanged(this, "ExecuteUpdate");
            }
        }

        public bool IsChildReference
        {
            get { return _isChildReference; }
            set
            {
                _isChildReference = value;
                onPropertyChanged(this, "IsChildReference");
            }
        }

        public long ReferenceOriginalInstanceId
        {
            get { return _referenceOriginalInstanceId; }
            set
            {
                _referenceOriginalInstanceId = value; ;
                onPropertyChanged(this, "ReferenceOriginalInstanceId");
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fires on every assignment, even when the new value equals the old one.
        /// </summary>
        private void onPropertyChanged(object sender, string propertyName)
        {
            // With no subscribers the event field is null, so this check avoids a
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(sender, new PropertyChangedEventArgs(propertyName));
            }
        }


        /// <summary>
        /// Orders ascending by DisplayOrder. For example, an item with order 2 compared to one with
        /// order 5 gives a negative result, so List.Sort puts it first. A null argument counts as
        /// equal and returns 0.
        /// </summary>
        public int CompareTo(CompositeReferenceItem item)
        {

            if (item != null)
            {
                return DisplayOrder.CompareTo(item.DisplayOrder);
            }

            return 0;
        }
    }
}
