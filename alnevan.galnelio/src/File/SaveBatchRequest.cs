/*
 * Plain data holder for an entity id, entity definition, batch id and attribute name.
 */
namespace alnevan.galnelio.file
{
	public class SaveBatchRequest
	{
		public long EntityId { get; set; }
		public string EntityDef { get; set; }
		public string BatchId { get; set; }
		public string AttributeName { get; set; }
	}
}
