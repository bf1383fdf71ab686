using WelveRel.SelraZo.Communication.Common;
using log4net;
using CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster;

namespace WelveRel.SelraZo.Communication.Cluster
{
	/// <summary>
	/// Provides access to the configuration setting for GARRELOR
	/// </summary>
	public class GarrelorConfig
	{
		private bool _enable;

		public GarrelorConfig()
		{
			_enable = false;
		}

		/// <summary>
		/// Enable is read-only, so the value is fixed at construction.
		/// </summary>
		public GarrelorConfig(bool enable)
		{
			_enable = enable;
		}

		/// <summary>
		/// Enables or disables Garrelor
		/// </summary>
		public bool Enable
		{
			get { return _enable; }
		}
	}
}
