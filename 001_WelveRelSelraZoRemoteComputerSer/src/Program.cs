/*
 * Starts the remote service: it loads log4net settings from the executable's .config file and
 * checks for other running copies of the same executable, offering to stop them. It then takes the
 * IP address and optional port from the command line, or finds the single local address by DNS. It
 * checks both values before running a hidden tray form that hosts the service on that endpoint
 * until the form closes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WelveRel.SelraZo.Communication.Common;
using WelveRel.SelraZo.Communication.Service;
using log4net;
using log4net.Config;
using System.Diagnostics;
using System.Net;

namespace WelveRel.SelraZo.RemoteComputerService
{
	internal class Program
	{
		/// <summary>
		/// The logger is named after the declaring type, so log4net settings can target this class
		/// by name.
		/// </summary>
		private static readonly ILog log = LogManager.GetLogger( MethodInfo.GetCurrentMethod().DeclaringType );

		[STAThread]
		static void Main(string[] args)
		{
			// Logging is configured only when a config file exists next to the executable, and
			// before any log call, so that earlier messages reach the configured appenders.
			string assemblyPath = Path.ChangeExtension( Application.ExecutablePath, ".config" );
			if (File.Exists(assemblyPath))
			{
				// configure log4net
				DOMConfigurator.Configure( new FileInfo( assemblyPath ) );
			}

			string processName = Path.GetFileNameWithoutExtension( Application.ExecutablePath );
			Process currentProcess = Process.GetCurrentProcess();
			// The list includes the current process, so a length above 1 means at least one other
			// copy with the same file name is running; the prompt reports length minus one.
			Process[] processes = Process.GetProcessesByName( processName );
			if ( currentProcess != null && processes != null && processes.Length > 1 )
			{
				// more than 1 process found, ask user
				string messageTxt = string.Format( "It was detected that {0} instance(s) of '{1}' is/are allready started. Should this other running services closed before?",
					processes.Length - 1, processName );
				// Yes stops the other copies and continues, No starts this copy alongside them,
				// and Cancel exits without starting.
				DialogResult hasFoundBackendAlready = MessageBox.Show( messageTxt,
					"SeldeZo Service Question",
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question );
				switch ( hasFoundBackendAlready )
				{
					case DialogResult.No:
						break;
					case DialogResult.Yes:
						foreach ( Process process in processes )
						{
							// The current process is in the list too and must be skipped, or it
							// would stop itself.
							if ( process.Id != currentProcess.Id )
							{
								if ( log.IsInfoEnabled )
									log.InfoFormat( "Shutting down running service process with processID='{0}'", process.Id );
								// A graceful close is tried first; when no close message can be
								// posted to a main window, the process is killed and given up to
								// one second to exit before the loop moves on.
								if ( !process.CloseMainWindow() )
								{
									process.Kill();
									process.WaitForExit( 1000 );
								}
							}
						}
						break;
					case DialogResult.Cancel:
						// cancel job
						return;
				}
			}
			// run

			string s = string.Format( "SeldeZo Remote Service Version {0} gets started.", Assembly.GetExecutingAssembly().GetName().Version );
			log.Info( s );
			// Accepted forms are no arguments, an address alone, or an address and a port.
			if ( args.Length > 2 )
			{
				String infoTxt = "You have specified more than 2 arguments. Please start with RemotingService.exe <DeviceIP> <Port> (e.g. RemotingService.exe 192.168.222.1 22333)";
				log.Info( infoTxt );
				MessageBox.Show( infoTxt, "SeldeZo Remote Service Info", MessageBoxButtons.OK, MessageBoxIcon.Information ) ;
				return;
			}
			else if ( args.Length < 1 )
			{
				// no IP address given, check if there is only one ipv4 IP address on local machine and take this one
				IPAddress[] ipAddresses = new IPAddress[ 0 ];
				try
				{
					// With no arguments the address must be unambiguous, so only a host name that
					// resolves to exactly one address is used automatically.
					IPHostEntry hostEntry = Dns.GetHostByName( Dns.GetHostName() );
					ipAddresses = hostEntry.AddressList;
				}
				catch ( System.Security.SecurityException e )
				{
					string errorMessage = "The rights for the Service are not adequate for Domain Service (DNS) Requests. Please contact your system administrator.";
					log.Info( errorMessage, e );
					MessageBox.Show( errorMessage, "SeldeZo Remote Service Info", MessageBoxButtons.OK, MessageBoxIcon.Information ) ;
					return;
				}
				catch ( Exception e )
				{
					string errorMessage = "The Domain Service (DNS) Requests for your local IP addresses has failed. Could not detect your local IP addresses. Maybe DNS is not configured? Please contact your system administrator.";
					log.Info( errorMessage, e );
					MessageBox.Show( errorMessage, "SeldeZo Remote Service Info", MessageBoxButtons.OK, MessageBoxIcon.Information ) ;
					return;
				}
				if ( ipAddresses.Length == 0 )
				{
					string errorMessage = "The Domain Service (DNS) Requests for your local IP addresses has returned no local IP address. But this service requires at least one configured IPv4 network device. Please contact your system administrator.";
					log.Info( errorMessage );
					MessageBox.Show( errorMessage, "SeldeZo Remote Service Info", MessageBoxButtons.OK, MessageBoxIcon.Information ) ;
					return;
				}
				if ( ipAddresses.Length > 1 )
				{
					String infoTxt = "Your system has more than one local IP address, please specify which one to take. (e.g. RemoteService.exe 192.168.222.1)\nAvailable IP addresses on your system: ";
					foreach ( IPAddress ip in ipAddresses )
					{
						infoTxt += string.Format( "[{0}] ", ip.ToString() );
					}
					log.Info( infoTxt );
					MessageBox.Show( infoTxt, "SeldeZo Remote Service Info", MessageBoxButtons.OK, MessageBoxIcon.Information ) ;
					return;
				}
				// The detected address replaces the empty argument array, so the parsing below
				// handles both cases the same way.
				args = new string[]{ ipAddresses[ 0 ].ToString() };
			}
			IPAddress serviceIpAddress;
			try
			{
				// Any parse failure, including an empty string, is reported and ends the program.
				serviceIpAddress = IPAddress.Parse( args[ 0 ] );
			}
			catch ( Exception )
			{
				String infoTxt = String.Format( "'{0}' could not been interpreted as an IP address. It must be in the form of e.g. '192.168.222.10'. Please correct or ask your system administrator.", args[ 0 ] );
				log.Info( infoTxt );
				MessageBox.Show( infoTxt, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information );
				return;
			}
			// The default port is used as given; only a port taken from the second argument goes
			// through the range check below.
			int servicePort = StaticInfoProvider.DefaultRemoteServicePort;
			// a port is only read if a second argument is given
			if ( args.Length > 1 )
			{
				try
				{
					servicePort = Int32.Parse( args[ 1 ] );
				}
				catch ( Exception )
				{
					String infoTxt = String.Format( "'{0}' could not been interpreted as an port value. It must be in the form of e.g. '22333'. Please correct or ask your system administrator.", args[ 1 ] );
					log.Info( infoTxt );
					MessageBox.Show( infoTxt, "SeldeZo Remote Service Info", MessageBoxButtons.OK, MessageBoxIcon.Information );
					return;
				}
				// With MinPort 0 and MaxPort 65535 the accepted range is 1025 to 65534; for
				// example, "1024" and "65535" are rejected and "1025" is accepted.
				if ( servicePort < IPEndPoint.MinPort + 1025 || servicePort > IPEndPoint.MaxPort - 1 )
				{
					String infoTxt = String.Format( "'{0}' is not a valid port value. It must be in the range of '{1}'..'{2}'. Please correct or ask your system administrator.", servicePort, IPEndPoint.MinPort + 1025, IPEndPoint.MaxPort - 1 );
					log.Info( infoTxt );
					MessageBox.Show( infoTxt, "SeldeZo Remote Service Info", MessageBoxButtons.OK, MessageBoxIcon.Information );
					return;
				}
			}
			try
			{
				IPEndPoint localEndPoint = new IPEndPoint( serviceIpAddress, servicePort );
				// The form builds the service in its constructor, so problems with the endpoint
				// can surface here as well as from the message loop; Run returns once the form is
				// closed.
				Application.Run( new RemoteServiceForm( localEndPoint ) );
			}
			catch ( System.IO.IOException e )
			{
				String errorMessage = "Could not start service. Maybe the specified IP address is not a local address or the service is allready running.";
				log.Error( errorMessage, e );
				MessageBox.Show( errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch ( System.Net.Sockets.SocketException e )
			{
				String errorMessage = "Could not start service. Maybe the specified IP address is not a local address (check with 'ipconfig.exe')\nor a program is allready running on the same port.";
				log.Error( errorMessage, e );
				MessageBox.Show( errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch ( Exception e )
			{
				string infoTxt = string.Format( "{0}", e.Message );
				log.Error( infoTxt, e );
				MessageBox.Show( e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			// The shutdown message is also written after a caught startup error, because every
			// catch block falls through to this point.
			if ( log.IsInfoEnabled )
				log.Info( "SeldeZo Remote Service has shutdown successfully." );
		}
	}
}
