/*
 * Plain holder pairing a TCP host address string with a port number.
 */
namespace WelveRel.SelraZo.Gui.Model
{
	public class TCPConnectionInfo
	{
		public string address;
		public int port;
	}
}
