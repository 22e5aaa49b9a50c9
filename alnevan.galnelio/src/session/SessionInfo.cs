/*
 * Holds three values about the signed-in user: a display label and two long entity ids, one for
 * the community contact and one for the domain contact. SessionInfoLoader fills it from XML.
 */
namespace alnevan.galnelio.session
{
    public class SessionInfo
    {
        private string _userLabel;
        private long _communityContactEntityId;
        private long _domainContactEntityId;      

        public string UserLabel
        {
            get { return _userLabel; }
            set { _userLabel = value; }
        }

        public long CommunityContactEntityId
        {
            get { return _communityContactEntityId; }
            set { _communityContactEntityId = value; }
        }

        public long DomainContactEntityId
        {
            get { return _domainContactEntityId; }
            set { _domainContactEntityId = value; }
        }
    }
}
