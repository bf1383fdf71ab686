using System;
using System.Net;
using System.Xml;

using WelveRel.SelraZo.Communication.Common;
using log4net;

namespace WelveRel.SelraZo.Communication.Cluster
{
	/// <summary>
	/// Provides access to the nodes configuration.
	/// </summary>
	public class ClientConfig
	{
		private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// The endpoint (IP and port), which is used for remote application control over the network.
		/// </summary>
		private IPEndPoint serviceEndPoint;
		
		/// <summary>
		/// The path to the local shared media directory. The shared directory root is defined as clusterconfig.GlobalMediaDirectory local path.
		/// </summary>
		private string localMediaDirectory;
		
		/// <summary>
		/// The path to the application executable.
		/// </summary>
		private string applicationPath;
		
		/// <summary>
		/// The name or IP address of the host computer.
		/// </summary>
		private string computerName;

		/// <summary>
		/// The audio IDs of the node.
		/// </summary>
		private string[] audioIDs;


		/// <summary>
		/// Creates a new instance.
		/// </summary>
		/// <param name="xmlNode">The node which contains all necessary info.</param>
		/// <param name="defaultRemoteServicePort">The default remote port for remote control of the application (client tcp service).</param>
		/// <param name="defaultLocalMediaDirectory">The local of the root directory of all shared media files (textures, objects, background files, sounds, etc.).</param>
		/// <param name="defaultApplicationPath">The default local path for the executable.</param>
		public ClientConfig(XmlNode xmlNode, int defaultRemoteServicePort, string defaultLocalMediaDirectory, string defaultApplicationPath)
		{
			Helper.HandleArgumentNullAsException(xmlNode);
			Helper.HandleArgumentNullAsException(defaultLocalMediaDirectory);
			Helper.HandleArgumentNullAsException(defaultApplicationPath);
			
			// networkInterface is required and must parse as an IP address; the port falls back to
			// the cluster default.
			this.serviceEndPoint = new IPEndPoint(this.GetNetworkInterface(xmlNode), this.GetRemoteServicePort(xmlNode, defaultRemoteServicePort));
			this.localMediaDirectory = this.GetLocalMediaDirectory(xmlNode, defaultLocalMediaDirectory);
			this.applicationPath = this.GetApplicationPath(xmlNode, defaultApplicationPath);	
			// Must run after the endpoint is built, because the default computer name is the
			// endpoint's IP text.
			this.computerName = this.GetComputerName(xmlNode, serviceEndPoint.Address.ToString());
			this.audioIDs = this.GetAudioIDs(xmlNode);
		}
		
		#region Properties
		/// <summary>
		/// Returns the IP network endpoint, which is used for remote application control.
		/// </summary>
		public IPEndPoint ServiceEndPoint { get { return this.serviceEndPoint; } }
		
		/// <summary>
		/// Returns the local path to the share folder, where all media files are located (textures, objects, background files, sounds, etc.).
		/// This path could differ from clusterconfig.GlobalMediaDirectory, because clients could locally use other paths to access the files.
		/// </summary>
		public string LocalMediaDirectory { get { return this.localMediaDirectory; } }
		
		/// <summary>
		/// Returns the absolute path of the application.
		/// </summary>
		public string ApplicationPath { get { return this.applicationPath; } }
		
		/// <summary>
		/// Returns the computer name or IP address of the host.
		/// </summary>
		public string ComputerName { get { return this.computerName; } }

		/// <summary>
		/// Returns the audioIDs of the node.
		/// </summary>
		public string[] AudioIDs { get { return this.audioIDs; } }

		#endregion

		#region Accessors
		/// <summary>
		/// Retrieves the network interface.
		/// </summary>
		/// <param name="xmlNode">The node, which contains network info.</param>
		/// <returns>The network interface (IP address), which is used.</returns>
		private IPAddress GetNetworkInterface(XmlNode xmlNode)
		{
			string value = this.GetAttributeValue(xmlNode, "networkInterface", false);
			try
			{
				return IPAddress.Parse(value);
			}
			catch(Exception ex)
			{
				string errorMsg = string.Format("'{0}' is not a valid value for '{1}'.", value, "networkInterface");
				log.Error(errorMsg);
				throw new XmlException(errorMsg, ex);
			}
		}
		
		/// <summary>
		/// Retrieves the remote service port.
		/// </summary>
		/// <param name="xmlNode">The node, which contains the info.</param>
		/// <param name="defaultServicePort">The default port.</param>
		/// <returns>The port which is used for remote application control over tcp.</returns>
		private int GetRemoteServicePort(XmlNode xmlNode, int defaultServicePort)
		{
			string value = this.GetAttributeValue(xmlNode, "remoteServicePort", true);
			if (value == null)
			{
				return defaultServicePort;
			}
			try
			{
				// Range 1..65535. The range exception is caught below and rewrapped as an
				// XmlException with the attribute name.
				int port = Convert.ToInt32(value);
				if (port < 1 || port > 65535)
				{
					string errorMsg = string.Format("'{0}' is not a valid value for a port. A port must be in the range of {1}..{2}.", port, 1, 65535);
					log.Error(errorMsg);
					throw new ArgumentOutOfRangeException(errorMsg);
				}
				return port;
			}
			catch(Exception ex)
			{
				string errorMsg = string.Format("'{0}' is not a valid value for '{1}'.", value, "remoteServicePort");
				log.Error(errorMsg);
				throw new XmlException(errorMsg, ex);
			}
		}
		
		/// <summary>
		/// Retrieves the root path of all media files (textures, objects, background files, sounds, etc.).
		/// </summary>
		/// <param name="xmlNode">The node, which contains the info.</param>
		/// <param name="defaultLocalMediaDirectory">The default path.</param>
		/// <returns>The network path of all media files.</returns>
		private string GetLocalMediaDirectory(XmlNode xmlNode, string defaultLocalMediaDirectory)
		{
			string localDirectory = this.GetAttributeValue(xmlNode, "localDirectory", true);
			// An empty localDirectory falls back like a missing one, unlike applicationPath and
			// computerName where an empty value is kept.
			if (localDirectory == null || localDirectory.Length == 0)
			{
				return defaultLocalMediaDirectory;
			}
			return localDirectory;
		}
		
		private string GetApplicationPath(XmlNode xmlNode, string defaultApplicationPath)
		{
			string appPath = this.GetAttributeValue(xmlNode, "applicationPath", true);
			if (appPath == null)
			{
				return defaultApplicationPath;
			}
			return appPath;
		}
		
		private string GetComputerName(XmlNode xmlNode, string defaultComputerName)
		{
			string compName = this.GetAttributeValue(xmlNode, "computerName", true);
			if (compName == null)
			{
				return defaultComputerName;
			}
			return compName;
		}

		private string[] GetAudioIDs(XmlNode xmlNode)
		{
			// Relative XPath, so only AudioRenderer ids under this node's own Devices element are
			// collected; none gives an empty array.
			XmlNodeList audioNodes = xmlNode.SelectNodes("Devices/AudioRenderer/@id");
			string[] audioIDs = new string[audioNodes.Count];
			for (int i=0; i < audioNodes.Count; i++)
			{
				audioIDs[i] = audioNodes[i].Value;
			}
			return audioIDs;
		}
		#endregion
		
		#region Helper methods
		/// <summary>
		/// Reads the value of an XmlNode's attribute.
		/// </summary>
		/// <param name="xmlNode">The XML node</param>
		/// <param name="attributeName">The attribute name</param>
		/// <param name="isOptional">If true, this attribute is optional, if false this attribute is necessary</param>
		/// <returns>The value of the attribute, or null</returns>
		protected string GetAttributeValue(XmlNode xmlNode, string attributeName, bool isOptional)
		{
			// Returns null only for an optional missing attribute; a present but empty attribute
			// returns "".
			XmlAttribute xmlAttribute = xmlNode.Attributes[attributeName];
			if (xmlAttribute == null)
			{
				if (!isOptional)
				{
					string errorMsg = string.Format("Error while parsing the configuration info. The '{0}' attribute is missing for at least one clusternode.", attributeName);
					log.Error(errorMsg);
					throw new XmlException(errorMsg);
				}
				else
				{
					return null;
				}
			}
			else
			{
				return xmlAttribute.Value;
			}
		}
		#endregion

	}
}
