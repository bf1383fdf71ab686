/*
 * Hidden WinForms form that owns the service for its lifetime and shows only a tray icon with a
 * Close menu. The constructor creates the service before the designer controls are built. Closing
 * from the menu ends the application's message loop, and disposal releases the tray icon, the
 * service and the component container.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using WelveRel.SelraZo.Communication.Service;
using System.Net;

namespace WelveRel.SelraZo.RemoteComputerService
{
	/// <summary>
	/// Hidden form that hosts the service and its system tray icon.
	/// </summary>
	public class RemoteServiceForm : System.Windows.Forms.Form
	{
		private const string SYSTEM_TRAY_BALLON_PREFIX = "PowerDome-RemotingService";
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.NotifyIcon systemTrayIcon;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem menuItemClose;

		private static readonly ILog log = LogManager.GetLogger( MethodInfo.GetCurrentMethod().DeclaringType );

		/// <summary>
		/// Created by the constructor from the endpoint, and disposed and cleared in Dispose so a
		/// second disposal skips it.
		/// </summary>
		private WelveRel.SelraZo.Communication.Service.Service service = null;

		public RemoteServiceForm( IPEndPoint localEndPoint )
		{
			service = new WelveRel.SelraZo.Communication.Service.Service( localEndPoint );
			
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed members are released only on explicit disposal, not during finalization.
			if( disposing )
			{
				if ( systemTrayIcon != null )
				{
					// The tray icon is disposed explicitly so it leaves the notification area when
					// the form goes.
					systemTrayIcon.Dispose();
				}
				if ( service != null )
				{
					service.Dispose();
					service = null;
				}
				if (components != null) 
				{
					components.Dispose();
					components = null;
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( RemoteServiceForm ) );
			this.systemTrayIcon = new System.Windows.Forms.NotifyIcon( this.components );
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemClose = new System.Windows.Forms.MenuItem();
			// 
			// systemTrayIcon
			// 
			this.systemTrayIcon.ContextMenu = contextMenu;
			this.systemTrayIcon.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "systemTrayIcon.Icon" ) ) );
			this.systemTrayIcon.Text = "";
			this.systemTrayIcon.Visible = true;
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
																						 this.menuItemClose} );
			// 
			// menuItemClose
			// 
			this.menuItemClose.Index = 0;
			this.menuItemClose.Text = "Close";
			this.menuItemClose.Click += new System.EventHandler( this.menuItemClose_Click );
			// 
			// RemoteServiceForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.ClientSize = new System.Drawing.Size( 292, 266 );
			this.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) );
			this.Name = "RemoteServiceForm";
			this.ShowInTaskbar = false;

		}
		#endregion

		protected override void OnVisibleChanged( EventArgs e )
		{
			// Hide runs on every visibility change, so the form never stays on screen even when
			// the message loop shows it; only the tray icon remains.
			Hide();
			base.OnVisibleChanged( e );
		}
		
		private void menuItemClose_Click( object sender, System.EventArgs e )
		{
			// Closing the form passed to Application.Run ends the message loop, and Dispose then
			// releases the service and the tray icon.
			Close();
			Dispose();
		}

		string GetAssemblyNameAndVersion()
		{
			AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
			return string.Format("{0}{1}", SYSTEM_TRAY_BALLON_PREFIX, assemblyName.Version);
		}
	}
}
