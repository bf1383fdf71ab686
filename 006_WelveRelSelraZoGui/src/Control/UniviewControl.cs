/*
 * Provides one shared object that holds a copy of the play cursor, a pre-seek time and a pre-seek
 * chapter, and passes player commands on to the controller. The controller can only be set, not
 * read, and must be assigned before commands are sent. ExecutePlayerCommandDirectly forwards a
 * command only when the cursor's current chapter contains "UniviewRef". Any exception inside it is
 * caught and dropped, so the call then does nothing.
 */
using System;
using System.Xml.Schema;
using WelveRel.SelraZo.Gui.Model;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Reflection;

using System.Diagnostics.CodeAnalysis;

namespace WelveRel.SelraZo.Gui.Control {
	/// <summary>
	/// to communicate with uniview directly
	/// </summary>
	public sealed class UniviewControl
	{
		public Controller Controller {
			set { 
				controller = value;
			}
		}
		public Gui.View.PlayCursor PlayCursorCopy {
			get {
				return playCursorCopy;
			}
			set {
				playCursorCopy = value;
			}
		}
		public float PreSeekTime {
			get {
				return preSeekTime;
			}
			set {
				preSeekTime = value;
			}
		}
		public string PreSeekChapter {
			get {
				return preSeekChapter;
			}
			set {
				preSeekChapter = value;
			}
		}

		// Singleton implementation
		public static UniviewControl Instance {
			get {
				return instance;
			}
		}


		// Call a command directly
		public void ExecutePlayerCommandDirectly(string cmd){
			try{
				if(playCursorCopy.CurrentChapter.Contains("UniviewRef")) {
					controller.ExecutePlayerCommandDirectly(cmd);
				}
			} catch (Exception){
			}
		}
	
		// members
		private Controller		controller;
		private Gui.View.PlayCursor playCursorCopy;
		private float preSeekTime;
		private string preSeekChapter;
		private static log4net.ILog log;

		#region Singleton Implementation
		static UniviewControl() {
			// The logger is keyed to this class's own type, found by reflection from the static
			// constructor.
			log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		}
		private UniviewControl(){
			// Explicit private constructor.
		}

		/// <summary>
		/// Built once when the type is first used; the private constructor keeps other code from
		/// making more instances.
		/// </summary>
		private static readonly UniviewControl instance = new UniviewControl();
		#endregion
	}
}
