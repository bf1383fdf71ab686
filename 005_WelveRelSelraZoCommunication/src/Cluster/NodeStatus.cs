using System.Net;

using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Cluster
{
	/// <summary>
	/// Describes the network status of an PC
	/// </summary>
	public struct NodeStatus
	{
		/// <summary>
		/// Is a bitmask that keeps track of which status occurred at a given point in time,
		/// e.g. CONNECTED or SYNCED if the status changing events have came in the "wrong" order.
		/// (Because of the non-blocking TCP or race conditions in the changing code)
		/// </summary>
		private ushort stateEntries;
		
		/// <summary>
		/// Is a bitmask of status flags that keeps track of the actual system status at a given point in time.
		/// </summary>
		private ushort stateFlags;
		private IPAddress ipAddress;

		private string message;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ipAddress">The local ip address</param>
		/// <param name="entries">The state entries bitmask.</param>
		/// <param name="flags">The state flags bitmask.</param>
		public NodeStatus(IPAddress ipAddress, ushort entries, ushort flags)
		{
			this.ipAddress = ipAddress;
			this.message = null;
			this.stateEntries = entries;
			this.stateFlags = flags;
		}

		/// <summary>
		/// Returns the IP address of this node, to determine which machine is meant.
		/// </summary>
		public IPAddress IPAddress
		{
			get
			{
				return this.ipAddress;
			}
		}

		/// <summary>
		/// Returns true if the "failed" status for this machine is set in the state flags.
		/// </summary>
		public bool IsFailed 
		{
			get
			{
				// 32768 is bit 15, the top bit of the ushort.
				return ((this.stateFlags & 32768) != 0);
			}
		}
		/// <summary>
		/// Returns true if the "connected" status for this machine is set in the state flags.
		/// </summary>	
		public bool IsConnected
		{
			get
			{
				return ((this.stateFlags & 1) != 0);
			}
		}

		/// <summary>
		/// Returns true if the "synced" status for this machine is set in the state flags.
		/// </summary>
		public bool IsSynced
		{
			get
			{
				return ((this.stateFlags & 2) != 0);
			}
		}

		/// <summary>
		/// Returns true if the "starting" status for this machine is set in the state flags.
		/// </summary>
		public bool IsStarting
		{
			get
			{
				// Bit 8 means "starting" in the flags, while in the entries the same bit is read
				// as HasTrying.
				return ((this.stateFlags & 256) != 0);
			}
		}

		/// <summary>
		/// Returns true if the "loading" status for this machine is set in the state flags.
		/// </summary>		
		public bool IsLoading
		{
			get
			{
				return ((this.stateFlags & 4) != 0);
			}
		}
		/// <summary>
		/// Returns true if the "connected" status for this machine is set in the state entries.
		/// </summary>
		public bool HasConnected
		{
			get
			{
				return ((this.stateEntries & 1) != 0);
			}
		}

		/// <summary>
		/// Returns true if the "synced" status for this machine is set in the state entries.
		/// </summary>
		public bool HasSynced
		{
			get
			{
				return ((this.stateEntries & 2) != 0);
			}
		}

		/// <summary>
		/// Returns true if the "loading" status for this machine is set in the state entries.
		/// </summary>
		public bool HasLoading
		{
			get
			{
				return ((this.stateEntries & 4) != 0);
			}
		}

		/// <summary>
		/// Returns true if the "message" status for this machine is set in the state entries.
		/// </summary>
		public bool HasMessage
		{
			get
			{
				return ((this.stateEntries & 128) != 0);
			}
		}

		/// <summary>
		/// Returns true if the "trying connect" status for this machine is set in the state entries.
		/// </summary>
		public bool HasTrying
		{
			get
			{
				return ((this.stateEntries & 256) != 0);
			}
		}

		/// <summary>
		/// The message for this machine that provides some human readable info about its internal state.
		/// </summary>
		public string Message
		{
			get
			{
				return this.message;
			}
			set
			{
				// Null is stored as an empty string, but the constructor and default(NodeStatus)
				// leave the message null until this is set.
				this.message = Helper.HandleNullAsEmptyString(value);
			}
		}

		/// <summary>
		/// Sets the state flags.
		/// </summary>
		public ushort StateFlags
		{
			set
			{
				this.stateFlags = value;
			}
		}

		/// <summary>
		/// Sets the state entries.
		/// </summary>
		public ushort StateEntrys
		{
			set
			{
				this.stateEntries = value;
			}
		}
	}
}
