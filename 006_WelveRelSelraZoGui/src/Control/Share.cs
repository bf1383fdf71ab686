using System;
using System.IO;

namespace WelveRel.SelraZo.Gui.Control
{
	/// <summary>
	/// A share of this computer: its name on the network and the local folder it shares.
	/// </summary>
	public class Share
	{
		private string _server;
		private string _netName;
		private string _path;
		private ShareType _shareType;

		/// <summary>
		/// Creates a share of the given computer.
		/// </summary>
		/// <param name="server">the computer's name</param>
		/// <param name="netName">the share's name on the network</param>
		/// <param name="path">the local folder it shares</param>
		/// <param name="shareType">the kind of share</param>
		public Share(string server, string netName, string path, ShareType shareType)
		{
			_server = server;
			_netName = netName;
			_path = path;
			_shareType = shareType;
		}

		/// <summary>
		/// The local folder that is shared.
		/// </summary>
		public string Path
		{
			get { return _path; }
		}

		/// <summary>
		/// True for a plain disk share; printers, devices, IPC and the hidden administrative
		/// shares (C$) are not used for paths.
		/// </summary>
		public bool IsFileSystem
		{
			get { return _shareType == ShareType.Disk && _path != null && _path.Length > 0; }
		}

		/// <summary>
		/// The share's folder as seen from the network, \\server\netName.
		/// </summary>
		public FileSystemInfo Root
		{
			get { return new DirectoryInfo(@"\\" + _server + @"\" + _netName); }
		}

		/// <summary>
		/// True when the path lies in the shared folder (case is ignored).
		/// </summary>
		public bool MatchesPath(string path)
		{
			if (!IsFileSystem || path == null || path.Length < _path.Length)
			{
				return false;
			}
			if (!path.Substring(0, _path.Length).ToLower().Equals(_path.ToLower()))
			{
				return false;
			}
			// "C:\media" shares "C:\media\a.avi" but not "C:\mediaold".
			return path.Length == _path.Length || _path.EndsWith(@"\") || path[_path.Length] == '\\' || path[_path.Length] == '/';
		}

		/// <summary>
		/// \\server\netName.
		/// </summary>
		public override string ToString()
		{
			return @"\\" + _server + @"\" + _netName;
		}
	}
}
