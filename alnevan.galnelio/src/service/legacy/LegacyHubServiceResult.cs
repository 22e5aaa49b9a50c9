/*
 * A ServiceResult whose Payload is always the fixed string Hub; both constructors only delegate to
 * the base, one of them copying an existing ServiceResult.
 */
using alnevan.galnelio.common;


namespace alnevan.galnelio.service.legacy
{
    public class LegacyHubServiceResult : ServiceResult
    {
        public override string Payload
        {
            get { return "Hub"; }
        }

        #region Constructors
        
        public LegacyHubServiceResult() : base()
        {            
        }

        public LegacyHubServiceResult(ServiceResult serviceResult) : base(serviceResult)
        {
            
        }
        #endregion

    }
}
