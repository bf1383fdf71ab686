using System;
using System.Collections;
using System.Windows.Forms;

using log4net;

namespace WelveRel.SelraZo.Gui.View
{
	/// <summary>
	/// A user control that follows the activation of the form it sits in. Derived controls are
	/// told when that form is found, activated and deactivated, wherever in the control tree
	/// they are placed and whenever they are moved to another form (for example a floating
	/// tool window).
	/// </summary>
	public class ActivationEventControl : UserControl
	{
		#region Private fields
		/// <summary>
		/// The logger of this class.
		/// </summary>
		private static readonly ILog _log = LogManager.GetLogger(typeof(ActivationEventControl));

		/// <summary>
		/// The form whose Activated and Deactivate events are followed, or null.
		/// </summary>
		private Form _topLevelForm = null;

		/// <summary>
		/// The parents of this control whose ParentChanged events are followed, since any of
		/// them may move this control to another form.
		/// </summary>
		private ArrayList _watchedParents = new ArrayList();

		/// <summary>
		/// Indicates whether the focus is given back to this control when its form is activated.
		/// </summary>
		private bool _focusBugSuppressionEnabled = false;

		/// <summary>
		/// Indicates whether this control held the focus when its form was deactivated.
		/// </summary>
		private bool _hadFocusOnDeactivation = false;
		#endregion

		#region Public properties
		/// <summary>
		/// If true, the control takes the focus back when its form is activated again and the
		/// control held the focus when the form was deactivated. Windows Forms gives the focus
		/// to the form's active control instead, which loses the keyboard input of a control
		/// that is not its own container's active control.
		/// </summary>
		public bool FocusBugSuppressionEnabled
		{
			get
			{
				return _focusBugSuppressionEnabled;
			}
			set
			{
				_focusBugSuppressionEnabled = value;
			}
		}
		#endregion

		#region Protected methods
		/// <summary>
		/// Called when the form that holds this control has been found, after its events have
		/// been hooked. TopLevelControl is that form.
		/// </summary>
		protected virtual void OnTopLevelControlFound()
		{
		}

		/// <summary>
		/// Called when the form that holds this control has been activated.
		/// </summary>
		protected virtual void OnTopLevelControlActivated()
		{
		}

		/// <summary>
		/// Called when the form that holds this control has been deactivated.
		/// </summary>
		protected virtual void OnTopLevelControlDeactivated()
		{
		}

		/// <summary>
		/// Looks for the form again, since the control may have been moved.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			UpdateTopLevelForm();
		}

		/// <summary>
		/// Looks for the form again once the window exists.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			UpdateTopLevelForm();
		}

		/// <summary>
		/// Releases the form's and the parents' events.
		/// </summary>
		/// <param name="disposing">True when called from Dispose</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				UnwatchParents();
				SetTopLevelForm(null);
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Follows the chain of parents up to the form and hooks the form's events when it is
		/// another form than before.
		/// </summary>
		private void UpdateTopLevelForm()
		{
			UnwatchParents();
			System.Windows.Forms.Control parent = this.Parent;
			while (parent != null)
			{
				parent.ParentChanged += new EventHandler(OnAncestorParentChanged);
				_watchedParents.Add(parent);
				parent = parent.Parent;
			}
			// A control taken out of its form keeps following that form until it is put into
			// another one, so being moved back and forth inside one form (tab pages) does not
			// report the same form as found again.
			Form form = this.TopLevelControl as Form;
			if (form != null)
			{
				SetTopLevelForm(form);
			}
		}

		/// <summary>
		/// Hooks the given form's activation events instead of the old form's.
		/// </summary>
		/// <param name="form">The new form, or null</param>
		private void SetTopLevelForm(Form form)
		{
			if (form == _topLevelForm)
			{
				return;
			}

			if (_topLevelForm != null)
			{
				_topLevelForm.Activated -= new EventHandler(OnTopLevelFormActivated);
				_topLevelForm.Deactivate -= new EventHandler(OnTopLevelFormDeactivate);
			}

			_topLevelForm = form;
			_hadFocusOnDeactivation = false;

			if (_topLevelForm != null)
			{
				_topLevelForm.Activated += new EventHandler(OnTopLevelFormActivated);
				_topLevelForm.Deactivate += new EventHandler(OnTopLevelFormDeactivate);
				_log.Debug(GetType().Name + " found its form " + _topLevelForm.GetType().Name);
				OnTopLevelControlFound();
			}
		}

		/// <summary>
		/// Releases the ParentChanged events of the parents.
		/// </summary>
		private void UnwatchParents()
		{
			foreach (System.Windows.Forms.Control parent in _watchedParents)
			{
				parent.ParentChanged -= new EventHandler(OnAncestorParentChanged);
			}
			_watchedParents.Clear();
		}

		/// <summary>
		/// A parent has been moved, so the form may have changed.
		/// </summary>
		/// <param name="sender">The moved parent</param>
		/// <param name="e">Event arguments</param>
		private void OnAncestorParentChanged(object sender, EventArgs e)
		{
			UpdateTopLevelForm();
		}

		/// <summary>
		/// Passes the form's activation on and gives the focus back if it was lost.
		/// </summary>
		/// <param name="sender">The form</param>
		/// <param name="e">Event arguments</param>
		private void OnTopLevelFormActivated(object sender, EventArgs e)
		{
			if (_focusBugSuppressionEnabled && _hadFocusOnDeactivation && !this.Focused && this.CanFocus)
			{
				this.Focus();
			}
			_hadFocusOnDeactivation = false;
			OnTopLevelControlActivated();
		}

		/// <summary>
		/// Notes whether this control had the focus and passes the deactivation on.
		/// </summary>
		/// <param name="sender">The form</param>
		/// <param name="e">Event arguments</param>
		private void OnTopLevelFormDeactivate(object sender, EventArgs e)
		{
			_hadFocusOnDeactivation = this.ContainsFocus;
			OnTopLevelControlDeactivated();
		}
		#endregion
	}
}
