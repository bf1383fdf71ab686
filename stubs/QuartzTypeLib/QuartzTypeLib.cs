// Stand-in for QuartzTypeLib, the COM interop of DirectShow (Windows' media renderer), which this platform lacks.
// It holds only what the GUI calls. The filter graph renders nothing: it remembers the file, its position and its
// window settings, and a Run ends at once with EC_COMPLETE sent to the notify window, as a stream of no length does. What it can measure with this platform, it gives: the picture size of an
// image (System.Drawing). A video's or a sound's duration and size cannot be measured here and read as 0. A file
// that does not exist is not rendered: RenderFile fails with a COMException, as DirectShow's does.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace QuartzTypeLib
{
	/// <summary>
	/// Starts and stops the graph and builds it from a file.
	/// </summary>
	public interface IMediaControl
	{
		void Run();
		void Pause();
		void Stop();
		void StopWhenReady();
		void RenderFile(string strFilename);
		object RegFilterCollection { get; }
	}

	/// <summary>
	/// The graph's position and length, in seconds.
	/// </summary>
	public interface IMediaPosition
	{
		double Duration { get; }
		double CurrentPosition { get; set; }
		double StopTime { get; set; }
	}

	/// <summary>
	/// The graph's event queue.
	/// </summary>
	public interface IMediaEventEx
	{
		void GetEvent(out int lEventCode, out int lParam1, out int lParam2, int msTimeout);
		void FreeEventParams(int lEvCode, int lParam1, int lParam2);
		void SetNotifyWindow(int hwnd, int lMsg, int lInstanceData);
	}

	/// <summary>
	/// The window the video is shown in.
	/// </summary>
	public interface IVideoWindow
	{
		int Owner { get; set; }
		int WindowStyle { get; set; }
		int Visible { get; set; }
		void SetWindowPosition(int left, int top, int width, int height);
	}

	/// <summary>
	/// A collection of filters or pins.
	/// </summary>
	public interface IAMCollection
	{
		int Count { get; }
		void Item(int lItem, out object ppUnk);
	}

	/// <summary>
	/// A registered filter, which can be added to the graph.
	/// </summary>
	public interface IRegFilterInfo
	{
		string Name { get; }
		void Filter(out object ppUnk);
	}

	/// <summary>
	/// A filter in the graph.
	/// </summary>
	public interface IFilterInfo
	{
		string Filename { get; set; }
		object Pins { get; }
	}

	/// <summary>
	/// A pin of a filter in the graph.
	/// </summary>
	public interface IPinInfo
	{
		void Render();
	}

	/// <summary>
	/// The filter graph.
	/// </summary>
	public interface FilgraphManager
	{
	}

	/// <summary>
	/// The filter graph. Its one registered filter is the "Image Video Generator", which shows a picture file.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class FilgraphManagerClass : FilgraphManager, IMediaControl, IMediaPosition, IMediaEventEx, IVideoWindow
	{
		/// <summary>
		/// E_ABORT, which DirectShow's GetEvent gives when no event is queued.
		/// </summary>
		private const int E_ABORT = unchecked((int)0x80004004);

		/// <summary>
		/// The event code of a stream that has ended.
		/// </summary>
		private const int EC_COMPLETE = 0x01;

		/// <summary>
		/// The HRESULT of a file that cannot be found (ERROR_FILE_NOT_FOUND).
		/// </summary>
		private const int E_FILE_NOT_FOUND = unchecked((int)0x80070002);

		private Queue _events = new Queue();
		private int _notifyWindow;
		private int _notifyMessage;
		private int _notifyInstanceData;

		private string _fileName;
		private int _sourceLeft;
		private int _sourceTop;
		private int _sourceWidth;
		private int _sourceHeight;
		private double _duration;
		private double _currentPosition;
		private double _stopTime;
		private int _owner;
		private int _windowStyle;
		private int _visible;
		private Rectangle _windowPosition;

		public FilgraphManagerClass()
		{
		}

		public int SourceWidth
		{
			get { return _sourceWidth; }
			set { _sourceWidth = value; }
		}

		public int SourceHeight
		{
			get { return _sourceHeight; }
			set { _sourceHeight = value; }
		}

		public int SourceLeft
		{
			get { return _sourceLeft; }
			set { _sourceLeft = value; }
		}

		public int SourceTop
		{
			get { return _sourceTop; }
			set { _sourceTop = value; }
		}

		/// <summary>
		/// Nothing is rendered, so the stream ends at once: the position goes to the stop time, and EC_COMPLETE
		/// is queued and the notify window told.
		/// </summary>
		public void Run()
		{
			_currentPosition = _stopTime;
			_events.Enqueue(EC_COMPLETE);
			Control window = (_notifyWindow == 0 ? null : Control.FromHandle(new IntPtr(_notifyWindow)));
			if (window != null)
			{
				window.BeginInvoke(new MethodInvoker(this.NotifyWindow));
			}
		}

		/// <summary>
		/// Hands the notify message to the window's WndProc, as DirectShow posts it.
		/// </summary>
		private void NotifyWindow()
		{
			Control window = (_notifyWindow == 0 ? null : Control.FromHandle(new IntPtr(_notifyWindow)));
			if (window == null || window.IsDisposed)
			{
				return;
			}
			Message message = Message.Create(window.Handle, _notifyMessage, IntPtr.Zero, new IntPtr(_notifyInstanceData));
			MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
			wndProc.Invoke(window, new object[] { message });
		}

		public void Pause()
		{
		}

		/// <summary>
		/// Stops and rewinds to the start.
		/// </summary>
		public void Stop()
		{
			_currentPosition = 0;
		}

		public void StopWhenReady()
		{
		}

		/// <summary>
		/// Builds the graph for the file: an image gets its picture size, anything else is taken as it is with
		/// no length or size that could be measured here. A missing file fails with a COMException.
		/// </summary>
		public void RenderFile(string strFilename)
		{
			if (strFilename == null || !File.Exists(strFilename))
			{
				throw new COMException("The file '" + strFilename + "' cannot be found.", E_FILE_NOT_FOUND);
			}
			_fileName = strFilename;
			_sourceLeft = 0;
			_sourceTop = 0;
			_sourceWidth = 0;
			_sourceHeight = 0;
			_duration = 0;
			_currentPosition = 0;
			try
			{
				using (Image image = Image.FromFile(strFilename))
				{
					_sourceWidth = image.Width;
					_sourceHeight = image.Height;
				}
			}
			catch (Exception)
			{
				// Not a picture: nothing to measure.
			}
			_stopTime = _duration;
		}

		/// <summary>
		/// The registered filters.
		/// </summary>
		public object RegFilterCollection
		{
			get
			{
				ArrayList filters = new ArrayList();
				filters.Add(new RegFilterInfo("Image Video Generator", this));
				return new AMCollection(filters);
			}
		}

		public double Duration
		{
			get { return _duration; }
		}

		public double CurrentPosition
		{
			get { return _currentPosition; }
			set { _currentPosition = value; }
		}

		public double StopTime
		{
			get { return _stopTime; }
			set { _stopTime = value; }
		}

		/// <summary>
		/// Takes the next queued event; an empty queue fails with E_ABORT, as DirectShow does.
		/// </summary>
		public void GetEvent(out int lEventCode, out int lParam1, out int lParam2, int msTimeout)
		{
			lParam1 = 0;
			lParam2 = 0;
			if (_events.Count == 0)
			{
				lEventCode = 0;
				throw new COMException("No graph event is queued.", E_ABORT);
			}
			lEventCode = (int)_events.Dequeue();
		}

		public void FreeEventParams(int lEvCode, int lParam1, int lParam2)
		{
		}

		/// <summary>
		/// The window told of queued events (0 for none).
		/// </summary>
		public void SetNotifyWindow(int hwnd, int lMsg, int lInstanceData)
		{
			_notifyWindow = hwnd;
			_notifyMessage = lMsg;
			_notifyInstanceData = lInstanceData;
		}

		public int Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		public int WindowStyle
		{
			get { return _windowStyle; }
			set { _windowStyle = value; }
		}

		public int Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}

		public void SetWindowPosition(int left, int top, int width, int height)
		{
			_windowPosition = new Rectangle(left, top, width, height);
		}

		/// <summary>
		/// A list of filters or pins.
		/// </summary>
		private class AMCollection : IAMCollection
		{
			private IList _items;

			public AMCollection(IList items)
			{
				_items = items;
			}

			public int Count
			{
				get { return _items.Count; }
			}

			public void Item(int lItem, out object ppUnk)
			{
				ppUnk = _items[lItem];
			}
		}

		/// <summary>
		/// A registered filter; Filter adds it to its graph.
		/// </summary>
		private class RegFilterInfo : IRegFilterInfo
		{
			private string _name;
			private FilgraphManagerClass _graph;

			public RegFilterInfo(string name, FilgraphManagerClass graph)
			{
				_name = name;
				_graph = graph;
			}

			public string Name
			{
				get { return _name; }
			}

			public void Filter(out object ppUnk)
			{
				ppUnk = new FilterInfo(_graph);
			}
		}

		/// <summary>
		/// A source filter in the graph that reads the file it is given; its one output pin renders that file.
		/// </summary>
		private class FilterInfo : IFilterInfo, IPinInfo
		{
			private FilgraphManagerClass _graph;
			private string _fileName;

			public FilterInfo(FilgraphManagerClass graph)
			{
				_graph = graph;
			}

			public string Filename
			{
				get { return _fileName; }
				set { _fileName = value; }
			}

			public object Pins
			{
				get
				{
					ArrayList pins = new ArrayList();
					pins.Add(this);
					return new AMCollection(pins);
				}
			}

			public void Render()
			{
				_graph.RenderFile(_fileName);
			}
		}
	}
}
