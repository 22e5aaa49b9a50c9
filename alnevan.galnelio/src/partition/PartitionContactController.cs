/*
 * Builds a partition-contact entity from a PartitionContact and hands it to EntityController to
 * save. The link to the contact is a nested Entity-typed attribute: a one-entity EntitySet whose
 * entity key holds only the domain contact id. The save outcome goes to the caller's handler.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.service.save;

namespace alnevan.galnelio.partition
{
    public class PartitionContactController : ControllerBase
    {
        public PartitionContactController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {
        }

        /// <summary>
        /// Saves the contact's membership as an entity of this definition. The key carries only the
        /// partition id, and Role, Status and CollaborationOption go as Text attributes.
        /// </summary>
        public void SavePartitionContact(PartitionContact partitionContact, SaveResultHandler saveResultHandler)
        {
            Entity entity = new Entity();
            entity.Key.PartitionId = partitionContact.PartitionId;
            entity.EntityDef = "alnevan_Core.alnevan_PartitionContact";
            entity.AddAttribute("Role", EntityAttributeDataType.Text, partitionContact.Role);
            entity.AddAttribute("Status", EntityAttributeDataType.Text, partitionContact.Status);
            entity.AddAttribute("CollaborationOption", EntityAttributeDataType.Text, partitionContact.CollaborationOption);

            var entitySet = new EntitySet();
            // The contact entity carries only a key Id, which points at an existing contact rather
            // than describing one.
            var entityContact = new Entity(new EntityKey() {Id = partitionContact.DomainContactId});
            entitySet.Entities.Add(entityContact);
            // TotalRecords is raised next to the Add so the set's count matches the single entity
            // it holds.
            entitySet.TotalRecords++; 
            entity.AddAttribute("Contact", EntityAttributeDataType.Entity, entitySet);

            // A new EntityController shares this controller's Settings and State, and the caller's
            // saveResultHandler is passed on unchanged, so save errors reach the caller directly.
            EntityController entityController = new EntityController(Settings, State);
            entityController.SaveEntity(entity, saveResultHandler);
        }

    }
}
