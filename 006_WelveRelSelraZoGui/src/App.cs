using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using log4net;
using log4net.Config;

using I18n = WelveRel.SelraZo.I18n;
using Control = WelveRel.SelraZo.Gui.Control;
using View = WelveRel.SelraZo.Gui.View;

namespace WelveRel.SelraZo.Gui
{
	/// <summary>
	/// This class provides the entry point for the Gui. It is a helper
	/// class which provides additional functions which can be used by single
	/// components within the GUI.
	/// </summary>
	public class App
	{
		/// <summary>
		/// The app version suffix which will be added to the version number.
		/// </summary>
		public const string APP_VERSION_SUFFIX = ".0";

		/// <summary>
		/// log4net logger.
		/// </summary>
		private static ILog _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
		private static I18n.I18nHelper _i18nHelper = null;
		private static string _clusterConfigFile = null;
		private static string _applicationTitle = null;
		private static Control.Controller _controller;

		/// <summary>
		/// The main form of the application.
		/// </summary>
		public static View.MainForm form;

		/// <summary>
		/// This is created lazily because static fields elsewhere read it during type
		/// initialization.
		/// </summary>
		public static I18n.I18nHelper I18nHelper
		{
			get
			{
				if (_i18nHelper == null)
				{
					_i18nHelper = new I18n.I18nHelper();
				}
				return _i18nHelper;
			}
		}
		
		/// <summary>
		/// The location of the cluster config file (including its name).
		/// </summary>
		public static string ClusterConfigFileLocation
		{
			get
			{
				if (_clusterConfigFile != null)
				{
					return _clusterConfigFile;
				}
				// The default is Config.xml next to the executable, used until the -config option
				// sets a path.
				return 
					Path.GetDirectoryName(Application.ExecutablePath) +
					Path.DirectorySeparatorChar +
					"Config.xml";
			}
			set
			{
				_clusterConfigFile = value;
			}
		}

		public static Icon Icon
		{
			get
			{
				if (Form.ActiveForm != null)
				{
					return Form.ActiveForm.Icon;
				}
				return null;
			}
		}

		/// <summary>
		/// The version of the app which consists of the assembly's version plus a postfix.
		/// </summary>
		public static string ApplicationVersion
		{
			get
			{
				AssemblyName name = Assembly.GetExecutingAssembly().GetName();
				return
					name.Version.Major + "." +
					name.Version.Minor + "." + 
					name.Version.Build + APP_VERSION_SUFFIX;
			}
		}

		/// <summary>
		/// The application title which also contains the version string.
		/// </summary>
		public static string ApplicationTitle
		{
			get
			{
				if (_applicationTitle == null)
				{
					Assembly exeAssembly = Assembly.GetExecutingAssembly();

					_applicationTitle = "SelraZo";
					foreach (Attribute attrib in exeAssembly.GetCustomAttributes(true))
					{
						if (attrib is AssemblyTitleAttribute)
							_applicationTitle = (attrib as AssemblyTitleAttribute).Title;
					}

					_applicationTitle += " " + ApplicationVersion;
				}
				return _applicationTitle;
			}
		}

		/// <summary>
		/// The controller.
		/// </summary>
		public static Control.Controller Controller
		{
			get
			{
				return _controller;
			}
		}

		#region device switch
		private static string _currentDevice;

		/// <summary>
		/// The currently selected device.
		/// </summary>
		public static string CurrentDevice
		{
			get
			{
				return _currentDevice;
			}
			set
			{
				_currentDevice = value;
			}
		}
		#endregion
		/// <summary>
		/// Main entry point into the GUI.
		/// </summary>
		[STAThread]
		public static int Main(string[] cmdLine)
		{
			try
			{
				// The splash screen is shown before logging is configured, so messages logged
				// before the next step use the default log4net setup.
				View.SplashScreen.Instance.Show();
				View.SplashScreen.Instance.SetInfoText(
					I18nHelper.GetString("splashScreen.loading.configurations"));

				// init log4net
				string configFile = Path.ChangeExtension(Application.ExecutablePath, ".config");
				if (File.Exists(configFile)) 
				{
					DOMConfigurator.Configure(new FileInfo(configFile));
				}

				string welcomeString = String.Format("PowerDome Show GUI Version {0} gets started.",
					Assembly.GetExecutingAssembly().GetName().Version);
				_log.Info(welcomeString);
		
				for (int i = 0; i < cmdLine.Length; i++) 
				{
					// The option is matched case-insensitively. A trailing -config with no value
					// is ignored, and when the option is repeated the last value wins.
					if ("-config".Equals(cmdLine[i].ToLower()) && i < cmdLine.Length - 1) 
					{
						ClusterConfigFileLocation = cmdLine[++i];
					} 
				}

				// allow processing of messages
				Application.DoEvents();

				View.SplashScreen.Instance.SetInfoText(
					I18nHelper.GetString("splashScreen.initializing.user.interface"));
				form = new View.MainForm();

				View.SplashScreen.Instance.SetInfoText(
					I18nHelper.GetString("splashScreen.integrating.application.modules"));
				_controller = new Control.Controller(form);

				Application.Run(form);

				return 0;
			}
			catch(Exception e)
			{
				string message = 
					I18nHelper.GetString("exception.unhandled.program.terminates", "\r\n");
				message += e.Message;
				_log.Fatal(message, e);
				string title = I18nHelper.GetString("messageBox.title.error");
				MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return -1;
			}
		}

		public static string GetConfigPath()
		{
			string path = ClusterConfigFileLocation;

			// This assumes the path contains ".xml" (case-sensitive) and a backslash before it.
			// Without a backslash the index runs below zero and throws. The returned directory
			// ends with a backslash.
			int indexOfXML = path.IndexOf(".xml");
			char character;

			do
			{
				character = path[indexOfXML--];
			} while(character != '\\');

			string cfgPath = path.Substring(0, indexOfXML + 1);
			cfgPath += '\\';

			return cfgPath;
		}
	}
}
