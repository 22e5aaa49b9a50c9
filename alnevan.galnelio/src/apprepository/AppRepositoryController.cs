using alnevan.galnelio.backend;
using System.Threading.Tasks;


namespace alnevan.galnelio.apprepository
{
  /// <summary>
  /// Handle the app repository back end through server call
  /// </summary>
  public class AppRepositoryController
  {
    /// <summary>
    /// Base server URL passed unchanged to every call this controller creates.
    /// </summary>
    private string _serverUrl;

    /// <summary>
    /// Create a service call controller
    /// </summary>
    /// <param name="serverUrl">base URL of the server</param>
    public AppRepositoryController(string serverUrl)
    {
      _serverUrl = serverUrl;
    }

    /// <summary>
    /// Get all defintions in the repository
    /// </summary>
    /// <param name="username">username for basic authentication</param>
    /// <param name="password">password for basic authentication</param>
    /// <returns>An instance of GetDefinitions class</returns>
    public GetDefinitions Definitions(string username, string password)
    {
      // Blocking call to the "Definitions" method with basic authentication; the reply is
      // deserialized to GetDefinitions.
      return createCall("Definitions").AddBasicAuthentication(username, password).Get<GetDefinitions>();
    }

    /// <summary>
    /// Get all defintions in the repository
    /// </summary>
    /// <param name="username">username for basic authentication</param>
    /// <param name="password">password for basic authentication</param>
    /// <returns>An instance of GetDefinitions class</returns>
    public Task<GetDefinitions> DefinitionsAsync(string username, string password)
    {
      // Same request as Definitions, returning a task instead of blocking.
      return createCall("Definitions").AddBasicAuthentication(username, password).GetAsync<GetDefinitions>();
    }

    /// <summary>
    /// Get the defintion by name
    /// </summary>
    /// <param name="username">username for basic authentication</param>
    /// <param name="password">password for basic authentication</param>
    /// <param name="name">name parameter</param>
    /// <returns>An instance of GetDefinition class</returns>
    public GetDefinition Definition(string username, string password, string name)
    {
      // The definition name goes in the "name" query parameter.
      return createCall("Definition").AddBasicAuthentication(username, password).Query("name", name).Get<GetDefinition>();
    }

    /// <summary>
    /// Get the defintion by name
    /// </summary>
    /// <param name="username">username for basic authentication</param>
    /// <param name="password">password for basic authentication</param>
    /// <param name="name">name parameter</param>
    /// <returns>An instance of GetDefinition class</returns>
    public Task<GetDefinition> DefinitionAsync(string username, string password, string name)
    {
      // Same request as Definition, returning a task instead of blocking.
      return createCall("Definition").AddBasicAuthentication(username, password).Query("name", name).GetAsync<GetDefinition>();
    }


    // Create the server call
    private BackendServiceCall createCall(string method)
    {
      // Every call targets the app repository service type at the stored server URL; method
      // selects the endpoint.
      return new BackendServiceCall(_serverUrl, BackendServiceType.AppRepository, method);
    }
  }
}
