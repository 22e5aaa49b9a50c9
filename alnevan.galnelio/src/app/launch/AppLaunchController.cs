/*
 * Sends a platform command asking for launch container information for one partition, optionally
 * narrowed by an app host type, and turns the XML reply into a LaunchContainerInfoCollection
 * handed to a callback. The short overload forwards to the full one with no host type. On success
 * a missing LaunchContainerInfos element yields an empty named collection rather than no result,
 * and both paths end in processDataResult.
 */
#region

using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.property;
using alnevan.galnelio.service.execute;

#endregion

namespace alnevan.galnelio.app.launch {
    public class AppLaunchController : ControllerBase
    {
        public AppLaunchController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {           
        }

        public void GetLaunchInfo(long partitionId, DataResultHandler<LaunchContainerInfoCollection> dataResultHandler)
        {
            // A null host type means the AppHostType parameter is left out of the command
            // entirely.
            GetLaunchInfo(partitionId, null, dataResultHandler);
        }

        public void GetLaunchInfo(long partitionId, string appHostType, 
            DataResultHandler<LaunchContainerInfoCollection> dataResultHandler){
            Command command = new Command(PlatformFeature.AppLaunch, AppLaunchCommand.GetLaunchInfo);
            command.AddParameter("PartitionId", partitionId);
            // Null or empty strings are treated alike, so the command then carries only
            // PartitionId.
            if (!string.IsNullOrEmpty(appHostType))
            {
                command.AddParameter("AppHostType", appHostType);
            }
            
            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, result =>
            {
                var dataResult = new DataResult<LaunchContainerInfoCollection>(result);

                if (dataResult.CompletedWithoutErrors)
                {
                    // The null-conditional covers a null ResultXml; that case and a missing
                    // element both fall through to the empty collection built below.
                    XElement launchContainerInfoCollectionElement = result.ResultXml?.Element("LaunchContainerInfos");
                    var launchContainerInfosPropertyCollection = launchContainerInfoCollectionElement != null ?
                        new PropertyCollection(launchContainerInfoCollectionElement, "") :
                        new PropertyCollection("LaunchContainerInfos");

                    dataResult.Result = new LaunchContainerInfoCollection(launchContainerInfosPropertyCollection);
                }

                // Reached on both success and error, so the handler is passed the result either
                // way, with Result set only when no errors were reported.
                processDataResult(dataResult, dataResultHandler);
            });
        }
    }
}
