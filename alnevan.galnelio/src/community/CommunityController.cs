/*
 * Issues community commands for an entity: adding it to a domain, pulling a sync from its
 * community, and validating that pull. Each method builds a Community-feature Command carrying the
 * entity definition name and a community key. It runs the command through a new CommandController
 * that uses this controller's settings and state, then passes the execute result through
 * processResult to the caller's handler.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.community
{
    public class CommunityController : ControllerBase
    {
        #region Constructors

        public CommunityController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState) { }

        #endregion

        #region Public Methods

        public void AddToDomain(Entity communityEntity, string currentDomainKey, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.Community, CommunityCommand.AddToDomain);
            command.AddParameter("EntityDefName", communityEntity.EntityDef);
            // Here the given entity is itself the community, so its own key is sent as
            // CommunityKey.
            command.AddParameter("CommunityKey", communityEntity.Key);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult result)
            {
                processResult(result, resultHandler);
            });
        }

        public void PullSyncFromCommunity(Entity entity, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.Community, CommunityCommand.PullSync);
            command.AddParameter("EntityDefName", entity.EntityDef);

            // The community key comes from the first entity in the CommunityEntity attribute's
            // set. That attribute must hold an EntitySet with at least one entity; otherwise the
            // cast yields null, or the index fails, before any command is sent.
            EntitySet communityEntitySet = entity.GetAttribute("CommunityEntity").Value as EntitySet;
            command.AddParameter("CommunityKey", communityEntitySet.Entities[0].Key);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult result)
            {
                processResult(result, resultHandler);
            });
        }

        /// <summary>
        /// Sends the same parameters as PullSyncFromCommunity, plus the entity's own key and the
        /// hasConfirmed flag.
        /// </summary>
        public void ValidatePullSyncFromCommunity(Entity entity, bool hasConfirmed, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.Community, CommunityCommand.ValidatePullSync);
            command.AddParameter("EntityKey", entity.Key);
            command.AddParameter("EntityDefName", entity.EntityDef);

            EntitySet communityEntitySet = entity.GetAttribute("CommunityEntity").Value as EntitySet;
            command.AddParameter("CommunityKey", communityEntitySet.Entities[0].Key);
            command.AddParameter("HasConfirmed", hasConfirmed);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult result)
            {
                processResult(result, resultHandler);
            });
        }

        #endregion
    }
}
