/*
 * Designer for a Pane with grid, drag rectangle, adornments, parenting and handles switched off.
 * It routes window messages through the pane first, and lets a single selected control be dropped
 * onto the pane to become the hosted control of the pane's selected tool window.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using DataDynamics.SharpUI.Toolbars;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	public class PaneDesigner : ParentControlDesigner
	{
		ISelectionService m_SelectionService;

		public PaneDesigner()
		{
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			// The selection service is kept for the drag checks; if it is null, every drag shows
			// no effect and drops do nothing.
			m_SelectionService = GetService(typeof(ISelectionService)) as ISelectionService;
			EnableDragDrop(true);
		}

		public Pane Pane
		{
			get
			{
				if (Control is Pane)
				{
					return Control as Pane;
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
			if (Pane == null || Pane.IsDisposed || Pane.Disposing || !Pane.DesignTimeWndProc(ref msg))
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

		protected override void OnDragOver(DragEventArgs e)
		{
			// Move is offered only when exactly one component other than the pane is selected, and
			// the selected tool window exists with no hosted control yet.
			if (m_SelectionService != null && m_SelectionService.SelectionCount == 1 &&
				m_SelectionService.PrimarySelection != Pane &&
				Pane.SelectedToolWindow != null &&
				Pane.SelectedToolWindow.HostedControl == null)
			{
				e.Effect = DragDropEffects.Move;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		protected override void OnDragDrop(DragEventArgs de)
		{
			if (m_SelectionService != null && m_SelectionService.SelectionCount == 1 &&
				m_SelectionService.PrimarySelection != Pane &&
				Pane.SelectedToolWindow != null &&
				Pane.SelectedToolWindow.HostedControl == null)
			{
				// The same test as OnDragOver guards the drop; a primary selection that is not a
				// Control assigns null.
				Pane.SelectedToolWindow.HostedControl = m_SelectionService.PrimarySelection as Control;
			}
		}
	}
}
