/*
 * WCF contract for cluster node management: activating and deactivating nodes, switching them
 * between standby and active, recording and reading statistics, and resolving a cluster id. Most
 * calls name a node by its long id, but DeactivateNode instead takes a machine name plus a
 * NodeType.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// ServiceContract and OperationContract expose each method remotely, so every parameter and
    /// result type has to be serializable by WCF.
    /// </summary>
    [ServiceContract()]
    public interface IConfigurationService
    {
        [OperationContract()]
        ClusterConfiguration ActivateNode(NodeSetup nodeSetup, int controlServicePort, int syncNotificationPort);

        [OperationContract()]
        void DeactivateNode(string machineName, NodeType nodeType, bool isDebug);

        [OperationContract()]
        List<ClusterInfo> GetClusters();

        [OperationContract()]
        long ResolveClusterIdForDomain(string domainKey);

        [OperationContract()]
        void SetNodeStandby(long nodeId);

        [OperationContract()]
        void SetNodeActive(long nodeId);

        [OperationContract()]
        void RecordStats(long nodeId, List<NodeStat> nodeStats);

        [OperationContract()]
        NodeInfo GetNode(long nodeId);

        [OperationContract()]
        List<NodeStat> GetNodeStats(long nodeId);

        [OperationContract()]
        List<NodeStatSummary> GetNodeStatSummaries();
    }
}
