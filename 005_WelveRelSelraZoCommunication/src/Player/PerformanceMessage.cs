using System;
using System.Net;
using WelveRel.SelraZo.Communication.Common;
using System.Runtime.Serialization;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Message to inform the requester about the performance of loaded video.
	/// </summary>
	public class PerformanceMessage : PlayerMessage
	{
		private IPAddress ipAddress;
		private UInt32 entries;
		private float cpuLoad;
		private float renderTime;
		private float frameRate;
		private float freeVideoMem;
		private float freeSystemMem;
		private float timeToVSync;
		private float videoLatency;
		private UInt32 dropedFrames;
		private UInt32 roiPixel;
		private UInt32 roi2Pixel;


		/// <summary>
		/// Initializes a new instance of the <see cref="PerformanceMessage"/> class.
		/// </summary>
		/// <param name="stream">The stream used for the deserialization.</param>
		public PerformanceMessage(PlayerMessageReader stream)
		{	
			// Fields are read in strict wire order, so each read must stay in place even when its
			// value is discarded.
			Helper.HandleArgumentNullAsException(stream);
			
			try
			{
				this.ipAddress = stream.ReadIPAddress();
				// This is a bit mask saying which of the following values are valid; see the Has
				// properties.
				this.entries = stream.ReadUInt32();
				this.cpuLoad = stream.ReadSingle();
				this.renderTime = stream.ReadSingle();
				this.frameRate = stream.ReadSingle();
				this.freeVideoMem = stream.ReadSingle();
				this.freeSystemMem = stream.ReadSingle();
				this.timeToVSync = stream.ReadSingle();
				// This value is read only to keep the stream aligned and is not kept.
				stream.ReadSingle(); // Sensor filter latency
				this.videoLatency = stream.ReadSingle();
				this.dropedFrames = stream.ReadUInt32();
				this.roiPixel = stream.ReadUInt32();
				this.roi2Pixel = stream.ReadUInt32();
			}
			catch (Exception exc)
			{
				throw new SerializationException("Error while deserializing a performance message.", exc);
			}
		}


		/// <summary>
		/// Returns the latenest framerate.
		/// </summary>
		/// <value>Framerate at the point of sending this message (in fps).</value>
		public float FrameRate
		{
			get
			{
				return (this.frameRate);
			}
		}

		/// <summary>
		/// Returns the load of the cpu.
		/// </summary>
		/// <value>Cpu load [0.0; 1.0] where (1.0 equals 100%) at the point of sending this message.</value>
		public float CpuLoad
		{
			get
			{
				return (this.cpuLoad);
			}
		}
		
		/// <summary>
		/// Returns the rendering time.
		/// </summary>
		/// <value>Rendering time at the point of sending this message (in ms).</value>
		public float RenderTime
		{
			get
			{
				return (this.renderTime);
			}
		}

		/// <summary>
		/// Returns the amount of free video memory.
		/// </summary>
		/// <value>Bytes of unused video memory at the point of sending this message.</value>
		public float FreeVideoMem
		{
			get
			{
				return (this.freeVideoMem);
			}
		}

		/// <summary>
		/// Returns the amount of free RAM.
		/// </summary>
		/// <value>Bytes of unused system memory at the point of sending this message.</value>
		public float FreeSystemMem
		{
			get
			{
				return (this.freeSystemMem);
			}
		}

		/// <summary>
		/// Returns the time to the next Vertical Sync.
		/// </summary>
		/// <value>Timespan (ms) until the next Vertical Sync occurs, may be zero if the
		/// exact time cannot be measured at all.</value>
		public float TimeToVSync
		{
			get
			{
				return (this.timeToVSync);
			}
		}

		/// <summary>
		/// Returns the video latency.
		/// </summary>
		/// <value>Video latency at the point of sending this message.</value>
		public float VideoLatency
		{
			get
			{
				return (this.videoLatency);
			}
		}	
		
		/// <summary>
		/// Returns the amount of dropped frames.
		/// </summary>
		/// <value>Amount of dropped frames (expected VSync/Frame was missing).</value>
		public UInt32 DropedFrames
		{
			get
			{
				return (this.dropedFrames);
			}
		}

		/// <summary>
		/// Returns the amount of rendered roi-pixels.
		/// </summary>
		/// <value>Amount of pixels, corresponding to this player</value>
		public UInt32 RoiPixel
		{
			get
			{
				return (this.roiPixel);
			}
		}
		
		/// <summary>
		/// Returns the amount of rendered roi-pixels, affected by a second roi mask.
		/// </summary>
		/// <value>Amount of pixels, corresponding to this player, but masked by a second ROI</value>
		public UInt32 Roi2Pixel
		{
			get
			{
				return (this.roi2Pixel);
			}
		}

		/// <summary>
		/// Returns whether the FrameRate member contains any valid value.
		/// </summary>
		/// <value>True, if the FrameRate member contains any valid information;
		/// otherwise, false </value>
		public bool HasFrameRate
		{
			get
			{
				// Each Has property tests one bit of entries. For example, entries = 5 (binary
				// 101) means frame rate and render time are valid.
				return (0 != (this.entries & 1u));
			}
		}
		/// <summary>
		/// Returns whether the CpuLoad member contains any valid value.
		/// </summary>
		/// <value>True, if the CpuLoad member contains any valid information;
		/// otherwise, false </value>
		public bool HasCpuLoad
		{
			get
			{
				return (0 != (this.entries & 2u));
			}
		}
		/// <summary>
		/// Returns whether the RenderTime member contains any valid value.
		/// </summary>
		/// <value>True, if the RenderTime member contains any valid information;
		/// otherwise, false </value>
		public bool HasRenderTime
		{
			get
			{
				return (0 != (this.entries & 4u));
			}
		}
		/// <summary>
		/// Returns whether the FreeVideoMem member contains any valid value.
		/// </summary>
		/// <value>True, if the FreeVideoMem member contains any valid information;
		/// otherwise, false </value>
		public bool HasFreeVideoMem
		{
			get
			{
				return (0 != (this.entries & 8u));
			}
		}
		/// <summary>
		/// Returns whether the FreeSystemMem member contains any valid value.
		/// </summary>
		/// <value>True, if the FreeSystemMem member contains any valid information;
		/// otherwise, false </value>
		public bool HasFreeSystemMem
		{
			get
			{
				return (0 != (this.entries & 16u));
			}
		}
		/// <summary>
		/// Returns whether the TimeToVSync member contains any valid value.
		/// </summary>
		/// <value>True, if the TimeToVSync member contains any valid information;
		/// otherwise, false </value>
		/// <remarks>If the member does not contain valid information, the value is
		/// initialized with zero</remarks>
		public bool HasTimeToVSync
		{
			get
			{
				return (0 != (this.entries & 32u));
			}
		}
		/// <summary>
		/// Returns whether the VideoLatency member contains any valid value.
		/// </summary>
		/// <value>True, if the VideoLatency member contains any valid information;
		/// otherwise, false </value>
		/// <remarks>If the member does not contain valid information, the value is
		/// initialized with zero</remarks>
		public bool HasVideoLatency
		{
			get
			{
				// This mask is 128, not 64, so bit 64 is not tested by any property here.
				return (0 != (this.entries & 128u));
			}
		}
		/// <summary>
		/// Returns whether the DropedFrames member contains any valid value.
		/// </summary>
		/// <value>True, if the DropedFrames member contains any valid information;
		/// otherwise, false </value>
		/// <remarks>If the member does not contain valid information, the value is
		/// initialized with zero</remarks>
		public bool HasDropedFrames
		{
			get
			{
				return (0 != (this.entries & 256u));
			}
		}
		/// <summary>
		/// Returns whether the RoiPixel member contains any valid value.
		/// </summary>
		/// <value>True, if the RoiPixel member contains any valid information;
		/// otherwise, false </value>
		/// <remarks>If the member does not contain valid information, the value is
		/// initialized with zero</remarks>
		public bool HasRoiPixel
		{
			get
			{
				return (0 != (this.entries & 512u));
			}
		}
		/// <summary>
		/// Returns whether the Roi2Pixels member contains any valid value.
		/// </summary>
		/// <value>True, if the Roi2Pixels member contains any valid information;
		/// otherwise, false </value>
		/// <remarks>If the member does not contain valid information, the value is
		/// initialized with zero</remarks>
		public bool HasRoi2Pixel
		{
			get
			{
				return (0 != (this.entries & 1024u));
			}
		}

		/// <summary>
		/// Returns the associated IP address of this Player instance.
		/// </summary>
		/// <value>The source ip address to which the message can be delivered.</value>
		public IPAddress IpAddress
		{
			get
			{
				return (this.ipAddress);
			}
		}

		/// <summary>
		/// Gets the type of player message.
		/// </summary>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.Performance);
			}
		}
		
	    /// <summary>
	    /// Stores the message in the specified player message writer
	    /// </summary>
	    /// <param name="stream">The data stream used for serialization.</param>
		protected override void WritePayload(PlayerMessageWriter stream)
		{
			Helper.HandleArgumentNullAsException(stream);
			
			// This writes a zero UInt32 where the reader expects an IP address, followed by the
			// entry mask and five floats.
			stream.Write((UInt32)0);
			stream.Write((UInt32)this.entries);
			stream.Write(this.cpuLoad);
			stream.Write(this.renderTime);
			stream.Write(this.frameRate);
			stream.Write(this.freeVideoMem);
			stream.Write(this.freeSystemMem);
		}
	}
}
