/*
 * Requests the available cultures with a "Culture.GetList" command and builds a CultureList from
 * the reply. It follows the same callback pattern: wrap the result, load only on success, then
 * hand it to processDataResult either way.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.culture.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.common;

namespace alnevan.galnelio.culture
{
  public class CultureController : ControllerBase
  {
    public CultureController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState)
    {
    }

    public void GetCultureList(DataResultHandler<CultureList> dataResultHandler)
    {
      var command = new Command("Culture.GetList");
      var commandController = new CommandController(Settings, State);
      commandController.ExecuteCommand(command, (result) =>
      {
        var dataResult = new DataResult<CultureList>(result);

        if (dataResult.CompletedWithoutErrors)
        {
          // Unlike the cost lookup, the loader here receives the whole result XML rather than a
          // named child element.
          var cultureList = new CultureListLoader().CreateFromXml(result.ResultXml);
          dataResult.Result = cultureList;
        }

        processDataResult(dataResult, dataResultHandler);
      });
    }
  }
}
