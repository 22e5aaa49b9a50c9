using System.Collections.Generic;

namespace alnevan.galnelio.apprepository
{
  /// <summary>
  /// Representation of JSON for CreateDefinition 
  /// </summary>
  public class Definition
  {
    /// <summary>
    /// Name of defintion
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// An extended name of defintion, default is "Default"
    /// </summary>
    public string Extends { get; set; }
  }

  /// <summary>
  /// Representation of JSON for GetDefinition 
  /// </summary>
  public class GetDefinition
  {
    /// <summary>
    /// Name of defintion
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Contents of definition
    /// </summary>
    public string Content { get; set; }
  }

  /// <summary>
  /// Representation of JSON for GetDefinitions 
  /// </summary>
  public class GetDefinitions
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public GetDefinitions()
    {
      // Starts non-null so a reply without a Definitions list still yields an empty list.
      Definitions = new List<Definition>();
    }

    /// <summary>
    /// The list of defintions
    /// </summary>
    public List<Definition> Definitions { get; set; }
  }
}
