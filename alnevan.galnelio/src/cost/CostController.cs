/*
 * Fetches work breakdown details for one entity and cost unit by sending a cost command through a
 * new CommandController and turning the XML reply into a list. The callback wraps the execute
 * result in a DataResult and fills its Result only when the command completed without errors. It
 * then passes that DataResult to processDataResult on both success and failure.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.cost.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.cost
{
  public class CostController : ControllerBase
  {
    public CostController(ControllerSettings settings, ControllerState controllerState)
      : base(settings, controllerState)
    {
    }

    /// <summary>
    /// Gets work breakdown details.
    /// </summary>
    /// <param name="entityId">The entity Id</param>
    /// <param name="costUnitName">The cost unit name</param>
    /// <param name="dataResultHandler">The data result handler</param>
    public void GetWorkBreakdownDetails(long entityId, string costUnitName, DataResultHandler<List<WorkBreakdownDetail>> dataResultHandler)
    {
      var command = new Command(PlatformFeature.Cost, CostCommand.GetWorkBreakdownDetails);
      command.AddParameter("EntityId", entityId.ToString());
      // The cost unit name is XML-encoded before it becomes a parameter, while the entity id is
      // sent as its plain string form.
      command.AddParameter("CostUnitName", StringHelper.XmlEncode(costUnitName));
      var commandController = new CommandController(Settings, State);
      commandController.ExecuteCommand(command, (executeResult) =>
      {
        var dataResult = new DataResult<List<WorkBreakdownDetail>>(executeResult);
        if (executeResult.CompletedWithoutErrors)
        {
          // The loader is given only the WorkBreakdownDetails child element of the result XML.
          XElement workBreakdownDetailsElement = executeResult.ResultXml.Element("WorkBreakdownDetails");
          IEnumerable<WorkBreakdownDetail> workBreakdownDetails = new WorkBreakdownDetailLoader().CreateListFromXml(workBreakdownDetailsElement);
          dataResult.Result = workBreakdownDetails.ToList();
        }

        processDataResult(dataResult, dataResultHandler);
      });
    }
  }
}
