using System;
using System.Xml;
using CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster;
using log4net;
using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Cluster
{
	/// <summary>
	/// Provides access to the common configuration for clustering of applications. The info for the nodes is retrieved from the given xml
	/// configuration file.
	/// </summary>
	public class ClusterConfig 
	{
		#region Fields
		
		/// <summary>
		/// Logging framework
		/// </summary>
		private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private MasterConfig masterNodeInfo;
		private string masterAddress;
		private string univiewServer;
		private ClientConfig[] clientNodeInfos;
		private GarrelorConfig garrelorConfig;
		private bool showPerformance; 
		private string globalMediaDirectory;
		private string globalTempDirectory = string.Empty;
		private string globalConfigFile;
		private System.Net.IPAddress guiNetworkInterface=null;
		#endregion
		
		#region Constructors
		/// <summary>
		/// Creates a new instance.
		/// <param name="path">The path to the configuration file in XML format.</param>
		/// </summary>
		public ClusterConfig(string path)
		{
			// The file must exist and parse before any setting is read; every later step works on
			// this one loaded document.
			Helper.HandleArgumentNullAsException(path);
			Helper.HandleMissingFileAsException(path);
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(path);
			// Device commands and the window title are written to static lists and fields before
			// any check below can throw, so a failed load still leaves them filled.
			WriteDeviceCommandsToArray(xmlDocument);
			ParseUniviewWindowTitle(xmlDocument);
			// The port, application path and media directory are read first because every node,
			// master and client, falls back to them.
			int defaultRemoteServicePort = GetDefaultRemoteServicePort(xmlDocument);
			string defaultApplicationPath = GetDefaultApplicationPath(xmlDocument);
			//retrieve the network interface for communication
			guiNetworkInterface = GetGuiNetworkInterface(xmlDocument);
			//global info section
			globalMediaDirectory = GetGlobalMediaDirectory(xmlDocument);
			// Derived from the media directory, so this must run after it is read; a missing
			// sharedDirectory has already thrown by here.
			globalTempDirectory = GetGlobalTempDirectory(globalMediaDirectory);
			//node info section
			masterNodeInfo = GetMasterNodeInfo(xmlDocument, defaultRemoteServicePort, globalMediaDirectory,defaultApplicationPath);
			// Only nodes that are not disabled and whose role is neither MASTER nor GUI become
			// clients; an empty array is valid.
			clientNodeInfos = GetClientNodeInfos(xmlDocument, defaultRemoteServicePort, globalMediaDirectory, defaultApplicationPath);	
			//config file
			globalConfigFile = path;
			//garrelor server
			garrelorConfig = GetGarrelorNodeInfo(xmlDocument);
			showPerformance = GetShowPerformance(xmlDocument);
			// Both values are read from the first Cluster element in document order, not through
			// the XPath root used elsewhere.
			masterAddress = GetMasterAddress(xmlDocument);
			univiewServer = GetUniviewServer(xmlDocument);
			
			
		}
		/// <summary>
		/// Creates a new instance which is intended for the UI.
		/// </summary>
		/// <param name="masterInfo">The configuration for the master node.</param>
		/// <param name="clientInfos">The configuration for the client nodes.</param>
		/// <param name="globalMediaDirectory">Root directory of the shared media files.</param>
		/// <param name="globalConfigFile">The path to the global configuration file.</param>
		/// <param name="guiNetworkInterface">The local network interface address for communication.</param>
		internal ClusterConfig(MasterConfig masterInfo, ClientConfig[] clientInfos, 
			string globalMediaDirectory, string globalConfigFile,System.Net.IPAddress guiNetworkInterface)
		{
			// This constructor reads no XML, so the audio, performance, master address and Uniview
			// server fields keep their defaults, and the temp directory stays empty.
			Helper.HandleArgumentNullAsException(masterInfo);
			Helper.HandleArgumentNullAsException(clientInfos);
			Helper.HandleArgumentNullAsException(globalMediaDirectory);
			Helper.HandleArgumentNullAsException(globalConfigFile);
			masterNodeInfo = masterInfo;
			clientNodeInfos = clientInfos;
			this.globalMediaDirectory = globalMediaDirectory;
			this.globalConfigFile = globalConfigFile;
			this.guiNetworkInterface = guiNetworkInterface;
		}
		#endregion


		#region Properties
		/// <summary>
		/// Returns the info for the master node, which is the server for all client nodes.
		/// </summary>
		public MasterConfig Master
		{
			get { return masterNodeInfo; }
		}
		
		/// <summary>
		/// Returns the info for all enabled client nodes.
		/// </summary>
		public ClientConfig[] Clients
		{
			get { return clientNodeInfos; }
		}

		/// <summary>
		/// Returns the root directory where all shared media files (textures, objects, background files, sounds, etc.) are located. 
		/// For this path an UNC name (e.g. \\servername\...) should be used.
		/// </summary>
		public string GlobalMediaDirectory
		{
			get { return globalMediaDirectory; }
		}
		
		/// <summary>
		/// Returns the temporary directory, which is the 'Tmp' folder below the global media directory.
		/// </summary>
		public string GlobalTempDirectory
		{
			get { return globalTempDirectory; }
		}


		/// <summary>
		/// The path to the global configuration for the cluster nodes.
		/// </summary>
		public string GlobalConfigFile
		{
			get { return globalConfigFile; }
		}

		/// <summary>
		/// The local network interface address of the GUI for communication.
		/// </summary>
		internal System.Net.IPAddress GuiNetworkInterface
		{
			get { return guiNetworkInterface; }
		}

		/// <summary>
		/// The IP address part of the default master address.
		/// </summary>
		public string MasterAddress
		{
			get { return masterAddress; }
		}

		/// <summary>
		/// The network interface of the node which is marked as Uniview server.
		/// </summary>
		public string UniviewServer
		{
			get { return univiewServer; }
		}

		/// <summary>
		/// The configuration for GARRELOR.
		/// </summary>
		public GarrelorConfig GarrelorConfiguration
		{
			get { return garrelorConfig; }
		}

		/// <summary>
		/// Whether performance info is sent.
		/// </summary>
		public bool ShowPerformance
		{
			get { return showPerformance; }
		}


		#endregion


		#region Members


		
		/// <summary>
		/// Trailing slashes of either kind are trimmed first, so "\\srv\media\" and "\\srv\media"
		/// both give "\\srv\media\Tmp".
		/// </summary>
		private string GetGlobalTempDirectory(string globalMediaDirectory)
		{
			Helper.HandleArgumentNullAsException(globalMediaDirectory);

			// combine to path and append 'Tmp' folder to it
			string tempDir = globalMediaDirectory.TrimEnd(new char[] { '\\', '/' }) + '\\' + "Tmp";

			return tempDir;
		}

		/// <summary>
		/// A missing Garrelor element yields a disabled configuration rather than an error.
		/// </summary>
		private GarrelorConfig GetGarrelorNodeInfo(XmlDocument xmlDocument)
		{
			//Garrelor
			XmlNode xpathSelectedNode = xmlDocument.SelectSingleNode(@"/SeldeZoConfiguration/Project/Garrelor");

			// if garrelor tag not present
			if (xpathSelectedNode == null)
			{
				return new GarrelorConfig();
			}

			bool garrelorEnable = GetGarrelorNodeEnable(xmlDocument);
			return new GarrelorConfig(garrelorEnable);
		}

		private bool GetGarrelorNodeEnable(XmlDocument xmlDocument)
		{
			//Garrelor
			XmlNode xpathSelectedNode = xmlDocument.SelectSingleNode(@"/SeldeZoConfiguration/Project/Garrelor/@enabled");

			// if 'enabled' attribute not present
			if (xpathSelectedNode == null)
			{
				return false;
			}

			// Convert.ToBoolean accepts only "true" or "false" in any case; any other text throws
			// out of the constructor.
			return Convert.ToBoolean(xpathSelectedNode.Value);
		}

		/// <summary>
		/// Retrieve the information for the client nodes.
		/// </summary>
		/// <param name="xmlDocument">The document, which contains all info.</param>
		/// <param name="defaultRemoteServicePort">The port which is used to remotely control the application over tcp.</param>
		/// <param name="defaultLocalMediaDirectory">The root directory of all shared media files (textures, objects, background files, sounds, etc.).</param>
		/// <param name="defaultApplicationPath">The path of the executable application file.</param>
		/// <returns>A list of all enabled client nodes.</returns>
		private ClientConfig[] GetClientNodeInfos(XmlDocument xmlDocument, int defaultRemoteServicePort, string defaultLocalMediaDirectory, string defaultApplicationPath)
		{
			// The XPath != comparisons are false when the attribute is absent, so a node with no
			// enabled or role attribute is not selected.
			XmlNodeList xmlNodeList = xmlDocument.SelectNodes(@"/SeldeZoConfiguration/Project/Cluster/Node[@enabled!='false' and @role!='MASTER' and @role!='GUI']");
			ClientConfig[] nodeInfos = new ClientConfig[xmlNodeList.Count];
			int index=0;
			foreach (XmlNode xmlNode in xmlNodeList)
			{
				nodeInfos[index] = new ClientConfig(xmlNode, defaultRemoteServicePort, defaultLocalMediaDirectory, defaultApplicationPath);
				index++;
			}
			return nodeInfos;
		}

		/// <summary>
		/// Retrieves the master node info. The master node is the server for all clients.
		/// </summary>
		/// <param name="xmlDocument">The document, which contains all info.</param>
		/// <param name="defaultRemoteServicePort">The port which is used to remotely control the application over tcp.</param>
		/// <param name="defaultLocalMediaDirectory">The root directory of all shared media files (textures, objects, background files, sounds, etc.).</param>
		/// <param name="defaultApplicationPath">The path of the executable application file.</param>
		/// <returns>The info instance which provides access to the master/server node info.</returns>
		private MasterConfig GetMasterNodeInfo(XmlDocument xmlDocument, int defaultRemoteServicePort, string defaultLocalMediaDirectory, string defaultApplicationPath)
		{
			// Only the first matching node is used; a STANDALONE node also counts as master, and a
			// second match is ignored.
			XmlNode xmlNode = xmlDocument.SelectSingleNode(@"/SeldeZoConfiguration/Project/Cluster/Node[@enabled!='false' and (@role='MASTER' or @role='STANDALONE')]");
			
			if (xmlNode == null)
			{
				String errorMsg2 = string.Format("Missing master node '{0}'.", @"/SeldeZoConfiguration/Project/Cluster/Node[@enabled!='false' and (@role='MASTER' or @role='STANDALONE')]");
				log.Error(errorMsg2);
				throw new XmlException(errorMsg2);
			}
			
			
			// The player endpoint is checked against the master's networkInterface inside
			// MasterConfig and throws if the IP addresses differ.
			System.Net.IPEndPoint applicationEndPoint = GetMasterApplicationEndPoint(xmlDocument);
			return new MasterConfig(xmlNode, defaultRemoteServicePort, defaultLocalMediaDirectory, defaultApplicationPath, applicationEndPoint);
		}

		private string GetDefaultApplicationPath(XmlDocument xmlDocument)
		{
			// ["Cluster"]
			XmlNode xmlNode = xmlDocument.SelectSingleNode(@"/SeldeZoConfiguration/Project/Cluster/@applicationPath");

			if (xmlNode==null)
			{
				string errorMsg2 = string.Format("Missing global application path definition '{0}'.", "/SeldeZoConfiguration/Project/Cluster/@applicationPath");
				log.Error(errorMsg2);
				throw new XmlException(errorMsg2);
			}
			return xmlNode.Value;
		}

		/// <summary>
		/// Retrieves the default remote port.
		/// </summary>
		/// <param name="xmlDocument">The document, which contains all info.</param>
		/// <returns>The default port which is used to remotely control the application over tcp.</returns>
		private int GetDefaultRemoteServicePort(XmlDocument xmlDocument)
		{
			// ["Cluster"]
			XmlNode xmlNode = xmlDocument.SelectSingleNode(@"/SeldeZoConfiguration/Project/Cluster/@remoteServicePort");
			if (xmlNode==null)
			{
				// 22333 is used only when the attribute is absent; a present but invalid value
				// throws.
				log.Debug(string.Format("No remote service port was specified. Default value {0} is used.", StaticInfoProvider.DefaultRemoteServicePort));
				return StaticInfoProvider.DefaultRemoteServicePort;
			}
			return ParsePort(xmlNode.Value);
		}
		
		private string GetGlobalMediaDirectory(XmlDocument xmlDocument)
		{
			XmlNode xmlNode = xmlDocument.SelectSingleNode(@"/SeldeZoConfiguration/Project/Cluster/@sharedDirectory");
			if (xmlNode==null)
			{
				String errorMsg = string.Format("Missing global media directory info '{0}'.", @"/SeldeZoConfiguration/Project/Cluster/@sharedDirectory");
				log.Error(errorMsg);
				throw new XmlException(errorMsg);
			}			
			return xmlNode.Value;
		}
		
		private string GetMasterAddress(XmlDocument xmlDocument)
		{
			XmlNodeList masterAddressTag = xmlDocument.GetElementsByTagName("Cluster");
			XmlNode master = masterAddressTag[0];
			XmlAttributeCollection masterAddressAtt = master.Attributes;
			String masterAddress=null;
			try
			{
				// A missing attribute makes the indexer return null, and the resulting
				// NullReferenceException leaves the result null.
				String address = masterAddressAtt["defaultMasterAddress"].InnerText;
				int firstColon = address.IndexOf(":");
				int lastColon = address.LastIndexOf(":");
				masterAddress = address.Substring((firstColon + 1), ((lastColon)- (firstColon+1)));

			}
			catch(NullReferenceException)
			{
				
			}
			return masterAddress;
		}
		
		/// <summary>
		/// Returns the networkInterface of the first Node, anywhere in the document, whose
		/// univiewServer is exactly "true"; nodes lacking either attribute are skipped by the empty
		/// catch.
		/// </summary>
		private string GetUniviewServer(XmlDocument xmlDocument)
		{
			String uniViewServer=null;
			XmlNodeList univiewNodes = xmlDocument.GetElementsByTagName("Node");
			for (int i=0; i<univiewNodes.Count;i++)
			{
				XmlAttributeCollection uniview = univiewNodes[i].Attributes;
				
				try
				{
					uniViewServer=uniview["univiewServer"].InnerText;
					if (uniViewServer=="true")
					{
						return uniview["networkInterface"].InnerText;
					}
				}
				catch
				{
					
				}
				
			}
			return null;
		}
		
		private bool GetShowPerformance(XmlDocument xmlDocument)
		{
			// ["Cluster"]
			XmlNode xmlNode = xmlDocument.SelectSingleNode(@"/SeldeZoConfiguration/Project/Cluster/@sendPerformance");
			if (xmlNode==null)
			{
				return false;
			}
			// Unlike Garrelor, an unparsable value here falls back to false instead of throwing.
			try
			{
				return Convert.ToBoolean(xmlNode.Value);
			}
			catch(Exception)
			{
				return false;
			}			
		}
		
		private System.Net.IPEndPoint GetMasterApplicationEndPoint(XmlDocument xmlDocument)
		{
			//["Cluster"]
			XmlNode xmlNode = xmlDocument.SelectSingleNode(@"/SeldeZoConfiguration/Project/Cluster/@defaultMasterAddress");
			if (xmlNode==null)
			{
				String errorMsg = string.Format("Missing endpoint '{0}' for the master player application.", @"/SeldeZoConfiguration/Project/Cluster/@defaultMasterAddress");
				log.Error(errorMsg);
				throw new XmlException(errorMsg);
			}
			return ParseMasterApplicationEndPoint(xmlNode.Value);
		}

		/// <summary>
		/// The GUI node needs enabled="true" spelled exactly; unlike the client and master queries,
		/// a missing enabled attribute does not match.
		/// </summary>
		private System.Net.IPAddress GetGuiNetworkInterface(XmlDocument xmlDocument)
		{
			System.Net.IPAddress ipAddress=null;

			//["Cluster"]
			XmlNode xmlNode = xmlDocument.SelectSingleNode(@"/SeldeZoConfiguration/Project/Cluster/Node[@enabled='true' and @role='GUI']/@networkInterface");
			if (xmlNode==null)
			{
				String errorMsg = string.Format("Missing local GUI IP address '{0}' which defines the GUI network device for communication.", @"/SeldeZoConfiguration/Project/Cluster/Node[@enabled='true' and @role='GUI']/@networkInterface");
				log.Error(errorMsg);
				throw new XmlException(errorMsg);
			}
			try
			{
				ipAddress = System.Net.IPAddress.Parse(xmlNode.Value);
			}
			catch(Exception ex)
			{
				String errorMsg = string.Format("The specified GUI IP address '{0}' at '{1}' seems to be not valid. Reason: {2}",
					xmlNode.Value, @"/SeldeZoConfiguration/Project/Cluster/Node[@enabled='true' and @role='GUI']/@networkInterface",
					ex.Message);
				log.Error(errorMsg);
				throw new XmlException(errorMsg);
			}
			// The address must belong to this machine, so the configuration only loads on the
			// computer whose address is set as the GUI interface.
			if (!Helper.IsLocalIPAddress(ipAddress))
			{
				string errorMsg = 
					string.Format("The specified GUI IP address '{0}' is not a local IP address. Please check with 'ipconfig.exe'.", xmlNode.Value);

				log.Error(errorMsg);
				throw new XmlException(errorMsg);
			}			
			return ipAddress;
		}
		
		#region Parse methods
		
		private System.Net.IPEndPoint ParseMasterApplicationEndPoint(string value)
		{
			string[] tokens = value.Split(':');
			if (tokens.Length != 3 || tokens[0].ToLower() != "udp")
			{
				string errorMsg1 = string.Format("'{0}' is not a valid endpoint value for the player application on the master pc.", value);
				log.Error(errorMsg1);
				throw new XmlException(errorMsg1);
			}
			try
			{
				System.Net.IPAddress ip = System.Net.IPAddress.Parse(tokens[1]);
				int port = ParsePort(tokens[2]);
				return new System.Net.IPEndPoint(ip, port);
			}
			catch(Exception ex)
			{
				string errorMsg = string.Format("'{0}' is not a valid endpoint value for the player application on the master pc.", value);
				log.Error(errorMsg);
				throw new XmlException(errorMsg, ex);
			}
		}
		
		/// <summary>
		/// Accepts 1..65534, one less than the 1..65535 the client node port check allows. The
		/// out-of-range exception is caught by the handler below and rethrown with the generic
		/// message.
		/// </summary>
		private int ParsePort(string value)
		{
			try
			{
				int port = int.Parse(value);
				if (port < 1 || port > 65534)
				{
					string errorMsg1 = string.Format("'{0}' is within the valid network port range of {1}..{2}.", port, 1, 65534);
					log.Error(errorMsg1);
					throw new XmlException(errorMsg1);
				}
				return port;
			}
			catch(Exception ex)
			{
				string errorMsg = string.Format("'{0}' is not a valid network port value.", value);
				log.Error(errorMsg);
				throw new XmlException(errorMsg, ex);
			}
		}
		#endregion
		#endregion
		
		#region Device Commands 
		
		private void WriteDeviceCommandsToArray(XmlDocument xmlDocument){
			AddDevices(xmlDocument, "AnalogDevice");
			AddDevices(xmlDocument, "ProjectionSystem");
			AddDevices(xmlDocument, "TimeCodeGenerator");
			AddDevices(xmlDocument, "FlashLight");
		}
		
		/// <summary>
		/// Every element with this tag anywhere in the document is read. A missing device or name
		/// attribute throws NullReferenceException out of the constructor.
		/// </summary>
		private void AddDevices(XmlDocument xmlDocument, string tagName){
			XmlNodeList devices = xmlDocument.GetElementsByTagName(tagName);
			for(int j=0; j<devices.Count; j++){
				XmlNode device = devices[j];
				XmlAttributeCollection attributes = device.Attributes;
				DeviceCommands deviceCommands = new DeviceCommands(attributes["device"].InnerText);

				XmlNodeList commands = device.ChildNodes;
				for (int i=0; i<commands.Count; i++ )
				{
					XmlNode command = commands[i];
					// Only comments are skipped; whitespace or text child nodes have null
					// Attributes and would throw.
					if(command.Name != "#comment")
					{
						XmlAttributeCollection att2 = command.Attributes;
						String comName = att2["name"].InnerText;
						bool isVisible = true;							
						try{
							String visible = att2["availableInShow"].InnerText;
							if(visible == "false"){
								isVisible = false;
							}
						}
						catch(Exception){
						}
						// Commands hidden from the show are kept in the list but marked with the
						// "x_" prefix, so readers must check for it.
						if(isVisible == false){
							comName = "x_"+comName;
						}
						deviceCommands.Commands.Add(comName);
					}

				}
				// The list is static and never cleared, so each new ClusterConfig appends its
				// devices again.
				DeviceList.devices.Add(deviceCommands);
			}
		}
		#endregion

		#region UniView
		private void ParseUniviewWindowTitle(XmlDocument xmlDocument)
		{
			XmlNodeList titleTag = xmlDocument.GetElementsByTagName("Cluster");
			XmlNode titleNode = titleTag[0];
			XmlAttributeCollection titleName = titleNode.Attributes;
			try
			{
				Globals.univiewWindowTitle=titleName["univiewWindowTitle"].InnerText;
			}
			catch(NullReferenceException)
			{
				
			}
			
		}
		#endregion
	
		#region Master address
		/// <summary>
		/// Never called from the constructor.
		/// </summary>
		private void ParseMasterAddress(XmlDocument xmlDocument)
		{
			XmlNodeList titleTag = xmlDocument.GetElementsByTagName("Cluster");
			XmlNode titleNode = titleTag[0];
			XmlAttributeCollection titleName = titleNode.Attributes;
			try
			{
				Globals.univiewWindowTitle=titleName["univiewWindowTitle"].InnerText;
			}
			catch(NullReferenceException)
			{
				
			}
			
		}
		#endregion
			}
}
