/*
 * Pairs a device name with a list of command names, filled from XML by the cluster configuration
 * loader and added to the shared static device list.
 */
namespace CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster
{
	/// <summary>
	/// Summary description for DeviceCommands.
	/// </summary>
	public class DeviceCommands
	{
		private string device;
		/// <summary>
		/// Holds name strings; commands marked as not available in the show carry an "x_" prefix.
		/// </summary>
		private System.Collections.ArrayList commands;
		
		public DeviceCommands(string device)
		{
			this.device = device;
			commands = new System.Collections.ArrayList();
		}
		
		
		public string Device{
			get{
				return device;
			}
			set{
				this.device = value;
			}
		}

		
		
		public System.Collections.ArrayList Commands{
			get{
				return commands;
			}
			set{
				this.commands = value;
			}
		}

	}
}
