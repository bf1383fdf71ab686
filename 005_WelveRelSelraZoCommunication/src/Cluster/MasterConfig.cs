using System;
using System.Xml;

using WelveRel.SelraZo.Communication.Common;
using log4net;

namespace WelveRel.SelraZo.Communication.Cluster
{
	/// <summary>
	/// Provides access to the configuration of the master/server node.
	/// </summary>
	public class MasterConfig : ClientConfig
	{
		private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// The endpoint (IP and port), for the application communication.
		/// </summary>
		private System.Net.IPEndPoint applicationEndPoint;

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		/// <param name="xmlNode">The node which contains all necessary info.</param>
		/// <param name="defaultRemoteServicePort">The default remote port for remote control of the application (client tcp service).</param>
		/// <param name="defaultLocalMediaDirectory">The local of the root directory of all shared media files (textures, objects, background files, sounds, etc.).</param>
		/// <param name="defaultApplicationPath">The default local path for the executable.</param>
		/// <param name="applicationEndPoint">The endpoint for the application communication.</param>
		public MasterConfig(XmlNode xmlNode, int defaultRemoteServicePort, string defaultLocalMediaDirectory, string defaultApplicationPath, System.Net.IPEndPoint applicationEndPoint) : base(xmlNode, defaultRemoteServicePort, defaultLocalMediaDirectory, defaultApplicationPath)
		{
			Helper.HandleArgumentNullAsException(applicationEndPoint);
			// Runs after the base constructor, so ServiceEndPoint already holds the master's
			// networkInterface address.
			this.applicationEndPoint = GetApplicationEndPoint(applicationEndPoint);
		}
		
		/// <summary>
		/// The endpoint (IP and port), which is used for application communication.
		/// </summary>
		public System.Net.IPEndPoint PlayerEndPoint { get { return this.applicationEndPoint; } }

		/// <summary>
		/// Checks that the given endpoint uses the same IP address as the service endpoint of the master node
		/// and returns it; throws an exception otherwise.
		/// </summary>
		/// <param name="applicationEndPoint">Address to verify for.</param>
		private System.Net.IPEndPoint GetApplicationEndPoint(System.Net.IPEndPoint applicationEndPoint)
		{
			//check if application port and provided ip use the same host network
			if (!applicationEndPoint.Address.Equals(ServiceEndPoint.Address))
			{
				string errorMsg = string.Format("The IP address for master player '{0}' is different from the IP address for the service on the master '{1}' node. Please check if the 'defaultMasterAddress' and the 'networkInterface' of the master node is equal.", applicationEndPoint.Address, ServiceEndPoint.Address);
				log.Error(errorMsg);
				throw new XmlException(errorMsg);
			}
			return applicationEndPoint;
		}
	}
}
