using System.Net;

namespace WelveRel.SelraZo.Communication.Common {
    /// <summary>
    /// Constants used by static configuration file, which is used by every deployed node.
    /// 
    /// See DTD for schema definition (SeldeZoConfiguration-merged.dtd).
    /// </summary>
    public abstract class StaticInfoProvider {

        /// <summary>
        /// Used when the configuration file gives no remoteServicePort attribute on the Cluster
        /// element.
        /// </summary>
        public const int DefaultRemoteServicePort = 22333;

        /// <summary>
        /// Zero value marking the end of a string in a datagram; typed as ushort, so it spans two
        /// bytes.
        /// </summary>
        public const ushort StringTerminator = 0;

        public const string XmlRootElementName = "SeldeZoConfiguration";
        public const string XmlProjectName = "Project";
        public const string XmlClusterName = "Cluster";
        public const string XmlClusterMasterAddressName = "defaultMasterAddress";
        public const string XmlClusterMediaDirectoryName = "sharedDirectory";
        public const string XmlClusterApplicationPathName = "applicationPath";
        public const string XmlClusterRemoteServicePortName = "remoteServicePort";
        public const string XmlClusterSendPerformanceName = "sendPerformance";
        public const string XmlNodeName = "Node";
        public const string XmlNodeRoleName = "role";
        public const string XmlNodeEnabledName = "enabled";
        public const string XmlNodeMediaDirectoryName = "localDirectory";
        public const string XmlNodeNetworkInterfaceName = "networkInterface";
        public const string XmlNodeComputerName = "computerName";

        /// <summary>
        /// XPath based definition of xml elements used by different plugins.
        /// </summary>
        public const string XPathToCluster = @"/SeldeZoConfiguration/Project/Cluster";

        /// <summary>
        /// TCP Port where every deployed node are connected.
        /// </summary>
        public const string XPathToRemoteServicePort = @"/SeldeZoConfiguration/Project/Cluster/@remoteServicePort";

        /// <summary>
        /// Selects the sendPerformance attribute, whose name is held in
        /// XmlClusterSendPerformanceName.
        /// </summary>
        public const string XPathToShowPerformanceName = @"/SeldeZoConfiguration/Project/Cluster/@sendPerformance";
        
        /// <summary>
        /// Global directory where the media - patterns are located.
        /// </summary>
        public const string XPathToGlobalMediaDirectory = @"/SeldeZoConfiguration/Project/Cluster/@sharedDirectory";
        /// <summary>
        /// An empty string stands for "no shared directory configured" when the attribute is
        /// missing.
        /// </summary>
        public const string DefaultGlobalMediaDirectory = "";

        /// <summary>
        /// Port and IPAddress of the master node.
        /// </summary>
        public const string XPathToMasterApplicationEndPoint = @"/SeldeZoConfiguration/Project/Cluster/@defaultMasterAddress";

        /// <summary>
        /// Path to executable of every nodes (GarrelorNodes, MasterNodes...)
        /// </summary>
        public const string XPathToGlobalApplicationPath = @"/SeldeZoConfiguration/Project/Cluster/@applicationPath";

        /// <summary>
        /// Network interface where the gui node is connected to.
        /// </summary>
        public const string XPathToGuiNetworkInterface = @"/SeldeZoConfiguration/Project/Cluster/Node[@enabled='true' and @role='GUI']/@networkInterface";

        /// <summary>
        /// By using the path to a node, all other xml information can been accessed.
        /// Some of these information are used by different plugins (media and settings).
        /// 
        /// The enabled flag is used to distinguish between disabled and enabled nodes. Sometimes
        /// only the active nodes are implied and sometimes all nodes are required.
        /// </summary>
        public const string XPathToNode = @"/SeldeZoConfiguration/Project/Cluster/Node";
        /// <summary>
        /// Uses != rather than = so that a node with no enabled or role attribute still matches,
        /// unlike the GUI path above that requires enabled='true'.
        /// </summary>
        public const string XPathToClientNode = @"/SeldeZoConfiguration/Project/Cluster/Node[@enabled!='false' and @role!='MASTER' and @role!='GUI']";
        /// <summary>
        /// A STANDALONE node also counts as master, so a single-computer setup resolves through the
        /// same path.
        /// </summary>
        public const string XPathToMasterNode = @"/SeldeZoConfiguration/Project/Cluster/Node[@enabled!='false' and (@role='MASTER' or @role='STANDALONE')]";
        /// <summary>
        /// Relative path, evaluated against a node element selected by XPathToNode or one of the
        /// node paths above.
        /// </summary>
        public const string XPathToNodeAudioIDs = @"Devices/AudioRenderer/@id";
        public const string XPathToNodeNetworkInterface = @"@networkInterface";
        public const string XPathToNodeMediaDirectory = @"@localDirectory";
        public const string XPathToNodeComputerName = @"@computerName";
        /// <summary>
        /// Empty string is the fallback when a node has no localDirectory attribute.
        /// </summary>
        public const string DefaultNodeMediaDirectory = "";
        
        /// <summary>
        /// Used for GarrelorNode only
        /// </summary>
        public const string XPathToGarrelorNode = @"/SeldeZoConfiguration/Project/Garrelor";
        /// <summary>
        /// Absolute path, unlike the Garrelor element it points into, so it can be evaluated straight
        /// from the document root.
        /// </summary>
        public const string XPathToGarrelorNodeEnabled = @"/SeldeZoConfiguration/Project/Garrelor/@enabled";

    }
}
