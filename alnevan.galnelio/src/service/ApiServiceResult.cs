using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.message;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.@get;
using alnevan.galnelio.service.save;

namespace alnevan.galnelio.service
{
    /// <summary>
    /// Result of one batched API request: one result per Execute, Save and Get, found again by the
    /// Id of the request that asked for it.
    /// </summary>
    public class ApiServiceResult : ServiceResult
    {
        private readonly string _payload;

        public List<ExecuteResult> Executes { get; protected set; }

        public List<SaveResult> Saves { get; protected set; }

        public List<GetResult> Gets { get; protected set; }

        /// <summary>
        /// True when the server kept a log of the call.
        /// </summary>
        public bool Log { get; set; }

        /// <summary>
        /// The response text the result was read from.
        /// </summary>
        public override string Payload
        {
            get { return _payload; }
        }

        public ApiServiceResult()
        {
            initialize();
        }

        public ApiServiceResult(Result result)
            : base(result)
        {
            var httpResult = result as DataResult<string>;
            if (httpResult != null)
            {
                _payload = httpResult.Result;
            }
            initialize();
        }

        public ExecuteResult FindExecuteById(string id)
        {
            return Executes.FirstOrDefault(e => e.Id == id) ?? notFound(new ExecuteResult(), "Execute", id);
        }

        public SaveResult FindSaveById(string id)
        {
            return Saves.FirstOrDefault(s => s.Id == id) ?? notFound(new SaveResult(), "Save", id);
        }

        public GetResult FindGetById(string id)
        {
            return Gets.FirstOrDefault(g => g.Id == id) ?? notFound(new GetResult(), "Get", id);
        }

        /// <summary>
        /// A request without an answer fails: the result carries this result's errors, or says
        /// that no answer came.
        /// </summary>
        private T notFound<T>(T result, string kind, string id) where T : Result
        {
            result.Id = id;
            result.AddErrors(Errors);
            if (!result.HasErrors)
            {
                result.AddError(new ErrorMessage("Service Error", string.Format("The response holds no {0} result with Id {1}.", kind, id)));
            }
            return result;
        }

        private void initialize()
        {
            Executes = new List<ExecuteResult>();
            Saves = new List<SaveResult>();
            Gets = new List<GetResult>();
        }
    }
}
