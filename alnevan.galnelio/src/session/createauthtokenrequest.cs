/*
 * A session-creation request that also carries a domain key; every other field and its default
 * comes from CreateSessionRequest, whose parameterless constructor runs first.
 */
namespace alnevan.galnelio.session
{
    public class CreateAuthTokenRequest : CreateSessionRequest
    {
        //---------------------------------------------------------------------
        public string DomainKey { get; set; }

        //---------------------------------------------------------------------
        public CreateAuthTokenRequest()
        {
        }
    }
}
