namespace WelveRel.SelraZo.Communication.Common
{
	/// <summary>
	/// Severity of a <see cref="UserMessage"/>. The values are ordered (a console shows a message
	/// at or above its threshold) and match the entries of the GUI's log level box.
	/// </summary>
	public enum UserMessageLevel
	{
		/// <summary>Debug output.</summary>
		Debug = 0,
		/// <summary>Information.</summary>
		Info = 1,
		/// <summary>Warning.</summary>
		Warning = 2,
		/// <summary>Error.</summary>
		Error = 3,
		/// <summary>Fatal error.</summary>
		Fatal = 4
	}

	/// <summary>
	/// Handler of a message for the user.
	/// </summary>
	public delegate void UserMessageEventHandler(UserMessage userMessage);
}
