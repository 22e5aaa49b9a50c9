using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// Settings is started empty by the constructor, but data contract deserialization does not run
    /// constructors, so a received instance may hold null Settings.
    /// </summary>
    [DataContract]
    public class NodeInfo
    {
        /// <summary>
        /// The node identifier. 
        /// </summary>
        [DataMember]
        public long Id { get; set; }
        /// <summary>
        /// The cluster identifier.
        /// </summary>
        [DataMember]
        public long ClusterId { get; set; }
        /// <summary>
        /// The name of the machine that holds the node.
        /// </summary>
        [DataMember]
        public string MachineName { get; set; }
        /// <summary>
        /// Set to true to configure a node as being part of a debugging 
        /// scenario where multiple nodes are running on the same machine.
        /// </summary>
        [DataMember]
        public bool IsDebug { get; set; }
        /// <summary>
        /// Specifies the property of the node.
        /// </summary>
        [DataMember]
        public NodeType NodeType { get; set; }
        /// <summary>
        /// The port number for control service communication using net.tcp.
        /// </summary>
        [DataMember]
        public int ControlServicePort { get; set; }
        /// <summary>
        /// Port number for synchronous notification channel.
        /// </summary>
        [DataMember]
        public int SyncNotificationPort { get; set; }
        /// <summary>
        /// Indicates whether the node is active and participating in syncrhonization and update.
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }
        /// <summary>
        /// Indicates whether the node is a standby spare.
        /// </summary>
        [DataMember]
        public bool IsStandby { get; set; }
        /// <summary>
        /// Type of synchronization used, typically merge apply by read or apply by write. 
        /// </summary>
        [DataMember]
        public SyncType SyncType { get; set; }
        /// <summary>
        /// The most recent time of node activation.
        /// </summary>
        [DataMember]
        public DateTime? LastActivation { get; set; }
        /// <summary>
        /// A list of string based key value pairs per node type.
        /// </summary>
        [DataMember]
        public List<NodeSetting> Settings { get; set; }

        /// <summary>
        /// Base constructor.
        /// </summary>
        public NodeInfo() { Settings = new List<NodeSetting>(); }
    }

    /// <summary>
    /// Also marked Serializable, unlike NodeInfo, so settings can go through both binary and data
    /// contract serialization.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NodeSetting
    {
        /// <summary>
        /// String based key.
        /// </summary>
        [DataMember]
        public string Key { get; set; }
        /// <summary>
        /// String based value for a matching key.
        /// </summary>
        [DataMember]
        public string Value { get; set; }
    }

    [Serializable]
    [DataContract]
    public class NodeSetup
    {
        [DataMember]
        public string MachineName { get; set; }

        [DataMember]
        public NodeType NodeType { get; set; }

        [DataMember]
        public bool IsDebug { get; set; }

        [DataMember]
        public SyncType SyncType { get; set; }

        [DataMember]
        public List<NodeSetting> Settings { get; set; }

        /// <summary>
        /// Not a DataMember, so this delay is dropped when a setup is sent or stored through data
        /// contract serialization and comes back as zero.
        /// </summary>
        public int ActivationDelayInMilliseconds { get; set; }

        public NodeSetup()
        {
            Settings = new List<NodeSetting>();
        }

        /// <summary>
        /// IsDebug is always false here; use the other overload to set it.
        /// </summary>
        public NodeSetup(NodeType nodeType, SyncType syncType, string machineName, int activationDelayInMilliseconds = 0) : this()
        {
            NodeType = nodeType;
            SyncType = syncType;
            MachineName = machineName;
            IsDebug = false;
            ActivationDelayInMilliseconds = activationDelayInMilliseconds;
        }

        public NodeSetup(NodeType nodeType, SyncType syncType, string machineName, bool isDebug, int activationDelayInMilliseconds = 0) : this()
        {
            NodeType = nodeType;
            SyncType = syncType;
            MachineName = machineName;
            IsDebug = isDebug;
            ActivationDelayInMilliseconds = activationDelayInMilliseconds;
        }

        public void AddSetting(string key, string value)
        {
            // Keys are not checked for duplicates; adding the same key twice leaves two entries.
            Settings.Add(new NodeSetting() { Key = key, Value = value });
        }
    }

    [DataContract]
    public class NodeStat
    {
        [DataMember]
        public DateTime Time { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public long Value { get; set; }
    }

    [DataContract]
    public class NodeStatSummary
    {
        [DataMember]
        public string NodeType { get; set; }
        [DataMember]
        public string MachineName { get; set; }
        [DataMember]
        public List<NodeStat> NodeStats { get; set; }

        public NodeStatSummary()
        {
            NodeStats = new List<NodeStat>();
        }

    }

}
