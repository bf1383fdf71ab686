using System;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Type field of the message header (UInt16 on the wire). The player program shares these
	/// numbers; any distinct values keep both ends consistent.
	/// </summary>
	public enum PlayerMessageType : ushort
	{
		/// <summary>Acknowledge of a message that requested one.</summary>
		Acknowledge = 1,
		/// <summary>Login of a control client.</summary>
		Login = 2,
		/// <summary>Logout of a control client.</summary>
		Logout = 3,
		/// <summary>Keep alive request.</summary>
		Ping = 4,
		/// <summary>Answer to a ping.</summary>
		Pong = 5,
		/// <summary>Load a show or a virtual media url.</summary>
		Load = 6,
		/// <summary>Start playing.</summary>
		Play = 7,
		/// <summary>Pause playing.</summary>
		Pause = 8,
		/// <summary>Stop playing.</summary>
		Stop = 9,
		/// <summary>Seek to a chapter position.</summary>
		Seek = 10,
		/// <summary>Seek to the next chapter.</summary>
		SeekNext = 11,
		/// <summary>Seek to the previous chapter.</summary>
		SeekPrev = 12,
		/// <summary>Reload the current show.</summary>
		ReloadShow = 13,
		/// <summary>Free text command.</summary>
		StringCommand = 14,
		/// <summary>Manual calibration command.</summary>
		ManualCalibration = 15,
		/// <summary>Marker calibration command.</summary>
		MarkerCalibration = 16,
		/// <summary>Camera based calibration command.</summary>
		CamBasedCalibration = 17,
		/// <summary>Live DMX values.</summary>
		DMXUpdate = 18,
		/// <summary>Synchronization state of the cluster.</summary>
		ClusterStatus = 19,
		/// <summary>Progress of a load.</summary>
		LoadStatus = 20,
		/// <summary>Play state and position.</summary>
		PlayStatus = 21,
		/// <summary>State of a single node.</summary>
		NodeStatus = 22,
		/// <summary>Performance figures of a node.</summary>
		Performance = 23,
		/// <summary>Log text of the player.</summary>
		Log = 24
	}

	/// <summary>
	/// Role a control client logs in with.
	/// </summary>
	public enum PlayerClientRole : ushort
	{
		/// <summary>The GUI that commands the cluster; waits for the cluster sync.</summary>
		RemoteControl = 1,
		/// <summary>A view that only watches an existing session.</summary>
		View = 2
	}

	/// <summary>
	/// Play state reported by a PlayStatusMessage (UInt16 on the wire).
	/// </summary>
	public enum PlayerState : ushort
	{
		/// <summary>Nothing loaded yet.</summary>
		Unitialized = 0,
		/// <summary>A show is being loaded.</summary>
		Loading = 1,
		/// <summary>Playing is paused.</summary>
		Paused = 2,
		/// <summary>Playing.</summary>
		Running = 3,
		/// <summary>Playing is stopped.</summary>
		Stopped = 4
	}

	/// <summary>Command of a ManualCalibrationMessage (Int32 on the wire).</summary>
	public enum ManualCalibrationCommand
	{
		/// <summary>No command.</summary>
		None = 0
	}

	/// <summary>Command of a MarkerCalibrationMessage (Int32 on the wire).</summary>
	public enum MarkerCalibrationCommand
	{
		/// <summary>No command.</summary>
		None = 0
	}

	/// <summary>Command of a CamBasedCalibrationMessage (Int32 on the wire).</summary>
	public enum CamBasedCalibrationCommand
	{
		/// <summary>No command.</summary>
		None = 0
	}

	/// <summary>
	/// Bits of the NodeStatus state values that the cluster sets itself (see NodeStatus).
	/// </summary>
	public abstract class PlayerNodeState
	{
		/// <summary>The "connected" bit.</summary>
		public const ushort IsConnected = 1;
		/// <summary>No state bit set.</summary>
		public const ushort StateNotAvailable = 0;
	}

	/// <summary>
	/// Handler of a message the player sent.
	/// </summary>
	public delegate void PlayerMessageCallback(PlayerMessage playerMessage);
}
