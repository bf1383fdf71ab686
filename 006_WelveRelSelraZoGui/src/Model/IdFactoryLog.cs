using System;
using System.Collections;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Container class for logging ids of created show objects.
	/// </summary>
	public class IdFactoryLog
	{
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region fields

		/// <summary>
		/// the Logs get stored within an arraylist
		/// </summary>
		private IList _logs = new ArrayList();

		#endregion

		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region properties

		/// <summary>
		/// get the list of Logs
		/// </summary>
		public IList LoggedObjects
		{
			get
			{
				// Hands out the live list, so callers can add or remove entries without the
				// duplicate check.
				return _logs;		
			}		
		}

		/// <summary>
		/// returns the amount of Loggs
		/// </summary>
		public int CountLogs
		{
			get
			{
				return _logs.Count;
			}		
		}
		#endregion

		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region methods

		/// <summary>
		/// adds a new ShowObject oject to the log
		/// </summary>
		public void AddLog(ShowObjectBase obj)
		{
			// Each object is logged once; adding the same instance again is ignored, so CountLogs
			// counts distinct objects. Contains uses Equals, which makes the check linear in the
			// log size.
			if (!_logs.Contains(obj))
			{
				_logs.Add(obj);
			}
		}

		#endregion
	}
}
