using System;

namespace WelveRel.SelraZo.Communication.Common
{
	/// <summary>
	/// Represents exceptions that occur during network communication.
	/// </summary>
	public class NetworkException : Exception
	{
		/// <summary>
		/// Creates a new instance.
		/// </summary>
		/// <param name="message">The message which provides additional info about the exception occurance.</param>
		public NetworkException(string message) : base(message)
		{ }
		
		/// <summary>
		/// Creates a new instance.
		/// </summary>
		/// <param name="message">The message which provides additional info about the exception occurance.</param>
		/// <param name="innerException">The exception which occurred before.</param>
		public NetworkException(string message, Exception innerException) : base(message, innerException)
		{ }
	}
}
