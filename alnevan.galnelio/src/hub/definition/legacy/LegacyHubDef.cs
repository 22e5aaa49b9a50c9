/*
 * Declares an empty legacy hub definition class with no members.
 */
using System.ComponentModel.DataAnnotations;
using alnevan.galnelio.collection;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.definition.legacy
{
    public class LegacyHubDef
    {
		
    }
}
