/*
 * Edits a TimeSpan through four numeric boxes for hours, minutes, seconds and milliseconds.
 * Whenever any box changes, it raises ValueChanged with a TimeSetEventArgs that carries the
 * combined value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DataDynamics.SharpUI.Input;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Summary description for TimeEditControl.
	/// </summary>
	public class TimeEditControl : System.Windows.Forms.UserControl
	{
		private DataDynamics.SharpUI.Input.UiNumericEditBox hourEditBox;
		private DataDynamics.SharpUI.Input.UiNumericEditBox minuteEditBox;
		private DataDynamics.SharpUI.Input.UiNumericEditBox secondsEditBox;
		private DataDynamics.SharpUI.Input.UiNumericEditBox millisEditBox;

		public event EventHandler ValueChanged;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TimeEditControl()
		{
			InitializeComponent();

		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code

		public System.TimeSpan Value
		{
			get
			{
				// Days are always built as 0; all whole days come from the hour box.
				return new System.TimeSpan(0, (int) hourEditBox.Value, (int) minuteEditBox.Value, (int) secondsEditBox.Value,
					 (int) millisEditBox.Value);
			}

			set
			{
				// Days are folded into hours, so 1 day 3 hours shows as 27 in the hour box, whose
				// maximum is 99.
				hourEditBox.Value = value.Days*24 + value.Hours;
				minuteEditBox.Value = value.Minutes;
				secondsEditBox.Value = value.Seconds;
				millisEditBox.Value = value.Milliseconds;
			}
		}

		private void OnEditBoxValueChanged(object sender, System.EventArgs e)
		{
			if (ValueChanged != null)
			{
				// The sender is this control, and the argument is a TimeSetEventArgs even though
				// the event is declared as a plain EventHandler.
				ValueChanged(this, new TimeSetEventArgs(Value));
			}
		}

		
		private void InitializeComponent()
		{
			this.hourEditBox = new DataDynamics.SharpUI.Input.UiNumericEditBox();
			this.minuteEditBox = new DataDynamics.SharpUI.Input.UiNumericEditBox();
			this.secondsEditBox = new DataDynamics.SharpUI.Input.UiNumericEditBox();
			this.millisEditBox = new DataDynamics.SharpUI.Input.UiNumericEditBox();
			((System.ComponentModel.ISupportInitialize)(this.hourEditBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minuteEditBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.secondsEditBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.millisEditBox)).BeginInit();
			this.SuspendLayout();
			// 
			// hourEditBox
			// 
			this.hourEditBox.FlatStyle = DataDynamics.Shared.UiFlatStyle.Flat;
			this.hourEditBox.Location = new System.Drawing.Point(0, 0);
			this.hourEditBox.Maximum = 99;
			this.hourEditBox.Name = "hourEditBox";
			this.hourEditBox.Size = new System.Drawing.Size(36, 20);
			this.hourEditBox.TabIndex = 0;
			this.hourEditBox.ValueChanged += new System.EventHandler(this.OnEditBoxValueChanged);
			// 
			// minuteEditBox
			// 
			this.minuteEditBox.FlatStyle = DataDynamics.Shared.UiFlatStyle.Flat;
			this.minuteEditBox.Location = new System.Drawing.Point(36, 0);
			this.minuteEditBox.Maximum = 59;
			this.minuteEditBox.Name = "minuteEditBox";
			this.minuteEditBox.Size = new System.Drawing.Size(36, 20);
			this.minuteEditBox.TabIndex = 1;
			this.minuteEditBox.ValueChanged += new System.EventHandler(this.OnEditBoxValueChanged);
			// 
			// secondsEditBox
			// 
			this.secondsEditBox.FlatStyle = DataDynamics.Shared.UiFlatStyle.Flat;
			this.secondsEditBox.Location = new System.Drawing.Point(72, 0);
			this.secondsEditBox.Maximum = 59;
			this.secondsEditBox.Name = "secondsEditBox";
			this.secondsEditBox.Size = new System.Drawing.Size(36, 20);
			this.secondsEditBox.TabIndex = 2;
			this.secondsEditBox.ValueChanged += new System.EventHandler(this.OnEditBoxValueChanged);
			// 
			// millisEditBox
			// 
			this.millisEditBox.FlatStyle = DataDynamics.Shared.UiFlatStyle.Flat;
			this.millisEditBox.Location = new System.Drawing.Point(108, 0);
			this.millisEditBox.Maximum = 999;
			this.millisEditBox.Name = "millisEditBox";
			this.millisEditBox.Size = new System.Drawing.Size(40, 20);
			this.millisEditBox.TabIndex = 3;
			this.millisEditBox.ValueChanged += new System.EventHandler(this.OnEditBoxValueChanged);
			// 
			// TimeEditControl
			// 
			this.Controls.Add(this.millisEditBox);
			this.Controls.Add(this.secondsEditBox);
			this.Controls.Add(this.minuteEditBox);
			this.Controls.Add(this.hourEditBox);
			this.Name = "TimeEditControl";
			this.Size = new System.Drawing.Size(148, 20);
			((System.ComponentModel.ISupportInitialize)(this.hourEditBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minuteEditBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.secondsEditBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.millisEditBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}

	/// <summary>
	/// Event data holding the time a TimeEditControl had when one of its boxes changed.
	/// </summary>
	public class TimeSetEventArgs : EventArgs
	{
		private System.TimeSpan _time;

		public TimeSetEventArgs(System.TimeSpan time)
		{
			_time = time;
		}

		public System.TimeSpan Time
		{
			get { return _time; }
		}
	}
}
