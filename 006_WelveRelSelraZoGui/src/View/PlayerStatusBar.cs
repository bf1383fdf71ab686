/*
 * Provides a one-line player status bar. On the left are a "Status:" caption, the status text, a
 * dark separator between two padding panels, and the play-cursor time. The user-session time is
 * docked on the right, and margin panels sit at both edges. Public properties and setters write
 * straight into these labels and panels. Null or empty text is replaced by a run of spaces, and
 * SetUserTime and SetCursorTime format time values through ZoomTimeManager before display.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WelveRel.SelraZo;

#endregion

namespace WelveRel.SelraZo.Gui.View
{
	public class PlayerStatusBar : System.Windows.Forms.UserControl
	{
		private const string	EMPTY_LABEL_TEXT	= "      ";
		/// <summary>
		/// Labels for current status, current user time on session and current time
		/// of a playcursor destillation.
		/// </summary>
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.Label labelUserTime;
		private System.Windows.Forms.Panel panelMarginRight;
		/// <summary>
		/// Holds the two padding panels on either side of the separator, so PaddingLabels can
		/// resize both as a group.
		/// </summary>
		private System.Collections.IList	_paddingPanels	= new ArrayList();
		private System.Windows.Forms.Label labelStatusCaption;
		private System.Windows.Forms.Panel panelMarginLeft;
		private System.Windows.Forms.Panel panelPadding3;
		private System.Windows.Forms.Panel panelSeperator2;
		private System.Windows.Forms.Panel panelPadding4;
		private System.Windows.Forms.Label labelCursorTime;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructor/Destructor
		public PlayerStatusBar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Must run after InitializeComponent, because the panel fields are null until the
			// designer code creates them.
			_paddingPanels.Add(panelPadding3);
			_paddingPanels.Add(panelPadding4);
		}
		#endregion

		#region Public
		public int				MarginLeft
		{
			get
			{
				return panelMarginLeft.Width;
			}
			set
			{
				panelMarginLeft.Width	= value;
			}
		}

		public int				MarginRight
		{
			get
			{
				return panelMarginRight.Width;
			}
			set
			{
				panelMarginRight.Width	= value;
			}
		}

		public int				PaddingLabels
		{
			get
			{
				// Reports only the first panel's width, which matches the other one as long as
				// widths are set through this property.
				return (_paddingPanels[0] as Panel).Width;
			}
			set
			{
				foreach(Panel p in _paddingPanels)
				{
					p.Width	= value;
				}
			}
		}

		public string				StatusText
		{
			get
			{
				return labelStatus.Text;
			}
			set
			{
				// Null or empty input stores six spaces instead, so the getter afterwards returns
				// those spaces rather than an empty string.
				if(	(value == null) ||
					(value == string.Empty) )
				{
					labelStatus.Text	= EMPTY_LABEL_TEXT;
				}
				else
				{
					labelStatus.Text	= value;
				}
			}
		}

		public string				UserTimeText
		{
			get
			{
				return labelUserTime.Text;
			}
			set
			{
				if(	(value == null) ||
					(value == string.Empty) )
				{
					labelUserTime.Text	= EMPTY_LABEL_TEXT;
				}
				else
				{
					labelUserTime.Text	= value;
				}
			}
		}

		public string			CursorTimeText
		{
			get
			{
				return labelCursorTime.Text;
			}
			set
			{
				if(	(value == null) ||
					(value == string.Empty) )
				{
					labelCursorTime.Text	= EMPTY_LABEL_TEXT;
				}
				else
				{
					labelCursorTime.Text	= value;
				}
			}
		}

		public bool				StatusFontBold
		{
			get
			{
				return labelStatus.Font.Bold;
			}
			set
			{
				ChangeFontStyleBold(labelStatus, value);
			}
		}

		public bool				UserTimeFontBold
		{
			get
			{
				return labelUserTime.Font.Bold;
			}
			set
			{
				ChangeFontStyleBold(labelUserTime, value);
			}
		}

		public bool				CursorTimeFontBold
		{
			get
			{
				return labelCursorTime.Font.Bold;
			}
			set
			{
				ChangeFontStyleBold(labelCursorTime, value);
			}
		}

		public void				SetStatusText(string text)
		{
			StatusText	= text;
		}

		public void				SetUserTimeText(string text)
		{
			UserTimeText	= text;
		}

		public void				SetUserTime(TimeSpan time)
		{
			// The invalid-position sentinel clears the label through UserTimeText, which turns the
			// empty string into spaces.
			if(time != ZoomTimeManager.INVALID_USER_TIME_POSITION)
			{
				UserTimeText	= ZoomTimeManager.TimeToString(time, true, true);
			}
			else
			{
				UserTimeText	= string.Empty;
			}
		}

		public void				SetCursorTimeText(string text)
		{
			CursorTimeText	= text;
		}

		public void				SetCursorTime(PlayCursorPosition position)
		{
			// Needs both a chapter and a valid time in that chapter; otherwise the label is
			// cleared.
			if(	(position.CurrentChapter != null) &&
				(position.CurrentTimeInChapter != ZoomTimeManager.INVALID_USER_TIME_POSITION) )
			{
				// For a chapter named "Intro", the text becomes the localized play-cursor name, ":
				// Intro [", the formatted time and "]". Without a name, the chapter Id is used in
				// its place.
				string	textTemp	=	App.I18nHelper.GetString("playCursor.typeName") + ": ";
				if(	(position.CurrentChapter.Name != null) &&
					(position.CurrentChapter.Name != string.Empty) )
				{
					textTemp	+=	position.CurrentChapter.Name + " [";
				}
				else if(	(position.CurrentChapter.Id != null) &&
							(position.CurrentChapter.Id != string.Empty) )
				{
					textTemp	+=	position.CurrentChapter.Id + " [";
				}
				textTemp	+=	ZoomTimeManager.TimeToString(	position.CurrentTimeInChapter, true, true) + "]";
				CursorTimeText	= textTemp;
			}
			else
			{
				CursorTimeText	= string.Empty;
			}
		}
		#endregion

		#region Overrides
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Designer generated
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelStatus			= new System.Windows.Forms.Label();
			this.labelUserTime			= new System.Windows.Forms.Label();
			this.panelMarginRight		= new System.Windows.Forms.Panel();
			this.labelStatusCaption		= new System.Windows.Forms.Label();
			this.panelMarginLeft		= new System.Windows.Forms.Panel();
			this.panelPadding3			= new System.Windows.Forms.Panel();
			this.panelSeperator2		= new System.Windows.Forms.Panel();
			this.panelPadding4			= new System.Windows.Forms.Panel();
			this.labelCursorTime		= new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelStatus
			// 
			this.labelStatus.AutoSize					= true;
			this.labelStatus.Dock						= System.Windows.Forms.DockStyle.Left;
			this.labelStatus.Location					= new System.Drawing.Point(44, 0);
			this.labelStatus.Name						= "labelStatus";
			this.labelStatus.Size						= new System.Drawing.Size(0, 16);
			this.labelStatus.TabIndex					= 11;
			this.labelStatus.TextAlign					= System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelUserTime
			// 
			this.labelUserTime.AutoSize					= true;
			this.labelUserTime.Dock						= System.Windows.Forms.DockStyle.Right;
			this.labelUserTime.Location					= new System.Drawing.Point(925, 0);
			this.labelUserTime.Name						= "labelUserTime";
			this.labelUserTime.Size						= new System.Drawing.Size(0, 16);
			this.labelUserTime.TabIndex					= 15;
			this.labelUserTime.TextAlign				= System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panelMarginRight
			// 
			this.panelMarginRight.Dock					= System.Windows.Forms.DockStyle.Right;
			this.panelMarginRight.Location				= new System.Drawing.Point(947, 0);
			this.panelMarginRight.Name					= "panelMarginRight";
			this.panelMarginRight.Size					= new System.Drawing.Size(5, 20);
			this.panelMarginRight.TabIndex				= 13;
			// 
			// labelStatusCaption
			// 
			this.labelStatusCaption.AutoSize					= true;
			this.labelStatusCaption.Dock						= System.Windows.Forms.DockStyle.Left;
			this.labelStatusCaption.Location					= new System.Drawing.Point(5, 0);
			this.labelStatusCaption.Name						= "labelStatusCaption";
			this.labelStatusCaption.Size						= new System.Drawing.Size(39, 16);
			this.labelStatusCaption.TabIndex					= 17;
			this.labelStatusCaption.Text						= "Status:";
			this.labelStatusCaption.TextAlign					= System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelMarginLeft
			// 
			this.panelMarginLeft.Dock							= System.Windows.Forms.DockStyle.Left;
			this.panelMarginLeft.Location						= new System.Drawing.Point(0, 0);
			this.panelMarginLeft.Name							= "panelMarginLeft";
			this.panelMarginLeft.Size							= new System.Drawing.Size(5, 20);
			this.panelMarginLeft.TabIndex						= 12;
			// 
			// panelPadding3
			// 
			this.panelPadding3.Dock								= System.Windows.Forms.DockStyle.Left;
			this.panelPadding3.Location							= new System.Drawing.Point(66, 0);
			this.panelPadding3.Name								= "panelPadding3";
			this.panelPadding3.Size								= new System.Drawing.Size(4, 20);
			this.panelPadding3.TabIndex							= 20;
			// 
			// panelSeperator2
			// 
			this.panelSeperator2.BackColor						= System.Drawing.SystemColors.ControlDark;
			this.panelSeperator2.Dock							= System.Windows.Forms.DockStyle.Left;
			this.panelSeperator2.Location						= new System.Drawing.Point(70, 0);
			this.panelSeperator2.Name							= "panelSeperator2";
			this.panelSeperator2.Size							= new System.Drawing.Size(2, 20);
			this.panelSeperator2.TabIndex						= 21;
			// 
			// panelPadding4
			// 
			this.panelPadding4.Dock								= System.Windows.Forms.DockStyle.Left;
			this.panelPadding4.Location							= new System.Drawing.Point(72, 0);
			this.panelPadding4.Name								= "panelPadding4";
			this.panelPadding4.Size								= new System.Drawing.Size(4, 20);
			this.panelPadding4.TabIndex							= 22;
			// 
			// labelCursorTime
			// 
			this.labelCursorTime.AutoSize						= true;
			this.labelCursorTime.Dock							= System.Windows.Forms.DockStyle.Left;
			this.labelCursorTime.Location						= new System.Drawing.Point(76, 0);
			this.labelCursorTime.Name							= "labelCursorTime";
			this.labelCursorTime.Size							= new System.Drawing.Size(0, 16);
			this.labelCursorTime.TabIndex						= 23;
			this.labelCursorTime.TextAlign						= System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PlayerStatusBar
			//  
			this.Controls.Add(this.labelCursorTime);
			this.Controls.Add(this.panelPadding4);
			this.Controls.Add(this.panelSeperator2);
			this.Controls.Add(this.panelPadding3);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.labelUserTime);
			this.Controls.Add(this.panelMarginRight);
			this.Controls.Add(this.labelStatusCaption);
			this.Controls.Add(this.panelMarginLeft);
			this.Name	= "PlayerStatusBar";
			this.Size	= new System.Drawing.Size(952, 20);
			this.ResumeLayout(false);
		}
		#endregion

		#region Private
		private void	ChangeFontStyleBold(Label label, bool setBold)
		{
			// Keeps the label's other style flags, such as italic or underline, and only sets or
			// clears the Bold bit.
			FontStyle	fs	= label.Font.Style;
			if(setBold)
			{
				fs	|= FontStyle.Bold;
			}
			else
			{
				fs	&= ~FontStyle.Bold;
			}
			// Assigns a new Font built from the current one, so family and size are kept and only
			// the style changes.
			label.Font	= new Font(label.Font, fs);
		}
		#endregion
	}
}
