/*
 * Signals a missing message key; GetStringIfDefined catches it to return its default.
 */
using System;

namespace WelveRel.SelraZo.I18n
{
	public class ResourceException : Exception
	{
		public ResourceException()
		{
		}

		/// <summary>
		/// I18nHelper passes the localized not-found text, or the bare key if that text is missing.
		/// </summary>
		public ResourceException(string message) : base(message)
		{
		}
	}
}
