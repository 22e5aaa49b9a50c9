/*
 * Gives controllers shared settings, state and a logger, and sends every result through one path
 * before it reaches the caller's handler. Each process method stamps the result with this
 * controller's State and runs error handling when the result has errors and the settings don't
 * suppress it. Only then does it call the handler. Error handling tries the settings' ErrorHandler
 * first and falls back to Controller.DefaultErrorHandler only when that handler is absent or
 * returns false.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.context;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.get;
using alnevan.galnelio.service.save;

namespace alnevan.galnelio.controller
{
    public abstract class ControllerBase
    {
        public ContextParameterCollection ContextParameters { get; protected set; }

        public ControllerSettings Settings { get; protected set; }

        public ControllerState State { get; protected set; }
        protected ILogger _logger;

        protected ControllerBase(ControllerSettings controllerSettings, ControllerState state) : this(controllerSettings, state, null) { }

        /// <summary>
        /// ContextParameters may be null, which is what the two-argument constructor passes.
        /// </summary>
        protected ControllerBase(ControllerSettings controllerSettings, ControllerState state, ContextParameterCollection contextParameters)
        {
            Settings = controllerSettings;
            State = state;
            ContextParameters = contextParameters;

            // The logger takes the runtime type's name, so a derived controller logs under its own
            // name rather than ControllerBase.
            var controllerName = this.GetType().Name;

            _logger = Logger.Create(controllerName);
        }

        protected void processResult(Result result, ResultHandler resultHandler)
        {
            result.ControllerState = State;

            if (!result.CompletedWithoutErrors && !Settings.SuppressDefaultErrorHandling)
            {
                processErrorResult(result);
            }

            // The handler runs after any error handling, so callers get failed results too and
            // must check CompletedWithoutErrors themselves.
            resultHandler(result);
        }

        protected void processExecuteResult(ExecuteResult result, ExecuteResultHandler resultHandler)
        {
            result.ControllerState = State;
            if (!result.CompletedWithoutErrors && !Settings.SuppressDefaultErrorHandling)
            {
                processErrorResult(result);
            }

            resultHandler(result);
        }

        protected void processGetResult(GetResult result, GetResultHandler resultHandler)
        {
            result.ControllerState = State;
            if (!result.CompletedWithoutErrors && !Settings.SuppressDefaultErrorHandling)
            {
                processErrorResult(result);
            }

            resultHandler(result);
        }

        protected void processCreateResult(SaveResult result, SaveResultHandler resultHandler)
        {
            result.ControllerState = State;
            if (!result.CompletedWithoutErrors && !Settings.SuppressDefaultErrorHandling)
            {
                processErrorResult(result);
            }

            resultHandler(result);
        }

        /// <summary>
        /// Generic version of the same flow, so a typed DataResult keeps its Result payload when it
        /// reaches the caller.
        /// </summary>
        protected void processDataResult<T>(DataResult<T> dataResult, DataResultHandler<T> dataResultHandler)
        {
            dataResult.ControllerState = State;

            if (!dataResult.CompletedWithoutErrors && !Settings.SuppressDefaultErrorHandling)
            {
                processErrorResult(dataResult);
            }
            
            dataResultHandler(dataResult);
        }

        void processErrorResult(Result result)
        {
            var errorHandled = false;

            if (Settings.ErrorHandler != null)
            {
                // A true return marks the error as handled and skips the global default handler.
                errorHandled = Settings.ErrorHandler(result);
            }

            if (!errorHandled && Controller.DefaultErrorHandler != null)
            {
                Controller.DefaultErrorHandler(result);
            }
        }
    }
}
