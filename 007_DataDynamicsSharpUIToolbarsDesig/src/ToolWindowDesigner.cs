/*
 * Component designer for a ToolWindow. When the window is removed in the designer, it destroys the
 * hosted control and takes the window out of its manager's ToolWindows collection. The verb list
 * is empty and created on first request.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using DataDynamics.SharpUI.Toolbars;
using DataDynamics.SharpUI.Toolbars.Design;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	public class ToolWindowDesigner : System.ComponentModel.Design.ComponentDesigner
	{
		DesignerVerbCollection myVerbs = null;

		public ToolWindowDesigner()
		{
		}
		
		public ToolWindow ToolWindow
		{
			get
			{
				if(Component is ToolWindow)
				{
					return Component as ToolWindow;
				}
				
				return null;
			}
		}

		/// <summary>
		/// Add custom verbs for our component
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				if (myVerbs == null)
				{
					myVerbs = new DesignerVerbCollection();					
				}
				return myVerbs;
			}
		}

		public override void Initialize(IComponent theComponent)
		{
			base.Initialize(theComponent);

			IComponentChangeService iccs = (IComponentChangeService)GetService(typeof(IComponentChangeService));

			if (iccs != null)
			{
				// ComponentRemoving fires for every component in the host, so the handler filters
				// to this designer's own component.
				iccs.ComponentRemoving += new ComponentEventHandler(OnComponentRemoving);
			}
		}

		public void OnComponentRemoving(object sender, ComponentEventArgs e)
		{
			if ((e.Component == Component) && (e.Component is ToolWindow))
			{
				ToolWindow tw = Component as ToolWindow;
                
				if ((tw != null) && (tw.UiToolbarManager != null))
				{
					IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
					if (host != null)
					{
						// The hosted control is destroyed through the designer host, so it leaves
						// the design surface along with the window. Layout is resumed only after
						// the window is actually removed from the manager.
						if (tw.HostedControl != null)
							host.DestroyComponent(tw.HostedControl);
						if (tw.UiToolbarManager.ToolWindows.Contains(tw))
						{
							tw.UiToolbarManager.ToolWindows.Remove(tw);
							tw.UiToolbarManager.ResumeLayout(false);
						}
					}
				}
			}
		}
	}
}
