/*
 * Camel-cases property names in Json.NET output but leaves dictionary keys exactly as supplied.
 */
using Newtonsoft.Json.Serialization;

namespace alnevan.galnelio.service.json
{
    public class PropertyNameContractResolver : CamelCasePropertyNamesContractResolver
    {
        protected override string ResolveDictionaryKey(string dictionaryKey)
        {
            return dictionaryKey;
        }
    }
}
