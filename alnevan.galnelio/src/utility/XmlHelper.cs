using System;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace alnevan.galnelio.utility
{
  #region XmlHelper

  /// <summary>
  /// A common static class that contains default values for xml attributes
  /// </summary>
  public static class XmlHelper
  {
    /// <summary>
    /// Matches control characters below 0x20 except tab, line feed and carriage return, and the
    /// range 0x7F to 0x9F.
    /// </summary>
    private const string _illegalXmlChars = "[\\u0000-\\u0008]|[\\u000B-\\u000C]|[\\u000E-\\u0019]|[\\u007F-\\u009F]|[\\uD94E]|[\\u001A-\\u001F]";
    private static readonly Regex _illegalXmlCharRegex = new Regex(_illegalXmlChars, RegexOptions.IgnoreCase);

    /// <summary>
    /// Returns null for null input.
    /// </summary>
    public static string CleanString(string xmlString)
    {
      if (xmlString == null)
      {
        return null;
      }

      if (_illegalXmlCharRegex.IsMatch(xmlString))
      {
        // Each matching character becomes one space, so the string keeps its length.
        xmlString = _illegalXmlCharRegex.Replace(xmlString, " ");
      }
      return xmlString;

    }


    /// <summary>
    /// Gets the boolean.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <returns></returns>
    public static bool GetBoolean(this XmlReader xmlReader, string attributeName)
    {
      return xmlReader.GetBoolean(attributeName, false);
    }

    /// <summary>
    /// Gets the boolean.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="defaultValue">if set to <c>true</c> [default value].</param>
    /// <returns></returns>
    public static bool GetBoolean(this XmlReader xmlReader, string attributeName, bool defaultValue)
    {
      bool retVal = defaultValue;

      // An empty attribute name returns the default without touching the reader.
      if (string.IsNullOrEmpty(attributeName))
      {
        return retVal;
      }

      string theAttribute = xmlReader.GetAttribute(attributeName);
      if (theAttribute != null)
      {
        // Only "true" or "false", in any case, changes the result; any other text keeps the
        // default.
        if (theAttribute.ToLower() == "true")
        {
          retVal = true;
        }
        if (theAttribute.ToLower() == "false")
        {
          retVal = false;
        }
      }

      return retVal;
    }

    /// <summary>
    /// Gets the date time.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <returns></returns>
    public static DateTime GetDateTime(this XmlReader xmlReader, string attributeName)
    {
      return xmlReader.GetDateTime(attributeName, DateTime.MinValue);
    }

    /// <summary>
    /// Gets the date time.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <returns></returns>
    public static DateTime GetDateTime(this XmlReader xmlReader, string attributeName, DateTime defaultValue)
    {
      DateTime retVal = defaultValue;

      if (string.IsNullOrEmpty(attributeName))
      {
        return retVal;
      }

      string theDateTimeString = xmlReader.GetAttribute(attributeName);

      try
      {
        if (!string.IsNullOrEmpty(theDateTimeString))
        {
          // A value the current culture cannot parse throws, and the catch keeps the default.
          retVal = DateTime.Parse(xmlReader.GetAttribute(attributeName));
        }
      }
      catch
      {
      }

      return retVal;
    }


    /// <summary>
    /// Gets the double.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <returns></returns>
    public static double GetDouble(this XmlReader xmlReader, string attributeName)
    {
      return xmlReader.GetDouble(attributeName, 0);
    }

    /// <summary>
    /// Gets the double.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <returns></returns>
    public static double GetDouble(this XmlReader xmlReader, string attributeName, double defaultValue)
    {
      double retVal = defaultValue;

      if (string.IsNullOrEmpty(attributeName))
      {
        return retVal;
      }

      string theDoubleString = xmlReader.GetAttribute(attributeName);
      try
      {
        if (!string.IsNullOrEmpty(theDoubleString))
        {
          // A format or overflow error is caught and the default is kept.
          retVal = double.Parse(theDoubleString, CultureInfo.InvariantCulture);
        }
      }
      catch
      {
      }

      return retVal;
    }

    /// <summary>
    /// Gets the name of the element.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <returns></returns>
    public static string GetElementName(this XmlReader xmlReader)
    {
      if (xmlReader.NodeType != XmlNodeType.Element)
      {
        return string.Empty;
      }

      // Name is the qualified name, including any prefix.
      return xmlReader.Name;
    }

    /// <summary>
    /// Gets the enum.
    /// </summary>
    /// <typeparam name="T">Enum</typeparam>
    /// <param name="reader">The XMLReader.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <returns></returns>
    public static T GetEnum<T>(this XmlReader reader, string attributeName, T defaultValue)
    {
      if (string.IsNullOrEmpty(attributeName))
      {
        return defaultValue;
      }

      string val = reader.GetString(attributeName);
      if (string.IsNullOrEmpty(val))
      {
        return defaultValue;
      }

      // Unlike the XElement version, the default is not passed on to EnumHelper.
      return EnumHelper<T>.Parse(val);
    }

    /// <summary>
    /// Gets the GUID.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <returns></returns>
    public static Guid GetGuid(this XmlReader xmlReader, string attributeName)
    {
      return xmlReader.GetGuid(attributeName, Guid.Empty);
    }

    /// <summary>
    /// Gets the GUID.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <returns></returns>
    public static Guid GetGuid(this XmlReader xmlReader, string attributeName, Guid defaultValue)
    {
      Guid retVal = defaultValue;

      if (string.IsNullOrEmpty(attributeName))
      {
        return retVal;
      }
      string theGuidValue = xmlReader.GetAttribute(attributeName);
      if (!string.IsNullOrEmpty(theGuidValue))
      {
        // Only 36-character values reach the constructor; any other length gives Guid.Empty rather
        // than defaultValue, so the 32-digit form without hyphens reads as empty.
        retVal = theGuidValue.Length == 36
                   ? new Guid(theGuidValue)
                   : Guid.Empty;
      }

      return retVal;
    }

    /// <summary>
    /// Gets the int.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <returns></returns>
    public static int GetInt(this XmlReader xmlReader, string attributeName)
    {
      return xmlReader.GetInt(attributeName, 0);
    }

    /// <summary>
    /// Gets the int.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <returns></returns>
    public static int GetInt(this XmlReader xmlReader, string attributeName, int defaultValue)
    {
      int retVal = defaultValue;

      if (string.IsNullOrEmpty(attributeName))
      {
        return retVal;
      }

      string theIntString = xmlReader.GetAttribute(attributeName);
      try
      {
        if (!string.IsNullOrEmpty(theIntString))
        {
          // Format or overflow errors are caught, so for example "3000000000" returns the default.
          retVal = int.Parse(theIntString);
        }
      }
      catch
      {
      }

      return retVal;
    }

    /// <summary>
    /// Gets the long.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <returns></returns>
    public static long GetLong(this XmlReader xmlReader, string attributeName)
    {
      return xmlReader.GetLong(attributeName, 0);
    }

    /// <summary>
    /// Gets the long.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <returns></returns>
    public static long GetLong(this XmlReader xmlReader, string attributeName, long defaultValue)
    {
      long retVal = defaultValue;

      if (string.IsNullOrEmpty(attributeName))
      {
        return retVal;
      }

      string theLongString = xmlReader.GetAttribute(attributeName);
      try
      {
        if (!string.IsNullOrEmpty(theLongString))
        {
          retVal = long.Parse(theLongString);
        }
      }
      catch
      {
      }

      return retVal;
    }

    /// <summary>
    /// Gets the long from element.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <returns></returns>/// 
    public static long GetLongFromElement(this XmlReader xmlReader)
    {
      return xmlReader.GetLongFromElement(0);
    }

    /// <summary>
    /// Gets the long from element.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <returns></returns>
    public static long GetLongFromElement(this XmlReader xmlReader, long defaultValue)
    {
      long retVal = defaultValue;     

      try
      {
        // The reader must be on an element start; on success it moves past the end tag.
        retVal = xmlReader.ReadElementContentAsLong();
      }
      catch
      {
      }

      return retVal;
    }


    /// <summary>
    /// Gets the nullable long.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <returns></returns>
    public static long? GetNullableLong(this XmlReader xmlReader, string attributeName)
    {
      return xmlReader.GetNullableLong(attributeName, null);
    }

    /// <summary>
    /// Gets the nullable long.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <returns></returns>
    public static long? GetNullableLong(this XmlReader xmlReader, string attributeName, long? defaultValue)
    {
      long? retVal = defaultValue;

      long theLongProp;
      // A missing, empty or unparseable attribute returns defaultValue.
      if ((xmlReader.GetAttribute(attributeName) != null) &&
        (xmlReader.GetAttribute(attributeName) != String.Empty) &&
        (Int64.TryParse(xmlReader.GetAttribute(attributeName), out theLongProp)))
      {
        retVal = theLongProp;
      }

      return retVal;
    }

    /// <summary>
    /// Gets the string.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <returns></returns>
    public static string GetString(this XmlReader xmlReader, string attributeName)
    {
      return xmlReader.GetString(attributeName, string.Empty);
    }

    /// <summary>
    /// Gets the string.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <returns></returns>
    public static string GetString(this XmlReader xmlReader, string attributeName, string defaultValue)
    {
      string retVal = defaultValue;

      // An empty attribute returns "" rather than defaultValue.
      if (xmlReader.GetAttribute(attributeName) != null)
      {
        retVal = xmlReader.GetAttribute(attributeName);
      }

      return retVal;
    }

    /// <summary>
    /// Gets the XML reader as string.
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <returns></returns>
    /// <exception cref="T:System.Xml.XmlException">
    /// An error occured while parsing the XML.
    /// </exception>
    public static string GetXmlReaderAsString(this XmlReader xmlReader)
    {
      // A null reader or one already at end of file gives string.Empty.
      if (xmlReader != null && !xmlReader.EOF)
      {
        while (xmlReader.Read())
        {
          // A leading declaration, comment or white space is passed over to the content. Only &gt;
          // is turned back into a character; &lt; and other escapes such as &amp; stay as they are.
          xmlReader.MoveToContent();
          return xmlReader.ReadOuterXml().Replace("&gt;", ">");
        }
      }
      return string.Empty;
    }

    /// <summary>
    /// Determines whether [is element] [the specified XML reader].
    /// </summary>
    /// <param name="xmlReader">The XML reader.</param>
    /// <param name="elementName">Name of the element.</param>
    /// <returns>
    /// <c>true</c> if [is element] [the specified XML reader]; otherwise,
    /// <c>false</c>.
    /// </returns>
    public static bool IsElement(this XmlReader xmlReader, string elementName)
    {
      // Compares the qualified name case-sensitively.
      return (xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.Name == elementName);
    }

    /// <summary>
    /// Parses the first attribute value from XML.
    /// Given a node name, find the first node in the tree with the matching name,
    /// then get the value for the passed in attribute name at that node.
    /// </summary>
    /// <param name="attributeName">Name of the attribute.</param>
    /// <param name="nodeName">Name of the node.</param>
    /// <param name="xmlData">The XML data.</param>
    /// <returns>The value of the attribute.</returns>
    public static string ParseFirstAttributeValueFromXml(string xmlData, string nodeName, string attributeName)
    {
      // Returns string.Empty when no matching node has the value.
      string retVal = string.Empty;
      using (var stringReader = new XmlStringReader(xmlData))
      {
        while (stringReader.Reader.Read())
        {
          if (IsElement(stringReader.Reader, nodeName))
          {
            retVal = stringReader.Reader.GetString(attributeName);

            if (string.IsNullOrEmpty(retVal))
            {
              // When the node has no such attribute, its subtree is searched for a child Attribute
              // element that holds the value.
              retVal = stringReader.Reader.ReadSubtree().getFirstAttributeValue(attributeName);
            }

            // An empty result moves on to the next node with the same name.
            if (!string.IsNullOrEmpty(retVal))
            {
              break;
            }
          }
        }

      }
      return retVal;
    }


    /// <summary>
    /// Reads all nodes of an XmlReader and returns the contents as a string
    /// </summary>
    /// <param name="reader"></param>
    /// <returns></returns>
    public static string ReadAllAsString(this XmlReader reader)
    {
      if (reader != null)
      {
        var sb = new StringBuilder();

        while (reader.Read())
        {
          // Each line holds the outer XML of a node that the reader is positioned on.
          sb.AppendLine(reader.ReadOuterXml());
        }

        return sb.ToString();
      }

      // A null reader gives null rather than an empty string.
      return null;
    }

    /// <summary>
    /// Reads the subtree.
    /// </summary>
    /// <param name="reader">The reader.</param>
    /// <param name="advanceToFirstNode">if set to <c>true</c> [advance to first node].</param>
    /// <returns></returns>
    public static XmlReader ReadSubtree(this XmlReader reader, bool advanceToFirstNode)
    {
      XmlReader subtreeReader = reader.ReadSubtree();

      if (advanceToFirstNode)
      {
        // The subtree reader starts before its first node, so at least one Read is needed to reach
        // the element.
        while (subtreeReader.NodeType != XmlNodeType.Element)
        {
          subtreeReader.Read();
        }
      }

      return subtreeReader;
    }

    /// <summary>
    /// Utility method to convert a <see cref="XmlElement"/> to a <see cref="XElement"/> (LinqToXml) elements
    /// </summary>
    /// <param name="xmlElement"><see cref="XmlElement"/></param>
    /// <returns><see cref="XElement"/></returns>
    public static XElement ToXElement(this XmlElement xmlElement)
    {
      var document = new XmlDocument();
      // A deep import into a new document leaves the source element and its owner document
      // unchanged.
      document.AppendChild(document.ImportNode(xmlElement, true));
      // The result is reparsed from text, so it shares no nodes with the source.
      return XElement.Parse(document.InnerXml);
    }

    private static string getFirstAttributeValue(this XmlReader xmlReader, string attributeName)
    {
      string retVal = string.Empty;

      while (xmlReader.Read())
      {
        if (IsElement(xmlReader, ("Attribute")))
        {
          string theAttribute = xmlReader.GetString("Name");
          if (!string.IsNullOrEmpty(theAttribute))
          {
            // A name such as "Item.Title" matches the attribute name "Title".
            if (theAttribute == attributeName || theAttribute.EndsWith("." + attributeName))
            {
              // Returns the inner XML as it is, so markup inside the value is kept.
              retVal = xmlReader.ReadInnerXml();
              break;
            }
          }
        }
      }

      return retVal;
    }
  }

  #endregion
  #region XmlStringReader

  /// <summary>
  /// A useful class for de-serializing XML data from a .NET string 
  /// </summary>
  public class XmlStringReader : IDisposable
  {
    //Disposable objects
    private readonly StringReader _stringReader;
    private bool _disposed;

    /// <summary>
    /// Owns both the StringReader and the XmlReader built on it, and disposing closes both.
    /// </summary>
    public XmlStringReader(string xml)
    {
      _stringReader = new StringReader(xml);
      // Uses default reader settings, so the text must be a complete document.
      Reader = XmlReader.Create(_stringReader);
    }

    public XmlStringReader(string xml, XmlReaderSettings settings)
    {
      _stringReader = new StringReader(xml);
      Reader = XmlReader.Create(_stringReader, settings);
    }

    public XmlReader Reader { get; private set; }

    /// <summary>
    /// Override IDisposable method
    /// </summary>
    public void Dispose()
    {
      dispose(true);
      GC.SuppressFinalize(this);
    }

    private void dispose(bool disposing)
    {
      if (!_disposed)
      {
        //If disposing equals true, dispose all managed
        //and unmanaged resources.
        if (disposing)
        {
          if (_stringReader != null)
          {
            _stringReader.Dispose();
          }

          if (Reader != null)
          {
            Reader.Close();
          }
        }
      }

      // Marks the object disposed, so later Dispose calls do nothing.
      _disposed = true;
    }
  }

  #endregion
}
