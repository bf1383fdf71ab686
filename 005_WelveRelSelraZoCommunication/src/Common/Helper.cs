using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security;

using log4net;

namespace WelveRel.SelraZo.Communication.Common
{
	/// <summary>
	/// Provides helper methods for common proceedings.
	/// </summary>
	public abstract class Helper
	{
		#region members
		/// <summary>
		/// Logging framework
		/// </summary>
		private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// A list of all IP addresses of all network interfaces to check if an address is local or not.
		/// </summary>
		private static IPAddress[] localIPAddressList = GetLocalIPAddressList();
		#endregion

		/// <summary>
		/// Checks if the object has already been disposed and throws an exception if true.
		/// </summary>
		/// <param name="isDisposed">True if the object has been disposed.</param>
		/// <exception cref="System.ObjectDisposedException">The object has already been disposed.</exception>
		public static void HandleDispositionAsException(bool isDisposed)
		{
			if (isDisposed)
			{
				StackTrace stackTrace = new StackTrace();
				StackFrame stackFrame = stackTrace.GetFrame(1);
				string errorMsg = string.Format("It was tried to use the interface of '{0}' after disposition.", stackFrame.GetMethod().DeclaringType);
				log.Error(errorMsg);
				throw new ObjectDisposedException(errorMsg);
			}
		}
		
		/// <summary>
		/// Checks if the argument is 'null' and throws an exception if true.
		/// </summary>
		/// <param name="argument">The argument to check for 'null'.</param>
		/// <exception cref="System.ArgumentNullException">Uh-ohh. The arguments is 'null'</exception>
		public static void HandleArgumentNullAsException(object argument)
		{
			if (argument == null)
			{
				// Frame 1 is the caller, so the message names the method that got the null
				// argument.
				StackTrace stackTrace = new StackTrace();
				StackFrame stackFrame = stackTrace.GetFrame(1);
				System.Reflection.MethodBase method = stackFrame.GetMethod();
				string errorMsg = string.Format("Method '{0}' was called with a 'null'-value as argument, which is invalid.", method.Name);
				log.Error(errorMsg);
				throw new ArgumentNullException(errorMsg);
			}
		}

		/// <summary>
		/// Checks if the argument is 'null' or a string of length zero and throws an exception if true. 
		/// </summary>
		/// <param name="argument">The argument to check for 'null' or a string of length zero.</param>
		/// <exception cref="System.ArgumentException">The argument can not be 'null' or an empty string.</exception>
		public static void HandleEmptyStringArgumentAsException(string argument)
		{
			if (argument == null || argument.Length < 1)
			{
				StackTrace stackTrace = new StackTrace();
				StackFrame stackFrame = stackTrace.GetFrame(1);
				System.Reflection.MethodBase method = stackFrame.GetMethod();
				string errorMsg = string.Format("Method '{0}' was called with an empty (null or length is 0) string argument, which is invalid.", method.Name);
				log.Error(errorMsg);
				throw new ArgumentException(errorMsg);
			}
		}
		
		/// <summary>
		/// Checks if the argument is 'null' and returns an empty string if true.
		/// </summary>
		/// <param name="argument">The argument to check for 'null'.</param>
		public static string HandleNullAsEmptyString(string argument)
		{
			if (argument == null)
			{
				return string.Empty;
			}
			return argument;
		}
	

		/// <summary>
		/// Checks if an IP address is a local address
		/// </summary>
		/// <param name="address">The IP address to check</param> 
		/// <returns>True if the IP address is local, else False</returns>
		public static bool IsLocalIPAddress(IPAddress address)
		{
			if (address == null)
			{
				return false;
			}
			foreach (IPAddress ipAddress in localIPAddressList)
			{
				if (ipAddress.Equals(address))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Retrieves all IP addresses of all network devices, which were assigned to localhost.
		/// </summary>
		/// <returns>A list of IP addresses, which can be used for client-server communication.</returns>
		public static IPAddress[] GetLocalIPAddressList()
		{
			IPAddress[] localIPAddresses=null;
			try
			{
				IPHostEntry hostEntry = Dns.GetHostByName(Dns.GetHostName());
				// One extra slot so the loopback address comes first, followed by the DNS
				// addresses, e.g. two host addresses give an array of three.
				localIPAddresses = new IPAddress[hostEntry.AddressList.Length + 1];
				//The IP address 127.0.0.1 represents the local machine
				localIPAddresses[0] = IPAddress.Parse("127.0.0.1");
				Array.Copy(hostEntry.AddressList, 0, localIPAddresses, 1, hostEntry.AddressList.Length);
			}
			catch (SecurityException securityEx)
			{
				string errorMsg = "The rights for the Service are not adequate for Domain Service (DNS) Requests. Please contact your system administrator.";
				log.Error(errorMsg, securityEx);
				throw new NetworkException(errorMsg, securityEx);
			}
			catch (Exception ex)
			{
				string errorMsg = "The Domain Service (DNS) requests for your local IP addresses has failed. Could not detect local IP addresses. Maybe DNS is not configured? Please contact your system administrator.";
				log.Error(errorMsg,ex);
				throw new NetworkException(errorMsg, ex);
			}
			return localIPAddresses;
		}
		
		/// <summary>
		/// Checks if a file exists and throws an exception if not.
		/// </summary>
		/// <param name="path">The path of the file.</param>
		/// <exception cref="System.IO.FileNotFoundException">Uh-ohh. The requested file was not found.</exception>
		public static void HandleMissingFileAsException(string path)
		{
			if (!System.IO.File.Exists(path))
			{
				throw new FileNotFoundException(string.Format("'{0} not found.'", path));
			}
		}
		
		/// <summary>
		/// Checks if a directory exists and throws an exception if not.
		/// </summary>
		/// <param name="path">The path of the directory.</param>
		/// <exception cref="System.IO.DirectoryNotFoundException">Uh-ohh. The requested directory was not found.</exception>
		public static void HandleMissingDirectoryAsException(string path)
		{
			if (!System.IO.Directory.Exists(path))
			{
				throw new DirectoryNotFoundException(string.Format("'{0} not found.'", path));
			}
		}
	}
}
