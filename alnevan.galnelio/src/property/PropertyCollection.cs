/*
 * Keeps a tree of settings in three stores: named string values, named sub-collections, and an
 * ordered list of unnamed child collections that also serves as the object's IList view. Typed
 * getters and setters turn each value into text kept in the string store and back. The strict
 * getters throw PropertyException, and the OrDefault forms fall back to a given default. The XML
 * constructor and TryCreateXml map this tree to one element: plain values become attributes, named
 * groups become dotted attributes or prefixed child elements, and list items become plain child
 * elements. A collection written this way reads back with the same shape.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.property
{
  public class PropertyCollection : IList<PropertyCollection>
  {
    /// <summary>
    /// The backslashes make each slash a literal, so the text keeps '/' whatever the culture's date
    /// separator is. DateTimeFormat works the same way and adds hours and minutes in 24-hour form.
    /// </summary>
    private const string DateFormat = "MM\\/dd\\/yyyy";
    private const string DateTimeFormat = "MM\\/dd\\/yyyy HH:mm";
    /// <summary>
    /// Named values kept as text. A key may hold null after a setter is given null; such a key
    /// still counts for Contains but is left out of the XML.
    /// </summary>
    private Dictionary<string, string> _simple;
    /// <summary>
    /// Named sub-collections, keyed by the name they are written under, which need not equal the
    /// child's own PropertyName.
    /// </summary>
    private Dictionary<string, PropertyCollection> _complex;
    /// <summary>
    /// Unnamed, ordered children. Count, the indexer, Clear and enumeration act on this list only.
    /// </summary>
    private List<PropertyCollection> _collection;
    private XElement contentsXml;

    public string PropertyName { get; protected set; }

    public int Count
    {
      get { return _collection.Count; }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    public PropertyCollection this[int index]
    {
      get { return _collection[index]; }
      set { _collection[index] = value; }
    }

    /// <summary>
    /// Every constructor chains here, so all three stores are non-null once construction ends.
    /// </summary>
    private PropertyCollection()
    {
      _simple = new Dictionary<string, string>();
      _complex = new Dictionary<string, PropertyCollection>();
      _collection = new List<PropertyCollection>();
    }

    public PropertyCollection(string name)
      : this()
    {
      PropertyName = name;
    }

    /// <summary>
    /// Attributes are read first, then child elements, and a later entry with the same key
    /// overwrites an earlier one. Example: &lt;Order Id="5"
    /// Address.Zip="12"&gt;&lt;Order.Lines&gt;&lt;Line/&gt;&lt;/Order.Lines&gt;&lt;Item/&gt;&lt;/Order&gt;
    /// gives simple value Id=5, group Address with Zip=12, group Lines holding one list child Line,
    /// and one list child Item.
    /// </summary>
    public PropertyCollection(XElement propertyCollectionXml, string propertyName = "")
      : this()
    {
      PropertyName = string.IsNullOrEmpty(propertyName) ? propertyCollectionXml.Name.LocalName : propertyName;
      foreach (XAttribute attribute in propertyCollectionXml.Attributes())
      {
        string name = attribute.Name.LocalName;
        // Only the first dot splits the name, so attribute a.b.c goes to group a as value b.c.
        int dotIndex = name.IndexOf(".");
        if (dotIndex > -1)
        {
          string complexPropertyName = name.Substring(0, dotIndex);
          string simplePropertyName = name.Substring(dotIndex + 1);
          PropertyCollection complexPropertyCollection = null;
          if (!_complex.TryGetValue(complexPropertyName, out complexPropertyCollection))
          {
            complexPropertyCollection = new PropertyCollection(complexPropertyName);
            _complex[complexPropertyName] = complexPropertyCollection;
          }
          complexPropertyCollection.String(simplePropertyName, attribute.Value);
        }
        else
        {
          _simple[attribute.Name.LocalName] = attribute.Value;
        }
      }
      foreach (XElement element in propertyCollectionXml.Elements())
      {
        string name = element.Name.LocalName;
        var dotIndex = name.IndexOf(".");
        // The part before the dot is dropped without being checked against this collection's name,
        // so any prefix is accepted.
        if (dotIndex > 0)
        {
          name = name.Substring(dotIndex + 1);
          // An element with attributes, with child elements, or with only whitespace becomes a
          // group, even when it is empty. An element holding just text becomes a plain value named
          // after the dot.
          if (element.HasAttributes || element.HasElements || string.IsNullOrWhiteSpace(element.Value))
          {
            PropertyCollection child = new PropertyCollection(element, name);
            _complex[child.PropertyName] = child;
          }
          else
          {
            _simple[name] = element.Value;
          }
        }
        else
        {
          // Passing an empty name makes the child take its element name as its PropertyName.
          PropertyCollection child = new PropertyCollection(element, "");
          _collection.Add(child);
        }
      }
    }

    /// <summary>
    /// Makes a deep copy. String values are copied by key, and each group and list child is copied
    /// recursively, so later changes to the copy never reach the source tree.
    /// </summary>
    public PropertyCollection(PropertyCollection propertyCollection)
      : this()
    {
      PropertyName = propertyCollection.PropertyName;
      foreach (KeyValuePair<string, string> kvp in propertyCollection._simple)
      {
        _simple[kvp.Key] = kvp.Value;
      }
      foreach (KeyValuePair<string, PropertyCollection> kvp in propertyCollection._complex)
      {
        PropertyCollection child = new PropertyCollection(kvp.Value);
        _complex[kvp.Key] = child;
      }
      if (propertyCollection._collection != null)
      {
        _collection = new List<PropertyCollection>();
        foreach (PropertyCollection item in propertyCollection._collection)
        {
          PropertyCollection child = new PropertyCollection(item);
          _collection.Add(child);
        }
      }
    }

    public XElement CreateXml()
    {
      return CreateXml("");
    }

    public XElement CreateXml(string prefix)
    {
      XElement element;
      if (!TryCreateXml(prefix, out element))
      {
        // When there is nothing to write, this returns an empty element with the same name instead
        // of null. That is why every list child appears in the output.
        element = new XElement(string.IsNullOrEmpty(prefix) ? PropertyName : string.Format("{0}.{1}", prefix, PropertyName));
      }
      return element;
    }

    public bool TryCreateXml(string prefix, out XElement element)
    {
      // The element is created only once some value needs it, so a false result means no value,
      // group or list child produced any output.
      string elementName = string.IsNullOrEmpty(prefix) ? PropertyName : string.Format("{0}.{1}", prefix, PropertyName);
      XElement thisElement = null;
      foreach (KeyValuePair<string, string> kvp in _simple)
      {
        // Null and empty values are skipped, so they read back as missing and the strict getters
        // then report 'No value stored'.
        if (!string.IsNullOrEmpty(kvp.Value))
        {
          if (thisElement == null)
          {
            thisElement = new XElement(elementName);
          }
          thisElement.SetAttributeValue(kvp.Key, kvp.Value);
        }
      }
      foreach (KeyValuePair<string, PropertyCollection> kvp in _complex)
      {
        // A group holding only plain values is flattened into dotted attributes on this element.
        // For example, group Address with Zip=12 becomes Address.Zip="12", which the constructor
        // splits back into the group.
        if (kvp.Value._simple.Count > 0 && kvp.Value._collection.Count == 0 && kvp.Value._complex.Count == 0)
        {
          if (thisElement == null)
          {
            thisElement = new XElement(elementName);
          }
          foreach (KeyValuePair<string, string> kvp2 in kvp.Value._simple)
          {
            string name = string.Format("{0}.{1}", kvp.Key, kvp2.Key);
            // Unlike top-level values, empty strings are written here; SetAttributeValue drops
            // only nulls.
            thisElement.SetAttributeValue(name, kvp2.Value);
          }
        }
        else
        {
          XElement child;
          // This collection's own name is the prefix and the key the group is stored under is the
          // name, matching the "prefix.name" element form the constructor reads.
          if (kvp.Value.TryCreateXml(PropertyName, out child))
          {
            // The element is renamed with the dictionary key, so a group stored under a key other
            // than its own PropertyName is written under that key. A group that produced nothing,
            // such as an empty one, is dropped and is missing when read back.
            child.Name = string.Format("{0}.{1}", PropertyName, kvp.Key);
            if (thisElement == null)
            {
              thisElement = new XElement(elementName);
            }
            thisElement.Add(child);
          }
        }
      }
      if (_collection != null)
      {
        foreach (PropertyCollection item in _collection)
        {
          // List children are written with no prefix, so each one reads back as a list item under
          // its own name.
          XElement child = item.CreateXml();
          if (thisElement == null)
          {
            thisElement = new XElement(elementName);
          }
          thisElement.Add(child);
        }
      }
      element = thisElement;
      return element != null;
    }

    public alnevan.galnelio.hub.entity.EntityData[] EntityDatas(string stringsName, string packName)
    {
      // Only the strings value is checked. When it is set, the pack value must also hold valid
      // Base64, or Convert.FromBase64String throws.
      string stringsValue = String(stringsName);
      string packValue = String(packName);

      if (string.IsNullOrEmpty(stringsValue))
        return null;

      byte[] packBytes = Convert.FromBase64String(packValue);
      byte[] stringsBytes = Convert.FromBase64String(stringsValue);

      return alnevan.galnelio.hub.entity.pack.Packer.Unpack(packBytes, stringsBytes);
    }

    public PropertyCollection EntityDatas(string stringsName, string packName, alnevan.galnelio.hub.entity.EntityData[] entityDatas)
    {
      byte[] packBytes;
      byte[] stringsBytes;

      // Both byte arrays are stored as Base64 text under the two given names, which is the form
      // the reading overload expects.
      alnevan.galnelio.hub.entity.pack.Packer.Pack(entityDatas, out packBytes, out stringsBytes);

      string packValue = Convert.ToBase64String(packBytes);
      string stringsValue = Convert.ToBase64String(stringsBytes);

      String(stringsName, stringsValue);
      String(packName, packValue);

      return this;
    }

    public string String(string name)
    {
      // Returns null both when the name is missing and when null was stored for it.
      string value = null;
      _simple.TryGetValue(name, out value);
      return value;
    }

    public PropertyCollection String(string name, string value)
    {
      _simple[name] = value;
      return this;
    }

    public IEnumerable<string> Strings(string name)
    {
      string value;
      // A stored empty string is an empty list, as a list holding only "" also stores "" and is
      // left out of the XML like any empty value.
      if (!_simple.TryGetValue(name, out value) || string.IsNullOrEmpty(value))
      {
        return Enumerable.Empty<string>();
      }
      // Items are split on commas, so no encoded item may contain a comma. Strings(name, value)
      // encodes every item with Base64.EncodeString before joining them.
      string[] list = value.Split(',');
      string[] decodedItems = new string[list.Length];
      for (int i = 0; i < list.Length; i++)
      {
        decodedItems[i] = Base64.DecodeString(list[i]);
      }
      return decodedItems;
    }

    public PropertyCollection Strings(string name, IEnumerable<string> value)
    {
      StringBuilder list = new StringBuilder();
      foreach (string item in value)
      {
        if (list.Length > 0)
        {
          list.Append(",");
        }
        // Items a and b are stored as their two encoded forms joined by a single comma. An empty
        // input stores an empty string.
        list.Append(Base64.EncodeString(item));
      }
      _simple[name] = list.ToString();
      return this;
    }

    public Guid Guid(string name)
    {
      string value;
      _simple.TryGetValue(name, out value);
      Guid guid;
      // A missing name leaves value null, which fails TryParse, so a missing Guid throws the 'not
      // a valid value' message rather than 'No value stored'.
      if (!System.Guid.TryParse(value, out guid))
      {
        throw new PropertyException(string.Format("{0} is not a valid value for {1}", value, name));
      }
      return guid;
    }

    public Guid? GuidOrDefault(string name, Guid? defaultValue = null)
    {
      Guid? guid = defaultValue;
      string value;
      Guid parsedGuid;
      if (_simple.TryGetValue(name, out value) && System.Guid.TryParse(value, out parsedGuid))
      {
        guid = parsedGuid;
      }
      return guid;
    }

    public PropertyCollection Guid(string name, Guid? value)
    {
      string stringValue = value == null ? null : value.ToString();
      _simple[name] = stringValue;
      return this;
    }

    public T Enum<T>(string name)
    {
      string value;
      if (!_simple.TryGetValue(name, out value))
      {
        throw new PropertyException(string.Format("No value stored for '{0}'", name));
      }
      return EnumHelper<T>.Parse(value);
    }

    /// <summary>
    /// Falls back only when the name is missing. Unlike the other OrDefault methods, a stored value
    /// that does not parse is not replaced by the default; it still goes to
    /// EnumHelper&lt;T&gt;.Parse.
    /// </summary>
    public T EnumOrDefault<T>(string name, T defaultValue)
    {
      string value;
      if (!_simple.TryGetValue(name, out value))
      {
        return defaultValue;
      }
      return EnumHelper<T>.Parse(value);
    }

    public PropertyCollection Enum<T>(string name, T value)
    {
      string stringValue = value == null ? null : value.ToString();
      _simple[name] = stringValue;

      return this;
    }

    public int Int(string name)
    {
      string value;
      if (!_simple.TryGetValue(name, out value))
      {
        throw new PropertyException(string.Format("No value stored for '{0}'", name));
      }
      int intValue;
      // A stored null, such as one left by Int(name, null), passes the key check but fails
      // TryParse, so it throws 'not a valid value'. IntOrDefault returns the default in that case,
      // and the other strict getters behave the same way.
      if (!int.TryParse(value, out intValue))
      {
        throw new PropertyException(string.Format("{0} is not a valid value for {1}", value, name));
      }
      return intValue;
    }

    public int? IntOrDefault(string name, int? defaultValue = null)
    {
      int? intValue = defaultValue;
      string value;
      int parsedValue;
      if (_simple.TryGetValue(name, out value) && int.TryParse(value, out parsedValue))
      {
        intValue = parsedValue;
      }
      return intValue;
    }

    public PropertyCollection Int(string name, int? value)
    {
      string intValue = value == null ? null : value.ToString();
      _simple[name] = intValue;
      return this;
    }

    public double Double(string name)
    {
      string value;
      if (!_simple.TryGetValue(name, out value))
      {
        throw new PropertyException(string.Format("No value stored for '{0}'", name));
      }
      double doubleValue;
      // double.TryParse and the setter's ToString both use the current culture, so stored text
      // parses back only under a culture with the same number format. Decimal works the same way.
      if (!double.TryParse(value, out doubleValue))
      {
        throw new PropertyException(string.Format("{0} is not a valid value for {1}", value, name));
      }
      return doubleValue;
    }

    public double? DoubleOrDefault(string name, double? defaultValue = null)
    {
      double? doubleValue = defaultValue;
      string value;
      double parsedValue;
      if (_simple.TryGetValue(name, out value) && double.TryParse(value, out parsedValue))
      {
        doubleValue = parsedValue;
      }
      return doubleValue;
    }

    public PropertyCollection Double(string name, double? value)
    {
      string doubleValue = value == null ? null : value.ToString();
      _simple[name] = doubleValue;
      return this;
    }

    public decimal Decimal(string name)
    {
      string value;
      if (!_simple.TryGetValue(name, out value))
      {
        throw new PropertyException(string.Format("No value stored for '{0}'", name));
      }
      decimal decimalValue;
      if (!decimal.TryParse(value, out decimalValue))
      {
        throw new PropertyException(string.Format("{0} is not a valid value for {1}", value, name));
      }
      return decimalValue;
    }

    public decimal? DecimalOrDefault(string name, decimal? defaultValue = null)
    {
      decimal? decimalValue = defaultValue;
      string value;
      decimal parsedValue;
      if (_simple.TryGetValue(name, out value) && decimal.TryParse(value, out parsedValue))
      {
        decimalValue = parsedValue;
      }
      return decimalValue;
    }

    public PropertyCollection Decimal(string name, decimal? value)
    {
      string decimalValue = value == null ? null : value.ToString();
      _simple[name] = decimalValue;
      return this;
    }

    public bool Bool(string name)
    {
      string value;
      if (!_simple.TryGetValue(name, out value))
      {
        throw new PropertyException(string.Format("No value stored for '{0}'", name));
      }
      bool boolValue;
      if (!bool.TryParse(value, out boolValue))
      {
        throw new PropertyException(string.Format("{0} is not a valid value for {1}", value, name));
      }
      return boolValue;
    }

    public bool? BoolOrDefault(string name, bool? defaultValue = null)
    {
      bool? boolValue = defaultValue;
      string value;
      bool parsedValue;
      if (_simple.TryGetValue(name, out value) && bool.TryParse(value, out parsedValue))
      {
        boolValue = parsedValue;
      }
      return boolValue;
    }

    public PropertyCollection Bool(string name, bool? value)
    {
      string boolValue = value == null ? null : value.ToString();
      _simple[name] = boolValue;
      return this;
    }

    /// <summary>
    /// Stores null when the value equals the default, so the XML omits it and BoolOrDefault(name,
    /// defaultValue) recovers it. For example, (false, false) stores null, while (false, null)
    /// stores "False" because HasValue differs even though both GetValueOrDefault calls return
    /// false.
    /// </summary>
    public PropertyCollection Bool(string name, bool? value, bool? defaultValue)
    {
      bool? nullableValue = value;
      bool? nullableDefaultValue = defaultValue;
      if (nullableValue.GetValueOrDefault() == nullableDefaultValue.GetValueOrDefault() &&
         nullableValue.HasValue == nullableDefaultValue.HasValue)
      {
        _simple[name] = null;
      }
      else
      {
        string boolValue = value == null ? null : value.ToString();
        _simple[name] = boolValue;
      }
      return this;
    }

    public DateTime Date(string name)
    {
      string value;
      if (!_simple.TryGetValue(name, out value))
      {
        throw new PropertyException(string.Format("No value stored for '{0}'", name));
      }
      DateTime dateValue;
      if (!System.DateTime.TryParseExact(value, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateValue))
      {
        throw new PropertyException(string.Format("{0} is not a valid value for {1}", value, name));
      }
      return dateValue;
    }

    public DateTime? DateOrDefault(string name, DateTime? defaultValue = null)
    {
      DateTime? date = defaultValue;
      string value;
      DateTime parsedDate;
      if (_simple.TryGetValue(name, out value) &&
        System.DateTime.TryParseExact(value, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
      {
        date = parsedDate;
      }
      return date;
    }

    public PropertyCollection Date(string name, DateTime? value)
    {
      // Only the date part is kept, so the time of day is lost and Date reads the value back as
      // midnight.
      string dateValue = value == null ? null : value.Value.ToString(DateFormat);
      _simple[name] = dateValue;
      return this;
    }

    public DateTime DateTime(string name)
    {
      string value;
      if (!_simple.TryGetValue(name, out value))
      {
        throw new PropertyException(string.Format("No value stored for '{0}'", name));
      }
      DateTime dateValue;
      if (!System.DateTime.TryParseExact(value, DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateValue))
      {
        throw new PropertyException(string.Format("{0} is not a valid value for {1}", value, name));
      }
      return dateValue;
    }

    public DateTime? DateTimeOrDefault(string name, DateTime? defaultValue = null)
    {
      DateTime? date = defaultValue;
      string value;
      DateTime parsedDate;
      if (_simple.TryGetValue(name, out value) &&
        System.DateTime.TryParseExact(value, DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
      {
        date = parsedDate;
      }
      return date;
    }

    public PropertyCollection DateTime(string name, DateTime? value)
    {
      // Seconds and finer parts are dropped: a value at 14:05:37 reads back from DateTime(name) as
      // 14:05:00. The parsed value has DateTimeKind.Unspecified whatever Kind was written.
      string dateValue = value == null ? null : value.Value.ToString(DateTimeFormat);
      _simple[name] = dateValue;
      return this;
    }

    public IEnumerable<long> Longs(string name)
    {
      string value;
      if (!_simple.TryGetValue(name, out value) || string.IsNullOrEmpty(value))
      {
        return System.Linq.Enumerable.Empty<long>();
      }
      // An item that fails to parse stays 0 instead of being skipped, so the count is kept:
      // "1,x,3" reads as 1, 0, 3.
      string[] list = value.Split(',');
      long[] longList = new long[list.Length];
      for (int i = 0; i < list.Length; i++)
      {
        long l;
        if (long.TryParse(list[i], out l))
        {
          longList[i] = l;
        }
      }
      return longList;
    }

    /// <summary>
    /// An empty sequence stores "", which Longs(name) reads back as an empty sequence.
    /// </summary>
    public PropertyCollection Longs(string name, IEnumerable<long> value)
    {
      StringBuilder list = new StringBuilder();
      foreach (long item in value)
      {
        if (list.Length > 0)
        {
          list.Append(",");
        }
        list.Append(item);
      }
      _simple[name] = list.ToString();
      return this;
    }

    public long Long(string name)
    {
      string value;
      if (!_simple.TryGetValue(name, out value))
      {
        throw new PropertyException(string.Format("No value stored for '{0}'", name));
      }
      long doubleValue;
      if (!long.TryParse(value, out doubleValue))
      {
        throw new PropertyException(string.Format("{0} is not a valid value for {1}", value, name));
      }
      return doubleValue;
    }

    public long? LongOrDefault(string name, long? defaultValue = null)
    {
      long? doubleValue = defaultValue;
      string value;
      long parsedValue;
      if (_simple.TryGetValue(name, out value) && long.TryParse(value, out parsedValue))
      {
        doubleValue = parsedValue;
      }
      return doubleValue;
    }

    public PropertyCollection Long(string name, long? value)
    {
      string doubleValue = value == null ? null : value.ToString();
      _simple[name] = doubleValue;
      return this;
    }

    public TimeSpan TimeSpan(string name)
    {
      string value;
      if (!_simple.TryGetValue(name, out value))
      {
        throw new PropertyException(string.Format("No value stored for '{0}'", name));
      }
      TimeSpan timeSpan;
      // TimeSpan.ToString() writes the culture-independent constant form, for example 1.02:03:04
      // for one day, two hours, three minutes and four seconds. TryParse with the invariant
      // culture reads that form back.
      if (!System.TimeSpan.TryParse(value, CultureInfo.InvariantCulture, out timeSpan))
      {
        throw new PropertyException(string.Format("{0} is not a valid value for {1}", value, name));
      }
      return timeSpan;
    }

    public TimeSpan? TimeSpanOrDefault(string name, TimeSpan? defaultValue = null)
    {
      TimeSpan? timeSpan = defaultValue;
      string value;
      TimeSpan parsedValue;
      if (_simple.TryGetValue(name, out value) &&
        System.TimeSpan.TryParse(value, CultureInfo.InvariantCulture, out parsedValue))
      {
        timeSpan = parsedValue;
      }
      return timeSpan;
    }

    public PropertyCollection TimeSpan(string name, TimeSpan? value)
    {
      string timeSpanValue = value == null ? null : value.Value.ToString();
      _simple[name] = timeSpanValue;
      return this;
    }

    public PropertyCollection Properties(string name)
    {
      // Returns null for a missing group; PropertiesOrNew creates and stores a group instead.
      PropertyCollection properties = null;
      _complex.TryGetValue(name, out properties);
      return properties;
    }

    public PropertiedCollection<T> Propertied<T>(string name) where T : IPropertied
    {
      PropertyCollection properties = null;
      _complex.TryGetValue(name, out properties);
      if(properties != null)
      {
        return new PropertiedCollection<T>(properties);
      }
      return null;
    }

    public PropertyCollection PropertiesOrNew(string name)
    {
      PropertyCollection properties = null;
      if(!_complex.TryGetValue(name, out properties))
      {
        properties = new PropertyCollection(name);
        _complex[name] = properties;
      }
      return properties;
    }

    /// <summary>
    /// Always replaces any group stored under this name with a new, empty one.
    /// </summary>
    public PropertyCollection New(string name)
    {
      var properties = new PropertyCollection(name);
      _complex[name] = properties;
      return properties;
    }

    /// <summary>
    /// Stores the given object itself, not a copy, so later changes to it show here. Passing null
    /// removes the group.
    /// </summary>
    public PropertyCollection Properties(string name, PropertyCollection properties)
    {
      if(properties != null)
      {
        _complex[name] = properties;
      }
      else if(_complex.ContainsKey(name))
      {
        _complex.Remove(name);
      }
      return this;
    }

    /// <summary>
    /// Returns this for chaining, unlike the void ICollection&lt;T&gt;.Add below. Remove below
    /// likewise drops the bool result.
    /// </summary>
    public PropertyCollection Add(PropertyCollection properties)
    {
      _collection.Add(properties);
      return this;
    }

    public PropertyCollection Remove(PropertyCollection properties)
    {
      _collection.Remove(properties);
      return this;
    }

    public int IndexOf(PropertyCollection item)
    {
      return _collection.IndexOf(item);
    }

    public void Insert(int index, PropertyCollection item)
    {
      _collection.Insert(index, item);
    }

    public void InsertRange(int index, IEnumerable<PropertyCollection> collection)
    {
      _collection.InsertRange(index, collection);
    }

    public void RemoveAt(int index)
    {
      _collection.RemoveAt(index);
    }

    void ICollection<PropertyCollection>.Add(PropertyCollection item)
    {
      _collection.Add(item);
    }

    public void Clear()
    {
      _collection.Clear();
    }

    public bool Contains(PropertyCollection item)
    {
      return _collection.Contains(item);
    }

    /// <summary>
    /// Looks only at named values and groups, not at the unnamed list.
    /// </summary>
    public bool Contains(string name)
    {
      return _simple.ContainsKey(name) || _complex.ContainsKey(name);
    }

    public void CopyTo(PropertyCollection[] array, int arrayIndex)
    {
      _collection.CopyTo(array, arrayIndex);
    }

    bool ICollection<PropertyCollection>.Remove(PropertyCollection item)
    {
      return _collection.Remove(item);
    }

    public IEnumerator<PropertyCollection> GetEnumerator()
    {
      return _collection.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return _collection.GetEnumerator();
    }

    /// <summary>
    /// Makes a deep copy through the copy constructor.
    /// </summary>
    public PropertyCollection Clone()
    {
      return new PropertyCollection(this);
    }

    /// <summary>
    /// The root element's local name becomes the PropertyName.
    /// </summary>
    public static PropertyCollection Parse(string xmlData)
    {
      return new PropertyCollection(XElement.Parse(xmlData));
    }
  }

  /// <summary>
  /// Thrown by the strict typed getters when a value is missing or its text does not parse.
  /// </summary>
  public class PropertyException : Exception
  {
    public PropertyException(string message)
      : base(message)
    {
    }
  }
}
