using System;
using System.ServiceModel;

namespace alnevan.galnelio.account
{
    /// <summary>
    /// WCF contract of the action service: reads, saves and processes the data behind an action
    /// link.
    /// </summary>
    [ServiceContract]
    public interface IActionService
    {
        [OperationContract]
        string GetPublicDataRequest(Guid actionContextGuid);

        [OperationContract]
        void ProcessAction(string sessionToken, Guid actionContextGuid);

        [OperationContract]
        string SavePublicDataRequest(Guid actionContextGuid, string entityXml);
    }
}
