/*
 * Node roles as a byte-backed data contract enum, with every member marked EnumMember so that WCF
 * serialization carries it. All values are explicit: 1 to 24 in sequence, and Unknown at 99. No
 * member is zero, so default(NodeType) names none of them.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.configuration
{
    [DataContract]
    public enum NodeType : byte
    {
        [EnumMember]
        PublicHost = 1,
        [EnumMember]
        PublicAccount = 2,
        [EnumMember]
        PublicGateway = 3,
        [EnumMember]
        PublicPortal = 4,
        [EnumMember]
        PublicDomain = 5,
        [EnumMember]
        PublicDomainResource = 6,
        [EnumMember]
        PublicAuthentication = 7,
        [EnumMember]
        PrivateConfiguration = 8,
        [EnumMember]
        PrivateApi = 9,
        [EnumMember]
        PrivateBackend = 10,
        [EnumMember]
        PrivateQueue = 11,
        [EnumMember]
        PrivateDomainNotification = 12,
        [EnumMember]
        PrivateFullTextIndex = 13,
        [EnumMember]
        PrivateFullTextQuery = 14,
        [EnumMember]
        PrivateSync = 15,
        [EnumMember]
        PrivateStore = 16,
        [EnumMember]
        PrivateAccount = 17,
        [EnumMember]
        PrivateAuthentication = 18,
        [EnumMember]
        PrivateScheduling = 19,
        [EnumMember]
        QueueInspector = 20,
        [EnumMember]
        PrivateRenderRest = 21,  
        [EnumMember]
        PublicIntegration = 22,
        [EnumMember]
        Launch = 23,
        [EnumMember]
        PrivateWebDav = 24,
        /// <summary>
        /// Values 25 to 98 are unused, and every value has to stay within the byte range of 0 to
        /// 255.
        /// </summary>
        [EnumMember]
        Unknown = 99
    }
}
