namespace CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster
{
	/// <summary>
	/// Summary description for DeviceList.
	/// </summary>
	public class DeviceList
	{
		
		/// <summary>
		/// Static and shared by every configuration load in the process; the constructor adds
		/// nothing.
		/// </summary>
		public static System.Collections.ArrayList devices = new System.Collections.ArrayList();
		
		public DeviceList()
		{
			
		}
	}
}
