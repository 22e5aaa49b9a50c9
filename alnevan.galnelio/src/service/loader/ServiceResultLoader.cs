/*
 * Turns the string returned by an HTTP call into an ApiServiceResult. When the call already
 * reported errors, the result is returned as built from the HTTP result, without parsing.
 * Otherwise the wrapper is stripped and the common result fields, the execution time and the log
 * flag are read. Then every Save, Execute and Get element is parsed by its own loader and added to
 * the matching list.
 */
using System.Net.Http;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.service.execute.loader;
using alnevan.galnelio.service.get.loader;
using alnevan.galnelio.service.save.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.service.loader
{
    public class ServiceResultLoader
    {
        #region Constructors
        public ServiceResultLoader()
        {
        }
        #endregion

        #region Methods
        public ApiServiceResult CreateFromResult(DataResult<string> httpResult, SessionInstance session)
        {
            ApiServiceResult serviceResult = new ApiServiceResult(httpResult);

            if (!serviceResult.HasErrors)
            {
                ServiceOptions options;

                // Strip wrapper element, grab options
                XElement serviceResultXml = ServiceHelper.Unwrap(httpResult.Result, out options);

                // Read the result.
                ResultHelper.FillResult(serviceResultXml, serviceResult);

                //Move the log attribute into the HttpResult model for ease of reference
                serviceResult.ExecutionTime = serviceResultXml.GetLong("T");
                serviceResult.Log = serviceResultXml.GetInt("L") == 1; //if "L" is defined with any value besides 1, the log does not exist

                // Read the saves
                var savesXml = serviceResultXml.Element("Saves");
                if (savesXml != null)
                {
                    // The session is handed to the save and get loaders; the execute loader takes
                    // none.
                    var saveResultLoader = new SaveResultLoader(session);

                    foreach (var saveXml in savesXml.Elements("Save"))
                    {
                        var saveResult = saveResultLoader.CreateFromXml(saveXml);

                        // Id is overwritten by each parsed item in the order saves, executes,
                        // gets, so the last one wins: a reply with saves s1 and s2 and one get g1
                        // ends with Id g1. With no items, Id is not changed here.
                        serviceResult.Id = saveResult.Id;

                        serviceResult.Saves.Add(saveResult);
                    }
                }


                // read the executes
                var executesXml = serviceResultXml.Element("Executes");
                if (executesXml != null)
                {
                    var executeResultLoader = new ExecuteResultLoader();

                    foreach (var executeXml in executesXml.Elements("Execute"))
                    {
                        var executeResult = executeResultLoader.CreateFromXml(executeXml);

                        serviceResult.Id = executeResult.Id;

                        serviceResult.Executes.Add(executeResult);
                    }
                }

                var getsXml = serviceResultXml.Element("Gets");

                if (getsXml != null)
                {
                    var getResultLoader = new GetResultLoader(session);

                    foreach (var getXml in getsXml.Elements("Get"))
                    {
                        var getResult = getResultLoader.CreateFromXml(getXml);

                        serviceResult.Id = getResult.Id;

                        serviceResult.Gets.Add(getResult);
                    }
                }

            }

            return serviceResult;
        }
        #endregion
    }
}
