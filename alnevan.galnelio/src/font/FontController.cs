/*
 * Fetches the font family and font size lists for a culture code. Each method builds a Font
 * command carrying the code and runs it through a new CommandController. In the completion
 * callback, it turns the returned XML into a typed collection and passes the outcome on through
 * processDataResult.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.font;
using alnevan.galnelio.property;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.font
{
    public class FontController : ControllerBase
    {
        public FontController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {
        }

        /// <summary>
        /// The family list is read from the "FontFamilies" element of the result XML, but only when
        /// the command completed without errors.
        /// </summary>
        public void GetFontFamilyList(string cultureCode, DataResultHandler<FontFamilyInfoCollection> dataResultHandler)
        {
            var command = new Command(PlatformFeature.Font, FontCommand.GetFontFamilyList);
            command.AddParameter("CultureCode", cultureCode);
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (ExecuteResult executeResult) =>
            {
                // The DataResult is created from the execute result before the error check, so a
                // failed run still reaches the handler carrying that outcome, with Result left
                // unset.
                DataResult<FontFamilyInfoCollection> dataResult = new DataResult<FontFamilyInfoCollection>(executeResult);
                if (executeResult.CompletedWithoutErrors)
                {
                    PropertyCollection resultProperties = new PropertyCollection(executeResult.ResultXml.Element("FontFamilies"), "");
                    dataResult.Result = new FontFamilyInfoCollection(resultProperties);
                }
                // This runs on success and failure alike, so the handler is reached through this
                // call either way.
                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Same flow as GetFontFamilyList, except it sends the size-list command and reads the
        /// "FontSizes" element.
        /// </summary>
        public void GetFontSizeList(string cultureCode, DataResultHandler<FontSizeInfoCollection> dataResultHandler)
        {
            var command = new Command(PlatformFeature.Font, FontCommand.GetFontSizeList);
            command.AddParameter("CultureCode", cultureCode);
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (ExecuteResult executeResult) =>
            {
                DataResult<FontSizeInfoCollection> dataResult = new DataResult<FontSizeInfoCollection>(executeResult);
                if (executeResult.CompletedWithoutErrors)
                {
                    PropertyCollection resultProperties = new PropertyCollection(executeResult.ResultXml.Element("FontSizes"), "");
                    dataResult.Result = new FontSizeInfoCollection(resultProperties);
                }
                processDataResult(dataResult, dataResultHandler);
            });
        }
    }
}
