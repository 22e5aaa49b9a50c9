/*
 * Kinds of queued work, passed as the first argument of IQueueService.Queue. In a data contract
 * enum, only members marked EnumMember serialize, and they go by name, so renaming a member
 * changes the data sent. Every member here is marked and numbered explicitly from 0 to 40 with no
 * gaps, so the order of the lines does not affect the values.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.queue
{
    [DataContract]
    public enum QueueType
    {
        /// <summary>
        /// CheckForInboundEmail is 0, so default(QueueType) is this member.
        /// </summary>
        [EnumMember]
        CheckForInboundEmail = 0,
        
        [EnumMember]
        DataStore = 1,
        
        [EnumMember]
        EntityTransformRequest = 2,
        
        [EnumMember]
        FullTextIndexEntity = 3,
        
        [EnumMember]
        FullTextIndexFile = 4,
        
        [EnumMember]
        InstallAppsInDomain = 5,
        
        [EnumMember]
        Message = 6,
        
        [EnumMember]
        ProcessNewPartition = 7,
        
        [EnumMember]
        ReinstallDomainApps = 8,
        
        [EnumMember]
        ReplicateEntity = 9,
        
        [EnumMember]
        RenderFile = 10,
        
        [EnumMember]
        RenderReport = 11,
        
        [EnumMember]
        RenderXod = 12,
        
        [EnumMember]
        RenderXps = 13,
        
        [EnumMember]
        WorkflowRequest = 14,
        
        [EnumMember]
        RenderPortableView = 15,
        
        [EnumMember]
        SetupCommunityDomain = 16,
        
        [EnumMember]
        ProcessPendingInvoices = 17,
        
        [EnumMember]
        ScanFile = 18,
        
        [EnumMember]
        ProcessScheduledItem = 19,
        
        [EnumMember]
        ImportEntities = 20,
        
        [EnumMember]
        EntityFlowEntities = 21,
        
        [EnumMember]
        ResolvePortableViewRenderTargets = 22,
        
        [EnumMember]
        CopyPartitionRequest = 23,
        
        [EnumMember]
        DocuSignRequest = 24,
        
        [EnumMember]
        RenderCompositeDocument = 25,
        
        [EnumMember]
        OutboundEmail = 26,
        
        [EnumMember]
        RenderPdfMarkup = 27,
        
        [EnumMember]
        ActivationRegister = 28,
        
        [EnumMember]
        ActivationAcceptAccountProfile = 29,
        
        [EnumMember]
        CopyShare = 30,
        
        [EnumMember]
        Custom = 31,
        
        [EnumMember]
        ResolveSaveArtifacts = 32,
        
        [EnumMember]
        UpdateCommunityDomainAdministrator = 33,
        
        [EnumMember]
        MoveEntity = 34,
        
        [EnumMember]
        SyncPlanGridFolder = 35,
        
        [EnumMember]
        SyncFieldWireFolder = 36,
        
        [EnumMember]
        RenderTemplate = 37,
        
        /// <summary>
        /// HubTaskMessage and HubMessage are separate kinds from Message, which is 6.
        /// </summary>
        [EnumMember]
        HubTaskMessage = 38,
        
        [EnumMember]
        HubMessage = 39,
        
        /// <summary>
        /// SyncBoxFolder is 40, the highest value; a number cast to QueueType that matches no
        /// member, such as 41, has no EnumMember and fails DataContractSerializer serialization.
        /// </summary>
        [EnumMember]
        SyncBoxFolder = 40
    }
}
