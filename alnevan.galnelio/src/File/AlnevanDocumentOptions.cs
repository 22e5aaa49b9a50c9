/*
 * Holds an entity id, six boolean flags and one string as plain auto-properties with no logic;
 * unset flags default to false and the string to null.
 */
namespace alnevan.galnelio.file
{
	public class AlnevanDocumentOptions
	{
		public long EntityId { get; set; }
		public bool IncludePortableViews { get; set; }
		public bool IncludeReferences { get; set; }
		public bool IncludeAllReferences { get; set; }
		public bool IncludeMarkupFiles { get; set; }
        public bool OmitMissingFiles { get; set; }
        public bool GenerateCompositeIfRequired { get; set; }
        public string PortableViewUsage { get; set; }
	}
}
