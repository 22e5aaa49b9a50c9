/*
 * Input for EntityBrowseController.Browse, which names the entity to browse.
 */
namespace alnevan.galnelio.entity
{
    public class EntityBrowseRequest
    {
        public long EntityId { get; set; }

    }
}
