/*
 * Carries an app group's scope, label, name, apps and parent app as a data contract.
 */
using alnevan.galnelio.app.launch;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.app
{
    [DataContract]
    public class AppGroupInfo
    {
        [DataMember]
        public AppScope AppScope { get; set; }
        [DataMember]
        public string Label { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public List<AppInfo> AppInfos { get; set; }
        /// <summary>
        /// Without DataMember, this flag, IsShareable and LaunchTargetIcon are left out when the
        /// type goes through a data contract serializer.
        /// </summary>
        public bool IsAppBarVisible { get; set; }
        [DataMember]
        public bool IsConfigurable { get; set; }
        public bool IsShareable { get; set; }
        public LaunchTargetIcon  LaunchTargetIcon { get; set; }
        [DataMember]
        public AppInfo ParentAppInfo { get; set; }

        /// <summary>
        /// Starts with an empty list so AppInfos can be added to at once.
        /// </summary>
        public AppGroupInfo()
        {
            this.AppInfos = new List<AppInfo>();
        }
    }
}
