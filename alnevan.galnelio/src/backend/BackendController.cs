/*
 * Wraps the remote Backend service as one C# method per remote operation. Each public method
 * builds a fresh BackendServiceCall through createCall, which uses the server URL given to the
 * constructor and a remote method name. It then adds scalar arguments with Query and lists or
 * objects with Data. Post<T> turns the reply into the method's return type, and Post() is used
 * where nothing is returned. The only shared state is the server URL, so calls do not depend on
 * one another and this class imposes no call order.
 */
using alnevan.galnelio.backend.account;
using alnevan.galnelio.backend.domain;
using alnevan.galnelio.backend.operation;
using alnevan.galnelio.backend.shard;
using alnevan.galnelio.backend.stat;
using alnevan.galnelio.backend.user;
using alnevan.galnelio.backend.useraction;
using alnevan.galnelio.configuration;
using alnevan.galnelio.contact;
using alnevan.galnelio.scheduling;
using alnevan.galnelio.service;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.backend
{
    public class BackendController
    {
        /// <summary>
        /// Assigned only in the constructor, so one controller always targets one server; to reach
        /// another server, make another instance.
        /// </summary>
        private string _serverUrl;
        public BackendController(string serverUrl)
        {
            _serverUrl = serverUrl;
        }

        /// <summary>
        /// Sends no parameters; the whole result shape comes from Post&lt;ApiLogData&gt; reading
        /// the reply.
        /// </summary>
        public ApiLogData GetApiLog()
        {
            return createCall("GetApiLog")
                .Post<ApiLogData>();
        }


        /// <summary>
        /// Both ids are long and sent as separately named parameters, so swapping the two arguments
        /// still compiles but sends the wrong ids.
        /// </summary>
        public string UnpublishDomain(long backendUserId, long id)
        {
            return createCall("UnpublishDomain")
                .Query("backendUserId", backendUserId)
                .Query("id", id)
                .Post<string>();
        }

        public GetDomains GetDomains()
        {
            return createCall("GetDomains")
                .Post<GetDomains>();
        }

        /// <summary>
        /// The reply is read as a list of Contact, one per entry the server returns.
        /// </summary>
        public List<Contact> GetDomainAdministrators(long domainId)
        {
            return createCall("GetDomainAdministrators")
                .Query("domainId", domainId)
                .Post<List<Contact>>();
        }

        public GetNotificationCandidates GetNotificationCandidates()
        {
            return createCall("GetNotificationCandidates")
                .Post<GetNotificationCandidates>();
        }

        public GetAppEventLog GetAppEventLog()
        {
            return createCall("GetAppEventLog")
                .Post<GetAppEventLog>();
        }

        public GetAPIOperationLog GetAPIOperationLog()
        {
            return createCall("GetAPIOperationLog")
                .Post<GetAPIOperationLog>();
        }

        public GetQueueLog GetQueueLog()
        {
            return createCall("GetQueueLog")
                .Post<GetQueueLog>();
        }

        public GetQueueHistoryLog GetQueueHistoryLog()
        {
            return createCall("GetQueueHistoryLog")
                .Post<GetQueueHistoryLog>();
        }

        public GetUsers GetUsers()
        {
            return createCall("GetUsers")
                .Post<GetUsers>();
        }

        /// <summary>
        /// Returns the same GetUsers type as GetUsers, so callers can handle both replies alike;
        /// only the remote method name and the domainId parameter differ.
        /// </summary>
        public GetUsers GetDomainUsers(long domainId)
        {
            return createCall("GetDomainUsers")
                .Query("domainId", domainId)
                .Post<GetUsers>();
        }

        public UserData GetUserBySessionToken(string sessionToken)
        {
            return createCall("GetUserBySessionToken")
                .Query("sessionToken", sessionToken)
                .Post<UserData>();
        }

        /// <summary>
        /// The password value is passed through exactly as given; this method does no hashing of
        /// its own. The reply is read as a string.
        /// </summary>
        public string AuthenticateUser(string username, string hashedPassword)
        {
            return createCall("AuthenticateUser")
                .Query("username", username)
                .Query("hashedPassword", hashedPassword)
                .Post<string>();
        }
        /// <summary>
        /// The token is sent as given, and the server's reply comes back as a plain string.
        /// </summary>
        public string Logout(string sessionToken)
        {
            return createCall("Logout")
                .Query("sessionToken", sessionToken)
                .Post<string>();
        }

        public DomainDetailData GetDomain(long id)
        {
            return createCall("GetDomain")
                .Query("id", id)
                .Post<DomainDetailData>();
        }

        /// <summary>
        /// Each flag is sent as its own named parameter, in order. For example,
        /// GetDashboardStats(true, false, false, true) sets includeApiRequests and includeOrders
        /// and clears includeApiDuration and includeLogins.
        /// </summary>
        public DashboardStats GetDashboardStats(bool includeApiRequests, bool includeApiDuration, bool includeLogins, bool includeOrders)
        {
            return createCall("GetDashboardStats")
                .Query("includeApiRequests", includeApiRequests)
                .Query("includeApiDuration", includeApiDuration)
                .Query("includeLogins", includeLogins)
                .Query("includeOrders", includeOrders)
                .Post<DashboardStats>();
        }

        public GetAccounts GetAccounts()
        {
            return createCall("GetAccounts")
                .Post<GetAccounts>();
        }

        public AccountDetailData GetAccount(long id)
        {
            return createCall("GetAccount")
                .Query("id", id)
                .Post<AccountDetailData>();
        }

        /// <summary>
        /// The password goes out as a query parameter unchanged; nothing here transforms it, unlike
        /// what the hashedPassword name in AuthenticateUser suggests for that call.
        /// </summary>
        public string SetPassword(long backendUserId, long accountId, string password)
        {
            return createCall("SetPassword")
                .Query("backendUserId", backendUserId)
                .Query("accountId", accountId)
                .Query("password", password)
                .Post<string>();
        }

        /// <summary>
        /// Unlike most update calls here, the reply is a typed ChangeUsernameResult rather than a
        /// string.
        /// </summary>
        public ChangeUsernameResult ChangeUsername(long backendUserId, long accountId, string username)
        {
            return createCall("ChangeUsername")
                .Query("backendUserId", backendUserId)
                .Query("accountId", accountId)
                .Query("username", username)
                .Post<ChangeUsernameResult>();
        }

        /// <summary>
        /// The user object goes in the request body through Data, while backendUserId stays a query
        /// parameter. The reply is read back as UserData.
        /// </summary>
        public UserData SaveUser(long backendUserId, UserData userData)
        {
            return createCall("SaveUser")
                .Query("backendUserId", backendUserId)
                .Data<UserData>(userData)
                .Post<UserData>();
        }

        /// <summary>
        /// Both DateTime values are handed to Query as they are; no date formatting is done in this
        /// class.
        /// </summary>
        public string UpdateLicenseBatch(long backendUserId, long domainId, long licenseBatchId, DateTime beginDate, DateTime endDate)
        {
            return createCall("UpdateLicenseBatch")
                .Query("backendUserId", backendUserId)
                .Query("domainId", domainId)
                .Query("licenseBatchId", licenseBatchId)
                .Query("beginDate", beginDate)
                .Query("endDate", endDate)
                .Post<string>();
        }

        public string UpdateAccountingIdentifier(long backendUserId, long domainId, string accountingIdentifier)
        {
            return createCall("UpdateAccountingIdentifier")
                .Query("backendUserId", backendUserId)
                .Query("domainId", domainId)
                .Query("accountingIdentifier", accountingIdentifier)
                .Post<string>();
        }

        public string UpdateCompanyIsActive(long backendUserId, long domainId, bool isActive)
        {
            return createCall("UpdateCompanyIsActive")
                .Query("backendUserId", backendUserId)
                .Query("domainId", domainId)
                .Query("isActive", isActive)
                .Post<string>();
        }

        public string UpdateAccountingLabel(long backendUserId, long domainId, string accountingLabel)
        {
            return createCall("UpdateAccountingLabel")
                .Query("backendUserId", backendUserId)
                .Query("domainId", domainId)
                .Query("accountingLabel", accountingLabel)
                .Post<string>();
        }

        public string UpdateCompanyRenewalDate(long backendUserId, long domainId, DateTime renewalDate)
        {
            return createCall("UpdateCompanyRenewalDate")
                .Query("backendUserId", backendUserId)
                .Query("domainId", domainId)
                .Query("renewalDate", renewalDate)
                .Post<string>();
        }

        /// <summary>
        /// The remote method name is UpdateRenewalNoticeBeginDate, which differs from this C#
        /// method's name, so search by the string when tracing the server side. The nullable date
        /// is passed to Query as is.
        /// </summary>
        public string UpdateCompanyRenewalNoticeBeginDate(long backendUserId, long domainId, DateTime? renewalNoticeBeginDate)
        {
            return createCall("UpdateRenewalNoticeBeginDate")
                    .Query("backendUserId", backendUserId)
                    .Query("domainId", domainId)
                    .Query("renewalNoticeBeginDate", renewalNoticeBeginDate)
                    .Post<string>();
        }

        public List<UserActionData> GetUserActions(long backendUserId)
        {
            return createCall("GetUserActions")
                .Query("backendUserId", backendUserId)
                .Post<List<UserActionData>>();
        }

        public LicenseBatchData GetLicenseBatch(long licenseBatchId)
        {
            return createCall("GetLicenseBatch")
                .Query("licenseBatchId", licenseBatchId)
                .Post<LicenseBatchData>();
        }

        /// <summary>
        /// Argument order is licenseBatchId then domainId, the opposite of UpdateLicenses and
        /// UpdateLicenseBatch; mind it when passing positional longs.
        /// </summary>
        public string AddLicense(long backendUserId, long licenseBatchId, long domainId)
        {
            return createCall("AddLicense")
                .Query("backendUserId", backendUserId)
                .Query("licenseBatchId", licenseBatchId)
                .Query("domainId", domainId)
                .Post<string>();
        }

        /// <summary>
        /// licensesToUpdate travels as one string query parameter, whereas RemoveLicenses sends its
        /// license numbers as a list in the body.
        /// </summary>
        public string UpdateLicenses(long backendUserId, long domainId, long licenseBatchId, string licensesToUpdate)
        {
            return createCall("UpdateLicenses")
                .Query("backendUserId", backendUserId)
                .Query("domainId", domainId)
                .Query("licenseBatchId", licenseBatchId)
                .Query("licensesToUpdate", licensesToUpdate)
                .Post<string>();
        }

        /// <summary>
        /// The license numbers go in the request body, so a list of any length is sent as a single
        /// payload alongside the three query ids.
        /// </summary>
        public string RemoveLicenses(long backendUserId, long licenseBatchId, long domainId, List<long> licenseNumbers)
        {
            return createCall("RemoveLicenses")
                .Query("backendUserId", backendUserId)
                .Query("licenseBatchId", licenseBatchId)
                .Query("domainId", domainId)
                .Data(licenseNumbers)
                .Post<string>();
        }

        public ProductListData GetProducts()
        {
            return createCall("GetProducts")
                .Post<ProductListData>();
        }

        public ReportListData GetReports()
        {
            return createCall("GetReports")
                .Post<ReportListData>();
        }

        /// <summary>
        /// The reply is read directly as a byte array, for example a report file's contents, and
        /// the path is forwarded unchanged.
        /// </summary>
        public byte[] GetReport(string path)
        {
            return createCall("GetReport")
                .Query("path", path)
                .Post<byte[]>();
        }

        /// <summary>
        /// Calls the remote method GetDomainProducts, not GetAllProducts. It identifies the domain
        /// by a string key rather than the long id that most other domain methods use.
        /// </summary>
        public ProductListData GetAllProducts(string domainKey)
        {
            return createCall("GetDomainProducts")
                .Query("domainKey", domainKey)
                .Post<ProductListData>();
        }

        public string InstallProduct(long backendUserId, long domainId, string productName)
        {
            return createCall("InstallProduct")
                .Query("backendUserId", backendUserId)
                .Query("domainId", domainId)
                .Query("productName", productName)
                .Post<string>();
        }

        /// <summary>
        /// The domain ids go in the body; an empty list is still posted, since nothing here checks
        /// the count.
        /// </summary>
        public string SendNotifications(long backendUserId, List<long> domainIds)
        {
            return createCall("SendNotifications")
                .Query("backendUserId", backendUserId)
                .Data(domainIds)
                .Post<string>();
        }

        /// <summary>
        /// All six values are query parameters, including the int quantity; no range check happens
        /// in this method.
        /// </summary>
        public string CreateLicenseBatch(long backendUserId, long domainId, string productName, DateTime beginDate, DateTime endDate, int quantity)
        {
            return createCall("CreateLicenseBatch")
                .Query("backendUserId", backendUserId)
                .Query("domainId", domainId)
                .Query("productName", productName)
                .Query("beginDate", beginDate)
                .Query("endDate", endDate)
                .Query("quantity", quantity)
                .Post<string>();
        }

        /// <summary>
        /// The remote method name is GetStat, singular, even though this method is GetStats.
        /// </summary>
        public List<UsageStats> GetStats(DateTime beginDate, DateTime endDate)
        {
            return createCall("GetStat")
                .Query("beginDate", beginDate)
                .Query("endDate", endDate)
                .Post<List<UsageStats>>();
        }

        public string ActivateProduct(long backendUserId, string productName)
        {
            return createCall("ActivateProduct")
                .Query("backendUserId", backendUserId)
                .Query("productName", productName)
                .Post<string>();
        }

        public string DeactivateProduct(long backendUserId, string productName)
        {
            return createCall("DeactivateProduct")
                .Query("backendUserId", backendUserId)
                .Query("productName", productName)
                .Post<string>();
        }

        /// <summary>
        /// The file bytes are sent as Base64 text in the body. Every 3 bytes become 4 characters,
        /// so 10 bytes become 16 characters with padding.
        /// </summary>
        public string PushApp(long backendUserId, string fileName, byte[] fileData, bool updateInstalls)
        {
            // Convert.ToBase64String throws ArgumentNullException when fileData is null, so no
            // request is made in that case.
            var base64data = Convert.ToBase64String(fileData);
            return createCall("PushApp")
                .Query("backendUserId", backendUserId)
                .Query("fileName", fileName)
                .Query("updateInstalls", updateInstalls)
                .Data<string>(base64data)
                .Post<string>();
        }

        public string UpdateInstalls(long backendUserId, string productName)
        {
            return createCall("UpdateInstalls")
                .Query("backendUserId", backendUserId)
                .Query("productName", productName)
                .Post<string>();
        }

        public List<ClusterInfo> GetClusters()
        {
            return createCall("GetClusters")
                .Post<List<ClusterInfo>>();
        }

        /// <summary>
        /// Same shape as SetNodeStandby below; only the remote method name differs.
        /// </summary>
        public string SetNodeActive(long backendUserId, long nodeId)
        {
            return createCall("SetNodeActive")
                .Query("backendUserId", backendUserId)
                .Query("nodeId", nodeId)
                .Post<string>();
        }
        /// <summary>
        /// Addresses the domain by its string key, not by a numeric id.
        /// </summary>
        public string SetHostServiceLogging(long backendUserId, string domainKey, bool enabled)
        {
            return createCall("SetHostServiceLogging")
                .Query("backendUserId", backendUserId)
                .Query("domainKey", domainKey)
                .Query("enabled", enabled)
                .Post<string>();
        }

        public string SetNodeStandby(long backendUserId, long nodeId)
        {
            return createCall("SetNodeStandby")
                .Query("backendUserId", backendUserId)
                .Query("nodeId", nodeId)
                .Post<string>();
        }

        public NodeInfo GetNode(long nodeId)
        {
            return createCall("GetNode")
                .Query("nodeId", nodeId)
                .Post<NodeInfo>();
        }

        public List<NodeStat> GetNodeStats(long nodeId)
        {
            return createCall("GetNodeStats")
                .Query("nodeId", nodeId)
                .Post<List<NodeStat>>();
        }

        public List<NodeStatSummary> GetNodeStatSummaries()
        {
            return createCall("GetNodeStatSummaries")
                .Post<List<NodeStatSummary>>();
        }

        public List<ShardInfo> GetShards()
        {
            return createCall("GetShards")
                .Post<List<ShardInfo>>();
        }

        /// <summary>
        /// The options object goes in the body, and the created shard comes back as ShardInfo.
        /// </summary>
        public ShardInfo CreateShard(long backendUserId, CreateShardOptions options)
        {
            return createCall("CreateShard")
                .Query("backendUserId", backendUserId)
                .Data<CreateShardOptions>(options)
                .Post<ShardInfo>();
        }

        public List<CurrentShard> GetSchedulingShardSummaries()
        {
            return createCall("GetSchedulingShardSummaries")
                .Post<List<CurrentShard>>();
        }

        /// <summary>
        /// One of the few calls without backendUserId. It uses Post() because it expects no result,
        /// and the list of stats goes in the body.
        /// </summary>
        public void RecordStats(string machineName, string nodeType, List<NodeStat> nodeStats)
        {
            createCall("RecordStats")
                .Query("machineName", machineName)
                .Query("nodeType", nodeType)
                .Data<List<NodeStat>>(nodeStats)
                .Post();
        }

        /// <summary>
        /// Fire-and-return: Post() gives no result, so the caller gets no server reply to inspect.
        /// </summary>
        public void RunQueueHistoryItem(long backendUserId, long queueId)
        {
            createCall("RunQueueHistoryItem")
                .Query("backendUserId", backendUserId)
                .Query("queueId", queueId)
                .Post();
        }
        /// <summary>
        /// Pairs with SetRuntimeBehavior: the behavior is exchanged as a plain string in both
        /// directions.
        /// </summary>
        public string GetRuntimeBehavior()
        {
            return createCall("GetRuntimeBehavior")
                .Post<string>();
        }
        public void SetRuntimeBehavior(long backendUserId, string runtimeBehavior)
        {
            createCall("SetRuntimeBehavior")
                .Query("backendUserId", backendUserId)
                .Query("runtimeBehavior", runtimeBehavior)
                .Post();
        }

        /// <summary>
        /// Builds a new call object per request, so parameters added by one public method never
        /// carry over into another. Every call targets BackendServiceType.Backend.
        /// </summary>
        private BackendServiceCall createCall(string method)
        {
            return new BackendServiceCall(
                _serverUrl,
                BackendServiceType.Backend,
                method);
        }
    }
}
