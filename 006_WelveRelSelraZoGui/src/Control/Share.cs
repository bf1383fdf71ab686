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
		/// True when the path is a network path of this share, \\server\netName or below it
		/// (case is ignored).
		/// </summary>
		public bool MatchesPath(string path)
		{
			return IsFileSystem && StartsWithFolder(path, ToString());
		}

		/// <summary>
		/// The network path of a local path in the shared folder, e.g. "C:\media\a.avi" to
		/// "\\server\media\a.avi"; null for a path outside it.
		/// </summary>
		public string LocalPathToUnc(string path)
		{
			if (!IsFileSystem || !StartsWithFolder(path, _path))
			{
				return null;
			}
			string rest = path.Substring(_path.Length);
			if (rest.Length > 0 && rest[0] != '\\' && rest[0] != '/')
			{
				rest = "\\" + rest;
			}
			return ToString() + rest;
		}

		/// <summary>
		/// True when the path is the folder or lies below it: "C:\media" holds "C:\media\a.avi"
		/// but not "C:\mediaold".
		/// </summary>
		private static bool StartsWithFolder(string path, string folder)
		{
			if (path == null || folder == null || folder.Length == 0 || path.Length < folder.Length)
			{
				return false;
			}
			if (!path.Substring(0, folder.Length).ToLower().Equals(folder.ToLower()))
			{
				return false;
			}
			return path.Length == folder.Length || folder.EndsWith("\\") || path[folder.Length] == '\\' || path[folder.Length] == '/';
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
