/*
 * Designs a Dock as a container that takes no child controls, cannot be moved or resized, and
 * shows no grid, drag rectangle, adornments or context menu. Window messages go first to the
 * Dock's own design-time handler. Its default action opens the code for an event handler of the
 * single selected Band or Tool, and binds a new handler name first if none is bound.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	public sealed class DockAreaDesigner : ParentControlDesigner 
	{
		public DockAreaDesigner()
		{
		}

		// Property that accesses the component being designed
		private Dock BandDockArea
		{
			get
			{
				return (Dock) Component;
			}
		}

		/// <summary>
		/// Picks the event by component type. A Band uses Open. A Tool first hides its dropdown,
		/// then uses its Command's Executed event when it has a Command, and otherwise its own
		/// Click. Any other component, or a selection of more or fewer than one, does nothing.
		/// </summary>
		public override void DoDefaultAction()
		{
			ISelectionService svc = (GetService(typeof(ISelectionService)) as ISelectionService);
			if (svc.SelectionCount == 1)
			{
				object component = svc.PrimarySelection;
				//first, see if we're trying to add a Band.Open event:
				if(!(component is Component))
					return;					
				IEventBindingService eventSvc = (IEventBindingService) GetService(typeof(IEventBindingService));
				IDesignerHost host = (IDesignerHost) GetService(typeof(IDesignerHost));
				DesignerTransaction t = null;
				EventDescriptor dtop = null;
				PropertyDescriptor dpop = null;
				string defName = null;
				if (component is Band)
				{
					Band bandObj = component as Band;
					EventDescriptorCollection dtBandEvents = TypeDescriptor.GetEvents(bandObj);
					dtop = dtBandEvents["Open"];
				}
				else if (component is Tool)
				{
					Tool toolObj = component as Tool;
					toolObj.HideDropdown();

					if (toolObj.Command != null)
					{
						component = toolObj.Command;
						EventDescriptorCollection dtToolEvents = TypeDescriptor.GetEvents(toolObj.Command);
						dtop = dtToolEvents["Executed"];
					}
					else
					{
						EventDescriptorCollection dtToolEvents = TypeDescriptor.GetEvents(toolObj);
						dtop = dtToolEvents["Click"];
					}
				}
				else
				{
					return;
				}
				Component theTable = component as Component;
				// A new handler name is bound inside a host transaction named after the event, so
				// the change is one undoable step. The finally block commits it even if binding
				// throws.
				if (dtop != null)
				{
					try
					{
						dpop = eventSvc.GetEventProperty(dtop);

						// It's feasible the event handler may modify multiple 
						// related components, so we wrap this in a transaction      
						if (host != null && t == null)
						{
							t = host.CreateTransaction(dtop.Name);
						}
						defName = (string)dpop.GetValue(theTable); 
						if (defName == null) 
						{ 
							defName = eventSvc.CreateUniqueMethodName(theTable, dtop); 
							dpop.SetValue(theTable, defName); 
						}
					}

					finally
					{
						if (t != null)
							t.Commit();
					}
				}

				// Code is shown only when a handler name was found or created.
				if (dtop != null && defName != null) 
					eventSvc.ShowCode(theTable, dtop);

			}
		}


		protected override bool DrawGrid 
		{
			get { return false; }
			set 
			{ 
				// we're hiding grids 
			} 
		}

		protected override  bool EnableDragRect
		{
			get { return false;}
		}

		protected override void OnPaintAdornments(PaintEventArgs e)
		{
			// Don't draw any adornments
		}

		protected override void OnContextMenu(int x, int y)
		{
			// Just suppress the context menu
		}
	

		/// <summary>
		/// Null when the designed control is not a Dock, which makes WndProc fall back to base
		/// handling.
		/// </summary>
		public Dock Dock
		{
			get
			{
				if (Control is Dock)
					return Control as Dock;
				return null;
			}
		}

		public override bool CanParent(Control control)
		{
			return false;
		}

		public override bool CanParent(ControlDesigner controlDesigner)
		{
			return false;
		}

		// Selection rule
		public override SelectionRules SelectionRules
		{
			// Force the control to lock its children and not 
			// be moveable
			get {return SelectionRules.None;}
		}

		protected override void WndProc(ref Message msg)
		{
			// A true result from DesignTimeWndProc means the Dock handled the message, and base
			// processing is skipped.
			if (Dock == null || !Dock.DesignTimeWndProc(ref msg))
				base.WndProc(ref msg);
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

		}
	}
}
