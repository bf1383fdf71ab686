using System;

namespace WelveRel.SelraZo.Communication.Cluster
{
	/// <summary>
	/// Represents errors that occur during cluster communication.
	/// </summary>
	public class ClusterException : Exception
	{
		/// <summary>
		/// Creates a new instance.
		/// </summary>
		/// <param name="message">The message which provides additional info about the exception occurance.</param>
		public ClusterException(string message) : base(message)
		{ }

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		/// <param name="message">The message which provides additional info about the exception occurance.</param>
		/// <param name="innerException">The exception which occurred before.</param>
		public ClusterException(string message, Exception innerException) : base(message, innerException)
		{ }
	}
}
