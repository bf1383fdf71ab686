using System.Collections;

namespace CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster
{
	public class Globals
	{
		/// <summary>
		/// Overwritten by ClusterConfig when the Cluster element has a univiewWindowTitle
		/// attribute.
		/// </summary>
		public static string univiewWindowTitle = "SCISS Uniview";
		
		public static bool univiewIsRunning = false;

		/// <summary>
		/// Set when the configuration names a time code reader, which enables SMPTE triggers.
		/// </summary>
		public static bool timecodeReaderAvailable = false;
		
		public static System.Collections.ArrayList analogDevices = new System.Collections.ArrayList();
		
		public static System.Collections.ArrayList deviceIndices = new System.Collections.ArrayList();

		public static System.Collections.IList externalDeviceCommands = new System.Collections.ArrayList();
			
		public Globals()
		{
		}
	}
}
