using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using alnevan.galnelio.common;

namespace alnevan.galnelio.utility
{
  #region XDocExtensions

  /// <summary>
  /// A static class that contains common extensions for XML documents
  /// </summary>
  public static class XDocExtensions
  {
    /// <summary>
    /// Get boolean value from attribute. Default false
    /// </summary>
    /// <param name="attribute"></param>
    /// <returns></returns>
    public static bool GetBool(this XAttribute attribute)
    {
      // A missing attribute reads as false.
      return GetBool(attribute, false);
    }

    /// <summary>
    /// Get boolean value from attribute
    /// </summary>
    /// <param name="attribute"></param>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public static bool GetBool(this XAttribute attribute, bool defaultValue)
    {
      // Start from defaultValue so that a null attribute returns it unchanged.
      var val = defaultValue;

      if (attribute != null)
      {
        // bool.TryParse ignores case, so "True" and "TRUE" both read as true.
        bool.TryParse(attribute.Value, out val);
      }

      return val;
    }

    /// <summary>
    /// Get boolean value from element attribute. Default false
    /// </summary>
    /// <param name="element"></param>
    /// <param name="attributeName"></param>
    /// <returns></returns>
    public static bool GetBool(this XElement element, string attributeName)
    {
      return element.GetBool(attributeName, false);
    }

    /// <summary>
    /// Get boolean value from element attribute
    /// </summary>
    /// <param name="element"></param>
    /// <param name="attributeName"></param>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public static bool GetBool(this XElement element, string attributeName, bool defaultValue)
    {
      // Attribute returns null when the name is absent, and the attribute overload then returns
      // defaultValue.
      return element.Attribute(attributeName).GetBool(defaultValue);
    }

    /// <summary>
    /// Get datetime value from element attribute. Default datetime.minvalue
    /// </summary>
    /// <param name="element"></param>
    /// <param name="attributeName"></param>
    /// <returns></returns>
    public static DateTime GetDateTime(this XElement element, string attributeName)
    {
      return element.GetDateTime(attributeName, DateTime.MinValue);
    }

    /// <summary>
    /// Get datetime value from element attribute
    /// </summary>
    /// <param name="element"></param>
    /// <param name="attributeName"></param>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public static DateTime GetDateTime(this XElement element, string attributeName, DateTime defaultValue)
    {
      var val = defaultValue;
      if (element.Attribute(attributeName) != null)
      {
        // SetValue writes the round-trip form, which reads the same under any culture and keeps
        // its kind; text in the current culture's form is still read.
        DateTime.TryParse(element.Attribute(attributeName).Value, CultureInfo.CurrentCulture, DateTimeStyles.RoundtripKind, out val);
      }

      return val;
    }

    /// <summary>
    /// Get decimal value from element attribute. Default 0
    /// </summary>
    /// <param name="element"></param>
    /// <param name="attributeName"></param>
    /// <returns></returns>
    public static decimal GetDecimal(this XElement element, string attributeName)
    {
      return element.GetDecimal(attributeName, 0);
    }

    /// <summary>
    /// Get decimal value from element attribute
    /// </summary>
    /// <param name="element"></param>
    /// <param name="attributeName"></param>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public static decimal GetDecimal(this XElement element, string attributeName, decimal defaultValue)
    {
      var val = defaultValue;

      if (element.Attribute(attributeName) != null)
      {
        // Read in invariant format, with "." as the decimal separator, as SetValue writes it.
        decimal.TryParse(element.Attribute(attributeName).Value, NumberStyles.Number, CultureInfo.InvariantCulture, out val);
      }

      return val;
    }

    /// <summary>
    /// Get double value from element attribute. Default 0
    /// </summary>
    /// <param name="element"></param>
    /// <param name="attributeName"></param>
    /// <returns></returns>
    public static double GetDouble(this XElement element, string attributeName)
    {
      return element.GetDouble(attributeName, 0);
    }

    /// <summary>
    /// Get double value from element attribute
    /// </summary>
    /// <param name="element"></param>
    /// <param name="attributeName"></param>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public static double GetDouble(this XElement element, string attributeName, double defaultValue)
    {
      var val = defaultValue;
      if (element.Attribute(attributeName) != null)
      {
        // Read in invariant format, with "." as the decimal separator, as SetValue writes it.
        double.TryParse(element.Attribute(attributeName).Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out val);
      }

      return val;
    }

    /// <summary>
    /// Gets the enum associated with the element's attribute.
    /// </summary>
    /// <typeparam name="T">Enum</typeparam>
    /// <param name="element">The element.</param>
    /// <param name="attributeName">The attribute name.</param>
    /// <param name="defaultValue">The default T.</param>
    /// <returns></returns>
    public static T GetEnum<T>(this XElement element, string attributeName, T defaultValue)
    {
      var val = element.GetString(attributeName);

      // A missing attribute (GetString gives string.Empty) or an empty value returns defaultValue
      // without calling EnumHelper.
      if (string.IsNullOrEmpty(val))
      {
        return defaultValue;
      }

      // Only a non-empty value reaches EnumHelper, which also receives the default.
      return EnumHelper<T>.Parse(val, defaultValue);
    }

    /// <summary>
    /// Get guid value from element attribute. Default empty Guid
    /// </summary>
    /// <param name="element"></param>
    /// <param name="attributeName"></param>
    /// <returns></returns>
    public static Guid GetGuid(this XElement element, string attributeName)
    {
      return element.GetGuid(attributeName, Guid.Empty);
    }

    /// <summary>
    /// Get guid value from element attribute.
    /// </summary>
    /// <param name="element"></param>
    /// <param name="attributeName"></param>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public static Guid GetGuid(this XElement element, string attributeName, Guid defaultValue)
    {
      var val = defaultValue;
      if (element.Attribute(attributeName) != null)
      {
        Guid.TryParse(element.Attribute(attributeName).Value, out val);
      }

      return val;
    }

    /// <summary>
    /// Get element inner content string
    /// </summary>
    /// <param name="element"></param>
    /// <returns></returns>
    public static string GetInnerContent(this XElement element)
    {
      // Joins the serialized child nodes without the element's own tag or attributes; for
      // <a>x<b/></a> the result is "x<b />".
      var innerXml = new StringBuilder();
      foreach (var node in element.Nodes())
      {
        innerXml.Append(node.ToString());
      }

      return innerXml.ToString();
    }

    /// <summary>
    /// Get int value from attribute. Default 0
    /// </summary>
    /// <param name="attribute"></param>
    /// <returns></returns>
    public static int GetInt(this XAttribute attribute)
    {
      return GetInt(attribute, 0);
    }

    /// <summary>
    /// Get int value from attribute
    /// </summary>
    /// <param name="attribute"></param>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public static int GetInt(this XAttribute attribute, int defaultValue)
    {
      int val;

      if (attribute != null && int.TryParse(attribute.Value, out val))
      {
        return val;
      }

      return defaultValue;
    }

    /// <summary>
    /// Get int value from element attribute. Default 0
    /// </summary>
    /// <param name="element"></param>
    /// <param name="attributeName"></param>
    /// <returns></returns>
    public static int GetInt(this XElement element, string attributeName)
    {
      return element.GetInt(attributeName, 0);
    }

    /// <summary>
    /// Get int value from element attribute. 
    /// </summary>
    /// <param name="element"></param>
    /// <param name="attributeName"></param>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public static int GetInt(this XElement element, string attributeName, int defaultValue)
    {
      return element.Attribute(attributeName).GetInt(defaultValue);
    }

    /// <summary>
    /// Get long value from element attribute. Default 0
    /// </summary>
    /// <param name="element"></param>
    /// <param name="attributeName"></param>
    /// <returns></returns>
    public static long GetLong(this XElement element, string attributeName)
    {
      return element.GetLong(attributeName, 0);
    }

    /// <summary>
    /// Get long value from element attribute
    /// </summary>
    /// <param name="element"></param>
    /// <param name="attributeName"></param>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public static long GetLong(this XElement element, string attributeName, long defaultValue)
    {
      var val = defaultValue;

      if (element.Attribute(attributeName) != null)
      {
        long.TryParse(element.Attribute(attributeName).Value, out val);
      }

      return val;
    }

    /// <summary>
    /// Get string value from element attribute. Default string.Empty
    /// </summary>
    /// <param name="element"></param>
    /// <param name="attributeName"></param>
    /// <returns></returns>
    public static string GetString(this XElement element, string attributeName)
    {
      return element.GetString(attributeName, string.Empty);
    }

    public static string GetString(this XElement element, string attributeName, string defaultValue)
    {
      var attribute = element.Attribute(attributeName);

      // Only a missing attribute yields defaultValue; a present but empty attribute returns "".
      if (attribute == null)
      {
        return defaultValue;
      }

      return attribute.Value;
    }

    /// <summary>
    /// Get byte array value from element attribute. Default null
    /// </summary>
    /// <param name="element"></param>
    /// <param name="attributeName"></param>
    /// <returns></returns>
    public static byte[] GetBytes(this XElement element, String attributeName)
    {
      XAttribute attribute = element.Attribute(attributeName);

      // An absent or empty attribute returns null, so callers must handle null rather than an
      // empty array.
      if (attribute != null && !String.IsNullOrEmpty(attribute.Value))
      {
        return Base64.Decode(attribute.Value);
      }

      return null;
    }

    /// <summary>
    /// Returns the value of the string of the specified element child name.
    /// </summary>
    public static string GetElementString(this XElement element, string elementName)
    {
      string theString = string.Empty;
      // Matches only direct children by local name, ignoring namespace and comparing
      // case-sensitively; the first match wins.
      var element2 = element.Elements().Where(searchElement => (
        searchElement.Name.LocalName == elementName)
        ).FirstOrDefault();

      if (element2 != null)
      {
        // Value joins all descendant text, so a child with nested elements returns their text run
        // together.
        theString = element2.Value;
      }

      // A missing child gives string.Empty, never null.
      return theString;
    }

    /// <summary>
    /// Returns the value of the string of the specified element child name.
    /// </summary>
    public static byte GetElementByte(this XElement element, string elementName)
    {
      string aString = element.GetElementString(elementName);
      byte theByte = 0;
      // Text outside 0 to 255, non-numeric text or a missing child gives 0.
      Byte.TryParse(aString, out theByte);

      return theByte;
    }

    /// <summary>
    /// Returns the value of the string of the specified element child name.
    /// </summary>
    public static bool GetElementBool(this XElement element, string elementName)
    {
      bool theBool;
      // A missing child or text other than true or false gives false.
      bool.TryParse(element.GetElementString(elementName), out theBool);

      return theBool;
    }

    /// <summary>
    /// Gets the element enum value associated with the element.
    /// </summary>
    /// <typeparam name="T">Enum</typeparam>
    /// <param name="element"></param>
    /// <param name="elementName"></param>
    /// <param name="defaultValue"></param>
    /// <returns>Enum Value</returns>
    public static T GetElementEnum<T>(this XElement element, string elementName, T defaultValue)
    {
      var element2 = element.Elements().Where(searchElement => (
        searchElement.Name.LocalName == elementName)
        ).FirstOrDefault();

      // Unlike GetElementString, a missing child here returns the caller's default.
      if (element2 == null)
      {
        return defaultValue;
      }

      // A present child goes to EnumHelper without the default, unlike GetEnum, which passes it
      // on.
      return EnumHelper<T>.Parse(element2.Value);
    }

    /// <summary>
    /// Returns the value of the string of the specified element child name.
    /// </summary>
    public static long GetElementLong(this XElement element, string elementName)
    {
      string aString = element.GetElementString(elementName);
      long theLong = 0;
      // A missing child or unparseable text gives 0, so 0 cannot be told apart from absence; use
      // TryGetElementLong for that.
      long.TryParse(aString, out theLong);

      return theLong;
    }

    /// <summary>
    /// Returns the value of the element as a double.
    /// </summary>
    public static double GetElementValueDouble(this XElement element)
    {
      double theDouble;
      // Value joins all descendant text; empty or unparseable text gives 0.
      double.TryParse(element.Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out theDouble);
      return theDouble;
    }

    /// <summary>
    /// Returns the value of the string of the specified element child name.
    /// </summary>
    public static long? TryGetElementLong(this XElement element, string elementName)
    {
      string aString = element.GetElementString(elementName);

      long theLong;
      // Returns null for a missing child or unparseable text, so a real 0 stays distinct from
      // absence.
      if (!long.TryParse(aString, out theLong))
      {
        return null;
      }

      return theLong;
    }

    /// <summary>
    /// Determines if the xml element is equal to a passed in string.
    /// </summary>
    /// <param name="element"></param>
    /// <param name="elementName"></param>
    /// <returns></returns>
    public static bool IsElement(this XElement element, string elementName)
    {
      // Compares the local name only, ignoring namespace and case; the XmlReader IsElement in
      // XmlHelper compares the qualified name case-sensitively.
      return element.Name.LocalName.Equals(elementName, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Converts an XElement (Linq) to a .NET XmlReader
    /// </summary>
    /// <param name="element">Linq Element</param>
    /// <returns>XML Reader</returns>
    /// <remarks>
    /// This method will advance the reader until a first element is reached.  This is important to prevent
    /// 'There is no Unicode byte order mark. Cannot switch to Unicode.' exceptions that can be incorrectly raised
    /// by the Reader.  (There is an element (it's not a Unicode Byte order mark!)) 
    /// </remarks>
    public static XmlReader ToReader(this XElement element)
    {
      // Does not advance to the first element, while the settings-only overload does.
      return element.ToReader(false);
    }

    /// <summary>
    /// Converts an XElement (Linq) to a .NET XmlReader
    /// </summary>
    /// <param name="element">Linq Element</param>
    /// <param name="moveToFirstElement">True if the reader should be moved to the first XML element in the string</param>
    /// <returns>XML Reader</returns>
    public static XmlReader ToReader(this XElement element, bool moveToFirstElement)
    {
      // Fragment conformance lets the serialized element be read without document-level checks.
      return element.ToReader(new XmlReaderSettings {ConformanceLevel = ConformanceLevel.Fragment}, moveToFirstElement);
    }

    /// <summary>
    /// Converts an XElement (Linq) to a .NET XmlReader
    /// </summary>
    /// <param name="element">Linq Element</param>
    /// <param name="readerSettings">Reader Settings</param>
    /// <returns>XML Reader</returns>
    public static XmlReader ToReader(this XElement element, XmlReaderSettings readerSettings)
    {
      // Advances to the first element by default.
      return element.ToReader(readerSettings, true);
    }

    /// <summary>
    /// Converts an XElement (Linq) to a .NET XmlReader
    /// </summary>
    /// <param name="element">Linq Element</param>
    /// <param name="readerSettings">Reader Settings</param>
    /// <param name="moveToFirstElement">True if the reader should be moved to the first XML element in the string.</param>
    /// <returns>XML Reader</returns>
    /// <remarks>
    /// This method will advance the reader until a first element is reached.  This is important to prevent
    /// 'There is no Unicode byte order mark. Cannot switch to Unicode.' exceptions that can be incorrectly raised
    /// by the Reader.  (There is an element (it's not a Unicode Byte order mark!)) 
    /// </remarks>
    public static XmlReader ToReader(this XElement element, XmlReaderSettings readerSettings, bool moveToFirstElement)
    {
      // Reads from the serialized text through a StringReader, so no byte encoding is involved.
      var reader = XmlReader.Create(new StringReader(element.ToString()), readerSettings);

      if (moveToFirstElement)
      {
        // advance the reader to the first element if we should
        while (reader.Read() && !reader.IsStartElement()) {}
      }

      return reader;
    }

    public static long? TryGetLong(this XElement element, string attributeName)
    {
      long? val = null;

      // Returns null for a missing attribute or an unparseable value, so 0 stays distinct from
      // absence.
      if (element.Attribute(attributeName) != null)
      {
        long temp;

        if (long.TryParse(element.GetString(attributeName), out temp))
        {
          val = temp;
        }
      }

      return val;
    }

    /// <summary>
    /// Whether or not the passed in element has the passed in attribute.
    /// </summary>
    /// <param name="element"></param>
    /// <param name="attributeName"></param>
    /// <returns></returns>
    public static bool HasValue(this XElement element, string attributeName)
    {
      // A present but empty attribute counts as having no value.
      return (element.Attribute(attributeName) != null) && (!String.IsNullOrEmpty(element.Attribute(attributeName).Value));
    }

    /// <summary>
    /// Returns all descendant elements regardless of namespace
    /// </summary>
    /// <param name="element"></param>
    /// <param name="localName"></param>
    /// <returns></returns>
    public static IEnumerable<XElement> DescendantsAndSelfAnyNs(this XElement element, string localName)
    {
      // Includes the element itself when its local name matches; the comparison is case-sensitive
      // and ignores namespace.
      return element.DescendantsAndSelf().Where(e => e.Name.LocalName == localName);
    }

    #region SetAttribute
    /// <summary>
    /// Sets the attribute's value. No attribute will be added if the value is empty.
    /// </summary>
    /// <param name="element">The element on which to set the attribute.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="value">The value of the attribute.</param>
    public static void SetValue(this XElement element, string attributeName, object value)
    {
      // Strings pass through as they are; other values are formatted with their own ToString.
      var val = value is string ? value as string : (value != null ? value.ToString() : null);
      if (string.IsNullOrEmpty(val))
      {
        // SetAttributeValue with null removes the attribute, so null and empty values leave no
        // attribute behind.
        val = null;
      }

      element.SetAttributeValue(attributeName, val);
    }

    /// <summary>
    /// Sets the attribute's value. No attribute will be added if the value is empty.
    /// </summary>
    /// <param name="element">The element on which to set the attribute.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="value">The value of the attribute.</param>
    /// <param name="defaultValue">Default value of the attribute.</param>
    public static void SetValue(this XElement element, string attributeName, string value, string defaultValue = null)
    {
      // Writing the default removes the attribute, so a reader using the same default gets the
      // value back.
      if (value == defaultValue || string.IsNullOrEmpty(value))
      {
        // SetAttributeValue with null removes any existing attribute of that name.
        element.SetAttributeValue(attributeName, null);
      }
      else
      {
        element.SetAttributeValue(attributeName, value);
      }
    }

    /// <summary>
    /// Sets the attribute's value. No attribute will be added if the value is empty.
    /// </summary>
    /// <param name="element">The element on which to set the attribute.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="value">The value of the attribute.</param>
    public static void SetValue(this XElement element, string attributeName, byte[] value)
    {
      if (value == null)
      {
        element.SetAttributeValue(attributeName, null);
      }
      else
      {
        // Stored as Base64 text, which GetBytes decodes.
        element.SetAttributeValue(attributeName, Base64.Encode(value));
      }
    }

    /// <summary>
    /// Sets the attribute's value. No attribute will be added if the value is the default value.
    /// </summary>
    /// <param name="element">The element on which to set the attribute.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="value">The value of the attribute.</param>
    /// <param name="defaultValue">Default value of the attribute.</param>
    public static void SetValue(this XElement element, string attributeName, bool value, bool defaultValue = false)
    {
      if (value == defaultValue)
      {
        element.SetAttributeValue(attributeName, null);
      }
      else
      {
        // LINQ to XML writes a bool as lowercase "true" or "false", which GetBool parses.
        element.SetAttributeValue(attributeName, value);
      }
    }

    /// <summary>
    /// Sets the attribute's value. No attribute will be added if the value is the default value.
    /// </summary>
    /// <param name="element">The element on which to set the attribute.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="value">The value of the attribute.</param>
    /// <param name="defaultValue">Default value of the attribute.</param>
    public static void SetValue(this XElement element, string attributeName, long value, long defaultValue = 0L)
    {
      if (value == defaultValue)
      {
        element.SetAttributeValue(attributeName, null);
      }
      else
      {
        // LINQ to XML formats numeric values with XmlConvert, so the text does not depend on the
        // current culture.
        element.SetAttributeValue(attributeName, value);
      }
    }

    /// <summary>
    /// Sets the attribute's value. No attribute will be added if the value is the default value.
    /// </summary>
    /// <param name="element">The element on which to set the attribute.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="value">The value of the attribute.</param>
    /// <param name="defaultValue">Default value of the attribute.</param>
    public static void SetValue(this XElement element, string attributeName, int value, int defaultValue = 0)
    {
      if (value == defaultValue)
      {
        element.SetAttributeValue(attributeName, null);
      }
      else
      {
        element.SetAttributeValue(attributeName, value);
      }
    }


    /// <summary>
    /// Sets the attribute's value. No attribute will be added if the value is the default value.
    /// </summary>
    /// <param name="element">The element on which to set the attribute.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="value">The value of the attribute.</param>
    /// <param name="defaultValue">Default value of the attribute.</param>
    public static void SetValue(this XElement element, string attributeName, decimal value, decimal defaultValue = 0m)
    {
      if (value == defaultValue)
      {
        element.SetAttributeValue(attributeName, null);
      }
      else
      {
        // Written in invariant format, with "." as the decimal separator.
        element.SetAttributeValue(attributeName, value);
      }
    }


    /// <summary>
    /// Sets the attribute's value. No attribute will be added if the value is the default value.
    /// </summary>
    /// <param name="element">The element on which to set the attribute.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="value">The value of the attribute.</param>
    /// <param name="defaultValue">Default value of the attribute.</param>
    public static void SetValue(this XElement element, string attributeName, double value, double defaultValue = 0d)
    {
      // NaN never equals itself, so a NaN value is always written, even when the default is NaN.
      if (value == defaultValue)
      {
        element.SetAttributeValue(attributeName, null);
      }
      else
      {
        element.SetAttributeValue(attributeName, value);
      }
    }


    /// <summary>
    /// Sets the attribute's value. No attribute will be added if the value is the default value.
    /// </summary>
    /// <param name="element">The element on which to set the attribute.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="value">The value of the attribute.</param>
    /// <param name="defaultValue">Default value of the attribute.</param>
    public static void SetValue(this XElement element, string attributeName, Guid value, Guid defaultValue = default(Guid))
    {
      if (value == defaultValue)
      {
        element.SetAttributeValue(attributeName, null);
      }
      else
      {
        // Written in the hyphenated 36-character form, which GetGuid on an XmlReader accepts.
        element.SetAttributeValue(attributeName, value);
      }
    }

    /// <summary>
    /// Sets the attribute's value. No attribute will be added if the value is the default value.
    /// </summary>
    /// <param name="element">The element on which to set the attribute.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="value">The value of the attribute.</param>
    /// <param name="defaultValue">Default value of the attribute.</param>
    public static void SetValue(this XElement element, string attributeName, DateTime value, DateTime defaultValue = default(DateTime))
    {
      if (value == defaultValue)
      {
        element.SetAttributeValue(attributeName, null);
      }
      else
      {
        // Formatted in the round-trip ISO 8601 form, which keeps fractional seconds and kind and
        // reads back under any culture.
        element.SetAttributeValue(attributeName, value.ToString("o", CultureInfo.InvariantCulture));
      }
    }

    /// <summary>
    /// Sets the attribute's value. No attribute will be added if the value is the default value.
    /// </summary>
    /// <param name="element">The element on which to set the attribute.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="value">The value of the attribute.</param>
    /// <param name="defaultValue">Default value of the attribute.</param>
    public static void SetValue(this XElement element, string attributeName, TimeSpan value, TimeSpan defaultValue = default(TimeSpan))
    {
      if (value == defaultValue)
      {
        element.SetAttributeValue(attributeName, null);
      }
      else
      {
        // Written in TimeSpan's constant format, such as "1.02:30:00" for 1 day, 2 hours and 30
        // minutes, which TimeSpan.TryParse reads back.
        element.SetAttributeValue(attributeName, value.ToString());
      }
    }

    /// <summary>
    /// Sets the attribute's value. No attribute will be added if the value is the default value.
    /// </summary>
    /// <param name="element">The element on which to set the attribute.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="value">The value of the attribute.</param>
    /// <param name="defaultValue">Default value of the attribute.</param>
    public static void SetValue(this XElement element, string attributeName, Enum value, Enum defaultValue)
    {
      // Both values are boxed, so members of different enum types never compare equal; a null
      // value throws.
      if (value.Equals(defaultValue))
      {
        element.SetAttributeValue(attributeName, null);
      }
      else
      {
        // Written by member name; a combination of flags is written as names separated by commas,
        // such as "A, B".
        element.SetAttributeValue(attributeName, value.ToString());
      }
    }


    /// <summary>
    /// Sets the attribute's value. No attribute will be added if the value is the enum's default value.
    /// </summary>
    /// <param name="element">The element on which to set the attribute.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="value">The value of the attribute.</param>
    public static void SetValue(this XElement element, string attributeName, BooleanType value)
    {
      // The zero value of BooleanType is never written; readers must treat a missing attribute as
      // that value.
      if (value == default(BooleanType))
      {
        element.SetAttributeValue(attributeName, null);
      }
      else
      {
        element.SetAttributeValue(attributeName, value.ToString());
      }
    }
    #endregion

    /// <summary>
    /// Get timespan value from element element attribute
    /// </summary>
    /// <param name="element">The element.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <returns></returns>
    public static TimeSpan GetTimeSpan(this XElement element, string attributeName)
    {
      return GetTimeSpan(element, attributeName, TimeSpan.Zero);
    }

    /// <summary>
    /// Get timespan value from element element attribute
    /// </summary>
    /// <param name="element">The element.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <returns></returns>
    public static TimeSpan GetTimeSpan(this XElement element, string attributeName, TimeSpan defaultValue)
    {
      string sVal = element.GetString(attributeName);
      if (string.IsNullOrEmpty(sVal))
      {
        // Both a missing attribute and an empty value return defaultValue.
        return defaultValue;
      }

      TimeSpan val;
      if (!TimeSpan.TryParse(sVal, out val))
      {
        // TryParse sets val to TimeSpan.Zero on failure, so defaultValue is put back here.
        val = defaultValue;
      }

      return val;
    }

    public static void AddIfDefined(this XElement element, XElement elementToAdd)
    {
      // Elements with only text content are not added, nor are completely empty ones.
      if (elementToAdd.HasAttributes || elementToAdd.HasElements)
      {
        element.Add(elementToAdd);
      }
    }

    public static XmlElement ToXmlElement(this XElement xElement)
    {
      // The result belongs to a new XmlDocument; it must be imported before it can be inserted
      // into another document.
      return new XmlDocument().ReadNode(xElement.CreateReader()) as XmlElement;
    }
  }

  #endregion

}
