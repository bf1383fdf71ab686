/*
 * Extends the property grid so that Tab walks through the sibling items of the selected grid item,
 * turning back at the first and last items, and Return raises ReturnPressed. The direction is kept
 * in _forward, which MoveSelectedGridItem and OnSelectedGridItemChanged flip at either end of the
 * list. Before the event fires, Return also records the edited parameter of a device whose id is
 * LIGHTS.
 */
using System;
using System.Windows.Forms;

using DataDynamics.SharpUI.Input;

using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View {
	/// <summary>
	/// Property grid with tab navigation between grid items and a return key event.
	/// </summary>
	public class PropertyGridEx : PropertyGrid {

		public event EventHandler ReturnPressed;

		public bool _forward				= true;
		
		public PropertyGridEx() {
		}

		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sends previewed key messages, including those for the grid's child editing controls,
		/// through this control's key event handling, so OnKeyDown sees Tab and Return.
		/// </summary>
		protected override bool ProcessKeyPreview(ref Message m) {
			return ProcessKeyEventArgs(ref m);
		}
		
		protected override void OnKeyDown(KeyEventArgs e) {
			if (e.KeyCode == Keys.Tab) MoveSelectedGridItem(_forward);
			if (e.KeyCode == Keys.Return) {
                // The selected and associated objects are recognised by their full type names.
                // Only a device with id LIGHTS has its selected parameter's control parameter and
                // value stored as last changed.
                if (this.SelectedObject != null && this.SelectedObject.GetType().ToString() == "WelveRel.SelraZo.Gui.PropertyBag") {
                    object associatedObject = (this.SelectedObject as PropertyBag).AssociatedObject;
                    if (associatedObject != null && associatedObject.GetType().ToString() == "WelveRel.SelraZo.Gui.Model.ExternalDevice") {
                        ExternalDevice device = associatedObject as ExternalDevice;
                        if (device.DeviceId == "LIGHTS") {
                            ExternalDeviceParameter parameter = device.GetParameter(this.SelectedGridItem.Label);
                            device.LastChangedControlParameter = parameter.ControlParameter;
                            device.LastChangedValue = parameter.Value.ToString();
                        }
                    }
                }
                // Fires for every Return, whatever object is selected.
                FireReturnPressed(e);
            }

			base.OnKeyDown (e);
		}

		protected override void OnSelectedGridItemChanged(SelectedGridItemChangedEventArgs e) {
			string oldSelectionLabel	= e.OldSelection != null ? e.OldSelection.Label : null;
			
			if (this.SelectedGridItem == null || this.SelectedGridItem.Parent == null) {
				base.OnSelectedGridItemChanged(e);
				return;
			}
			GridItemCollection items	= this.SelectedGridItem.Parent.GridItems;
			int index					= GetCurrentIndex(items);
			this.SelectedGridItem		= items[index];

			// Selecting an end item by any means turns the Tab direction around, so the next Tab
			// moves back into the list.
			if (index == items.Count-1) {
				_forward = false;				
			}
			if (index == 0) {
				_forward = true;
			}

			base.OnSelectedGridItemChanged(e);
		}

		public void MoveSelectedGridItem(bool forward) {

			if (SelectedGridItem != null && SelectedGridItem.Parent != null) {
				GridItemCollection items	= this.SelectedGridItem.Parent.GridItems;
				int index = GetCurrentIndex(items);

				if (forward) {
					if (index >= 0 && index < items.Count-1) {	
						this.SelectedGridItem = items[index+1];
					}

					// Example with 4 items: going forward from index 2 selects index 3, the last
					// one, so the direction turns backward. Going backward from index 1 selects
					// index 0 and turns it forward again.
					if (index == items.Count-2) {
						_forward = false;
						return;
					}
				} else {
					if (index >= 1 && index < items.Count) {
						this.SelectedGridItem = items[index-1];
					}
					if (index == 1) {
						_forward = true;
					}
				}
			}
		}

		/// <summary>
		/// Finds the selected item among items by reference and returns -1 when it is not there.
		/// </summary>
		private int GetCurrentIndex(GridItemCollection items) {
			int itemIndex			= -1;

			for (int i = 0; i < items.Count; i++) {

				if ((GridItem) items[i] == SelectedGridItem) {
					itemIndex		= i;
					break;
				}
			}
			return itemIndex;
		}

		private void FireReturnPressed(EventArgs e) {
			if (ReturnPressed != null) {
				ReturnPressed(this, e);
			}
		}
	}
}
