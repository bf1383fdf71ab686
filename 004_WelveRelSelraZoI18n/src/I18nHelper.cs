using System;
using System.Resources;
using System.Reflection;
using log4net;

namespace WelveRel.SelraZo.I18n
{
	/// <summary>
	/// Resolves message texts from the "resources.Messages" resource set of the assembly that first
	/// calls GetString or GetStringIfDefined.
	/// </summary>
	public class I18nHelper 
	{
		public const string RESOURCE_BASE_NAME =  "resources.Messages";
		public const string EXCEPTION_ARGUMENT_NULL = "exception.argument.null";
		public const string EXCEPTION_RESOURCE_NOT_FOUND = "exception.resource.not.found";

		public string GetString(string identifierKey, params object[] list)
		{
			if (_resmgr == null)
			{

                // Created lazily on first lookup, so the calling assembly at that moment fixes the
                // resource source for this instance.
                _resmgr = new ResourceManager(RESOURCE_BASE_NAME, 
				Assembly.GetCallingAssembly()); 
			}
			if (identifierKey == null ) 
			{
				throw new ArgumentNullException(GetString(EXCEPTION_ARGUMENT_NULL));
			}
			

			string retVal = _resmgr.GetString(identifierKey);


			if (retVal == null)
			{
				_log.Warn("No message with the key '" +
					identifierKey + "' found in the resources.");                 
				throw new ResourceException(identifierKey == EXCEPTION_RESOURCE_NOT_FOUND
					? identifierKey : GetString(EXCEPTION_RESOURCE_NOT_FOUND));
			}


			// Formatting runs only when arguments are given, so a text holding literal braces is
			// returned unchanged without them.
			if (list.Length > 0) return String.Format(retVal, list); 
			else return retVal ;
		}

		public string GetStringIfDefined(string identifierKey, 
			string defaultString, params object[] list)
		{
			string retVal;

			// A first lookup made here must fix the caller's assembly, not this one.
			if (_resmgr == null)
			{
				_resmgr = new ResourceManager(RESOURCE_BASE_NAME, Assembly.GetCallingAssembly());
			}
 
			try {
				// Arguments are withheld here so they are applied once below, to either the found
				// or the default text.
				retVal = GetString(identifierKey);
			}
			catch (ResourceException) {
				retVal = defaultString;
			}

			if (list.Length > 0) return String.Format(retVal, list ); 
			else return retVal ;
		}

		/// <summary>
		/// Converts a number read from the message texts (such as "zooming.factor") to a double.
		/// The texts write numbers with a point as decimal separator in every language.
		/// </summary>
		public double StringToDouble(string numberText)
		{
			return Double.Parse(numberText, System.Globalization.CultureInfo.InvariantCulture);
		}

		private ILog _log = LogManager.GetLogger(typeof(I18nHelper));     
	
		protected ResourceManager _resmgr = null;
	}
}
