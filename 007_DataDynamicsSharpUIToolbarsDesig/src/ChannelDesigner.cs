/*
 * Designer for a Channel control. It hands window messages to the control first and turns off the
 * usual parent-designer behaviour: no grid, no drag rectangle, no adornments, no child controls
 * and no move or resize handles.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using DataDynamics.SharpUI.Toolbars;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	public class ChannelDesigner : ParentControlDesigner
	{
		public ChannelDesigner()
		{
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
		}

		public Channel Channel
		{
			get
			{
				if (Control is Channel)
				{
					return Control as Channel;
				}
				else
					return null;
			}
		}

		/// <summary>
		/// Intercept the Windows messages...
		/// </summary>
		protected override void WndProc(ref Message msg)
		{
			// Base processing runs only when there is no live Channel or its DesignTimeWndProc
			// returns false, so a true return means the control consumed the message.
			if (Channel == null || Channel.IsDisposed || Channel.Disposing || !Channel.DesignTimeWndProc(ref msg))
			{
				base.WndProc(ref msg);
			}
		}
		
		protected override bool DrawGrid
		{
			get
			{
				return false;
			}
			set { }
		}

		protected override bool EnableDragRect
		{
			get { return false; }
		}

		protected override void OnPaintAdornments(PaintEventArgs e)
		{
		}

		public override bool CanParent(Control control)
		{
			return false;
		}
		
		public override bool CanParent(ControlDesigner controlDesigner)
		{
			return false;
		}
		
		public override SelectionRules SelectionRules
		{
			get { return SelectionRules.None; }
		}
	}
}
