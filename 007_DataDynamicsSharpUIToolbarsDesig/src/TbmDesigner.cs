/*
 * Designs a UiToolbarManager. A Layout Designer verb and double-click open the manager's
 * customization, and the manager's Parent is set to the root component being designed. The
 * manager's ResumeLayout is called on host load, activation and deactivation, and when its Tools,
 * Commands, Parent or BandCollection members change. When the manager itself is removed, the
 * designer unhooks its handlers and destroys the manager's subcomponents. It refuses the separate
 * removal of a Dock tied to this manager.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	public class TbmDesigner : System.ComponentModel.Design.ComponentDesigner
	{		
		/// <summary>
		/// Any exception from base disposal is shown in a message box instead of being thrown to
		/// the designer.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			try
			{
				base.Dispose (disposing);
			}
			catch (Exception exc)
			{
                MessageBox.Show(exc.ToString());
			}
		}
		internal UiToolbarManager UiToolbarManager
		{
			get
			{
				if ( Component == null || !(Component is UiToolbarManager) )
					return null;

				return (UiToolbarManager)Component;
			}

		}

		Control parentControl = null;
		DesignerVerbCollection verbs;
		/// <summary>
		/// True when the component was created while the host was not loading, such as on a drop or
		/// paste. In that case the first ComponentAdded or Activated event calls ResumeLayout(true)
		/// and clears the flag. A component loaded from code gets that call from LoadComplete
		/// instead.
		/// </summary>
		bool bDeserialized = false;
        /// <summary>
        /// Set only while the manager's own removal destroys its subcomponents, so Docks removed in
        /// that cascade do not trigger the exception at the end of OnComponentRemoving.
        /// </summary>
        bool bComponentRemoving = false;

		public TbmDesigner()
		{
			bDeserialized = false;
		}

		public override System.ComponentModel.Design.DesignerVerbCollection Verbs
		{
			get
			{
				// The verb list is built once, on first request, and then reused.
				if (verbs == null)
				{
					verbs = new DesignerVerbCollection();
					DesignerVerb dv = new DesignerVerb("Layout Designer",new EventHandler(LayoutEditor));		
					verbs.Add(dv);
				}
				return verbs;
			}
		}

		public void LayoutEditor (object sender, EventArgs e)
		{
			UiToolbarManager.Customization();
		}

		// Override default implementation of Initialize 
		public override void Initialize(System.ComponentModel.IComponent theComponent)
		{
			
			// Always call base implementation of the function
			base.Initialize(theComponent);

			IDesignerHost service = (IDesignerHost)GetService(typeof(IDesignerHost));

			if (service != null)
			{
				Control Parent = service.RootComponent as Control;

				if (Parent != null)
					parentControl = Parent;

				// The Parent is assigned even when the root is not a Control, in which case it
				// becomes null.
				if (theComponent is UiToolbarManager)
					((UiToolbarManager) theComponent).Parent = Parent;
				service.LoadComplete +=new EventHandler(OnABLoadComplete);

				service.Activated +=new EventHandler(OnABActivated);
				service.Deactivated+=new EventHandler(OnABDeactivated);
				bDeserialized = !service.Loading;
			}

			// hook user up for events
			IComponentChangeService eventListener = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			if (eventListener != null)
			{
				eventListener.ComponentChanged +=new ComponentChangedEventHandler(OnComponentChanged);
				eventListener.ComponentRemoving +=new ComponentEventHandler(OnComponentRemoving);
				eventListener.ComponentAdded+=new ComponentEventHandler(OnComponentAdded);

			}
		}

		public void OnComponentChanged(object sender, ComponentChangedEventArgs e)
		{
			if (  e != null && e.Member != null && UiToolbarManager != null )
				if ( e.Member.Name == "Tools" || 
					e.Member.Name == "Commands" || 
					e.Member.Name == "Parent" || 
					e.Member.Name == "BandCollection" )
				{
					UiToolbarManager.ResumeLayout(true);
				}
		}

		// This method is invoked when the user cuts and pastes toolbar in the form
		public void OnComponentAdded(object sender, ComponentEventArgs e)
		{
			// Only react when the added component is this toolbar manager
			if (e.Component == UiToolbarManager && bDeserialized)
			{
				((UiToolbarManager) e.Component).ResumeLayout(true);
				bDeserialized = false;
			}
		}
		public void OnABActivated(object sender, EventArgs e)
		{
			if (bDeserialized && UiToolbarManager != null)
			{
				UiToolbarManager.ResumeLayout(true);
				bDeserialized = false;
			}
		}
		/// <summary>
		/// Double-click edit
		/// </summary>
		public override void DoDefaultAction ()
		{
			LayoutEditor (null,EventArgs.Empty);
		}
		public void OnABDeactivated(object sender, EventArgs e)
		{
			// Hides every visible NoFocusForm owned by the form that holds the manager's parent,
			// then calls ResumeLayout(false). Without a parent or a form, nothing happens.
			if (UiToolbarManager == null)
				return;
			else
			{
				Control ctl = UiToolbarManager.Parent;
				if (ctl != null)
				{
					Form owner = ctl.FindForm();
					if (owner != null)
					{
						foreach (Form child in owner.OwnedForms)
						{
							if (child.Visible && child is NoFocusForm)
								child.Hide();
						}

						UiToolbarManager.ResumeLayout(false);
					}
				}
			}
		}


		//fires when load has completed
		public void OnABLoadComplete(object sender, EventArgs e)
		{
			if (!bDeserialized && UiToolbarManager != null)
				UiToolbarManager.ResumeLayout(true);
		}

		// This function is called when component is about to be removed from the container
		public void OnComponentRemoving(object sender, ComponentEventArgs e)
		{
			if (e.Component == Component)
			{
				IDesignerHost pHost = (IDesignerHost)GetService(typeof(IDesignerHost));
				// Without a host or a subcomponent list the removal returns early, leaving all
				// handlers hooked and no children destroyed.
				if (pHost == null || UiToolbarManager.SubComponents == null)
					return;

                bComponentRemoving = true;

				// since we're a composite, we need to remove the children
				// get a pointer to the change service
				IComponentChangeService changeSvc = (IComponentChangeService)GetService(typeof(IComponentChangeService));
				if (changeSvc != null)
				{
					// unhook user
					changeSvc.ComponentChanged -=new ComponentChangedEventHandler(OnComponentChanged);			
					changeSvc.ComponentRemoving -=new ComponentEventHandler(OnComponentRemoving);
					changeSvc.ComponentAdded-= new ComponentEventHandler(OnComponentAdded);
				}

				// unhook self
				pHost.LoadComplete -= new EventHandler(OnABLoadComplete);
				pHost.Activated -=new EventHandler(OnABActivated);
				pHost.Deactivated-=new EventHandler(OnABDeactivated);

				// destroy the child components
				foreach (IComponent comp in UiToolbarManager.SubComponents)
				{
					// Null or unsited entries are skipped.
					if (comp != null && comp.Site != null)
						pHost.DestroyComponent (comp);
				}

                bComponentRemoving = false;
				pHost = null;
				return;
			}

			// Removing a Dock whose UiToolbarManager is this manager, outside the cascade above,
			// throws an exception telling the user to delete the manager instead.
			if (e.Component is Dock )
				if (base.Component != null  && 
					(e.Component as Dock).UiToolbarManager == base.Component  && 
					!bComponentRemoving )
					throw new ApplicationException ("Unable to delete Dock.  To remove Dock, delete UiToolbarManager");
		}
	}
}
