// Part of the stand-in for the cluster's player (a renderer): the node status and performance
// reports it sends, written in the layout that the Communication library's reading constructors
// (NodeStatusMessage and PerformanceMessage from a PlayerMessageReader) read. The library's own
// writers of these two types write another layout.
using System;
using System.Net;

using WelveRel.SelraZo.Communication.Player;

namespace PlayerStandIn
{
	/// <summary>
	/// The state of one player node: its address, state bits, CPU load, load progress, frame rate
	/// and a text.
	/// </summary>
	public class NodeStatusReport : PlayerMessage
	{
		/// <summary>State bit: a GUI is logged in.</summary>
		public const ushort CONNECTED = 1;
		/// <summary>State bit: the node is synchronized with the cluster.</summary>
		public const ushort SYNCED = 2;
		/// <summary>State bit: the node is loading a show.</summary>
		public const ushort LOADING = 4;
		/// <summary>State bit: the report carries a text.</summary>
		public const ushort MESSAGE = 128;

		private IPAddress _address;
		private ushort _flags;
		private ushort _entries;
		private float _cpuLoadPercent;
		private float _loadProgress;
		private float _frameRate;
		private string _text;

		/// <summary>
		/// Creates a report; entries says which state bits are reported, flags which of them are set.
		/// </summary>
		public NodeStatusReport(IPAddress address, ushort flags, ushort entries, float cpuLoadPercent, float loadProgress, float frameRate, string text)
		{
			_address = address;
			_flags = flags;
			_entries = entries;
			_cpuLoadPercent = cpuLoadPercent;
			_loadProgress = loadProgress;
			_frameRate = frameRate;
			_text = text;
		}

		/// <summary>The message type.</summary>
		public override PlayerMessageType Type
		{
			get { return PlayerMessageType.NodeStatus; }
		}

		/// <summary>Writes address, flags, entries, CPU load and progress in percent, frame rate in hundredths and the text.</summary>
		protected override void WritePayload(PlayerMessageWriter stream)
		{
			stream.Write(_address);
			stream.Write(_flags);
			stream.Write(_entries);
			stream.Write((byte)Math.Min(255.0F, _cpuLoadPercent));
			stream.Write((byte)(_loadProgress * 100));
			stream.Write((ushort)(_frameRate * 100));
			stream.Write(_text);
			stream.Write((ushort)0);
		}
	}

	/// <summary>
	/// The performance figures of one player node; the stand-in has a frame rate and a CPU load.
	/// </summary>
	public class PerformanceReport : PlayerMessage
	{
		/// <summary>Entry bits of the frame rate and the CPU load.</summary>
		private const uint FRAME_RATE_AND_CPU_LOAD = 1 | 2;

		private IPAddress _address;
		private float _cpuLoadPercent;
		private float _frameRate;

		/// <summary>Creates a report of the node's CPU load (in percent, as the status view shows it) and frame rate.</summary>
		public PerformanceReport(IPAddress address, float cpuLoadPercent, float frameRate)
		{
			_address = address;
			_cpuLoadPercent = cpuLoadPercent;
			_frameRate = frameRate;
		}

		/// <summary>The message type.</summary>
		public override PlayerMessageType Type
		{
			get { return PlayerMessageType.Performance; }
		}

		/// <summary>Writes the address, the entry bits and the figures; those it has no value for are 0.</summary>
		protected override void WritePayload(PlayerMessageWriter stream)
		{
			stream.Write(_address);
			stream.Write(FRAME_RATE_AND_CPU_LOAD);
			stream.Write(_cpuLoadPercent);
			stream.Write(0.0F);			// render time
			stream.Write(_frameRate);
			stream.Write(0.0F);			// free video memory
			stream.Write(0.0F);			// free system memory
			stream.Write(0.0F);			// time to vsync
			stream.Write(0.0F);			// sensor filter latency
			stream.Write(0.0F);			// video latency
			stream.Write((uint)0);		// dropped frames
			stream.Write((uint)0);		// roi pixels
			stream.Write((uint)0);		// roi2 pixels
		}
	}
}
