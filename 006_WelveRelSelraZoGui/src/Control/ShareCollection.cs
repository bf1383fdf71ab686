using System;
using System.Collections;
using System.Management;

using log4net;

namespace WelveRel.SelraZo.Gui.Control
{
	/// <summary>
	/// The shares this computer reports. Windows reports them through WMI (Win32_Share); other
	/// platforms report none, and paths then stay as they are.
	/// </summary>
	public class ShareCollection : ReadOnlyCollectionBase
	{
		private static ILog _log = LogManager.GetLogger(typeof(ShareCollection));

		/// <summary>
		/// The shares of this computer.
		/// </summary>
		public static ShareCollection LocalShares
		{
			get
			{
				ShareCollection shares = new ShareCollection();
				if (!IsWindows)
				{
					return shares;
				}
				try
				{
					ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Name, Path, Type FROM Win32_Share");
					foreach (ManagementObject share in searcher.Get())
					{
						shares.InnerList.Add(new Share(Environment.MachineName, (string)share["Name"], (string)share["Path"],
							(ShareType)unchecked((int)(uint)share["Type"])));
					}
				}
				catch (Exception e)
				{
					_log.Warn("The local shares could not be read", e);
				}
				return shares;
			}
		}

		/// <summary>
		/// The UNC form of a path: on a network drive, e.g. "Z:\show\a.avi" to
		/// "\\server\media\show\a.avi", or in a shared folder of this computer, e.g.
		/// "C:\media\a.avi" to "\\thispc\media\a.avi"; empty for any other path or when it
		/// cannot be told.
		/// </summary>
		public static string PathToUnc(string path)
		{
			if (!IsWindows || path == null || path.Length < 2 || !char.IsLetter(path[0]) || path[1] != ':')
			{
				return string.Empty;
			}
			try
			{
				string drive = path.Substring(0, 2).ToUpper();
				ManagementObjectSearcher searcher = new ManagementObjectSearcher(
					"SELECT ProviderName FROM Win32_LogicalDisk WHERE DriveType = 4 AND DeviceID = '" + drive + "'");
				foreach (ManagementObject disk in searcher.Get())
				{
					string provider = (string)disk["ProviderName"];
					if (provider != null && provider.Length > 0)
					{
						return provider.TrimEnd('\\') + path.Substring(2);
					}
				}
			}
			catch (Exception e)
			{
				_log.Warn("The network path of " + path + " could not be read", e);
			}

			// The share of the innermost shared folder holding the path.
			string unc = string.Empty;
			int sharedLength = -1;
			foreach (Share share in LocalShares)
			{
				string shareUnc = share.LocalPathToUnc(path);
				if (shareUnc != null && share.Path.Length > sharedLength)
				{
					unc = shareUnc;
					sharedLength = share.Path.Length;
				}
			}
			return unc;
		}

		private static bool IsWindows
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}
	}
}
