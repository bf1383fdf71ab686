using System;

using WelveRel.SelraZo.Communication.Common;
using WelveRel.SelraZo.Communication.Player;

namespace WelveRel.SelraZo.Communication.Cluster
{
	/// <summary>
	/// Handler of a changed node status.
	/// </summary>
	public delegate void NodeStatusDelegate(NodeStatus nodeStatus);

	/// <summary>
	/// Handler of a performance report of the master player.
	/// </summary>
	public delegate void PerformanceDelegate(PerformanceMessage performanceMessage);

	/// <summary>
	/// Connection state of a node as the cluster reports it.
	/// </summary>
	public enum NodeConnectionState
	{
		/// <summary>The node is connected.</summary>
		IsConnected,
		/// <summary>The node is not connected.</summary>
		IsNotConnected
	}

	/// <summary>
	/// The cluster as the GUI drives it.
	/// </summary>
	public interface ICluster : IDisposable
	{
		/// <summary>Fired after the cluster was stopped.</summary>
		event EventHandler OnClusterStopped;
		/// <summary>Fired after the cluster was connected and started.</summary>
		event EventHandler OnClusterStarted;
		/// <summary>Fired when the player reports a load state.</summary>
		event PlayerMessageCallback OnLoadStatusUpdate;
		/// <summary>Fired when the player sends a load message.</summary>
		event PlayerMessageCallback OnLoadMessage;
		/// <summary>Fired when the player reports its play state.</summary>
		event PlayerMessageCallback OnPlayStatusUpdate;
		/// <summary>Fired with a message for the user.</summary>
		event UserMessageEventHandler OnUserMessage;
		/// <summary>Fired when the status of a node changed.</summary>
		event NodeStatusDelegate OnNodeStatusChanged;
		/// <summary>Fired when the master player reports performance data.</summary>
		event PerformanceDelegate OnPerformanceUpdate;

		/// <summary>True while the GUI is connected to a started master.</summary>
		bool IsClusterStarted { get; }

		/// <summary>Starts the cluster.</summary>
		void StartCluster();
		/// <summary>Stops the cluster.</summary>
		void StopCluster();
		/// <summary>Reconnects to a running cluster.</summary>
		bool ReconnectCluster();

		/// <summary>Loads a show or a virtual media url.</summary>
		void Load(string path);
		/// <summary>Starts playing.</summary>
		void Play();
		/// <summary>Pauses playing.</summary>
		void Pause();
		/// <summary>Stops playing.</summary>
		void Stop();
		/// <summary>Seeks to the next chapter.</summary>
		void SeekNext();
		/// <summary>Seeks to the previous chapter.</summary>
		void SeekPrev();
		/// <summary>Seeks to a position in a chapter.</summary>
		void Seek(string chapterId, TimeSpan position);
		/// <summary>Sends a string command.</summary>
		void ProcessStringCommand(string command);
		/// <summary>Sends live DMX values.</summary>
		void DMXUpdate(DMXProtocol protocol);
	}
}
