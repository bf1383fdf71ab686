using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;
using log4net;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// This class models the Spacegate projection system. The class inherits from ProjectionSystem containing all members for standard projection systems.
	/// </summary>
	public class Spacegate : ProjectionSystem
	{
		/// <summary>
		/// This string contains the path to the SpacegateControl.exe.
		/// </summary>
		protected string path;

		/// <summary>
		/// This constructor initializes the path to an empty string.
		/// </summary>
		public Spacegate() : base()
		{
			path = ""; // initially empty path
		}

		/// <summary>
		/// This property gets or sets the path to the SpacegateControl.exe.
		/// </summary>
		public string Path
		{
			get
			{
				return path;
			}
			set
			{
				path = value;
			}
		}

		/// <summary>
		/// Checks whether there is a process running with the same path as the SpacegateControl.exe.
		/// </summary>
		/// <returns>true if a process is found in the process lookup list</returns>
		private bool SpacegateControlIsRunning(string spacegateControlPath)
		{
			// search for the process
			Process[] processList = Process.GetProcesses();
			foreach(Process p in processList)
			{
				// Reading MainModule throws Win32Exception for processes this user cannot inspect,
				// so those are skipped instead of aborting the search.
				try
				{
					ProcessModule pm = p.MainModule;
					// The comparison uses the field path, not the spacegateControlPath argument.
					// It is an exact, case-sensitive string match.
					if(pm.FileName == path)
						return true;
				}
				catch(System.ComponentModel.Win32Exception)
				{
					// if the process needs elevated permissions (usually for all services), we can not access its filename.
					// -> just ignore it, we don't need/want it anyway
				}
				catch(InvalidOperationException) { } // the process ended after the list was taken
			}

			// process not found
			return false;
		}

		/// <summary>
		/// This function is a service procedure for starting the SpacegateControl process
		/// </summary>
		public void CheckAndOpenSpacegateControl()
		{
			//If we don't know the path to the SpacegateControl
			if(path == "")
			{
				string text = App.I18nHelper.GetStringIfDefined("mainform.projectorpage.missing.pathentry", "The spacegateControlPath property is not defined in the config file for the Spacegate ProjectionSystem. Thus there will be no reaction to commands sent from the Projector Mode view.");
				string caption = App.I18nHelper.GetString("messageBox.title.warning");
				MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// if SpacegateControl isn't running -> start it
			if(!SpacegateControlIsRunning(path))
			{
				// start the sgcontrol program
				Process SpacegateControlProcess = new Process();
				SpacegateControlProcess.StartInfo.FileName = path;
				try
				{
					SpacegateControlProcess.Start();
				}
					// if the file isn't there
				catch(System.ComponentModel.Win32Exception)
				{
					string message = App.I18nHelper.GetStringIfDefined("mainform.projectorpage.wrong.path", "The entry for spacegateControlPath seems to be incorrect (specified exe file has not been found). Please correct that in the file ") + App.ClusterConfigFileLocation;
					string caption = App.I18nHelper.GetString("messageBox.title.warning");
					MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				
				// wait until the program is visible
				DateTime start = DateTime.Now;
				do
				{
					System.Threading.Thread.Sleep(1);

					// give up after about 1 second
					if(DateTime.Now.Subtract(start).Seconds > 1) return;
				}
				while(!SpacegateControlIsRunning(path));
			}
		}

		/// <summary>
		/// This function calculates the checksum of the given command string.
		/// </summary>
		/// <param name="cmd">enhanced command string: takes entire constructed command incl. bytes 1-5 (byte 0 not used yet!)</param>
		/// <returns>checksum computed based on the command string</returns>
		public byte CalcSpacegateChecksum(byte[] cmd)
		{
			// add up command string bytes 1-5
			int checksum = (Convert.ToInt32(cmd[1]) + Convert.ToInt32(cmd[2]) + Convert.ToInt32(cmd[3]) + Convert.ToInt32(cmd[4]) + Convert.ToInt32(cmd[5])) % 256;

			// return low byte only
			return Convert.ToByte(checksum);
		}

	}
}
