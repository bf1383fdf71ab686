/*
 * Event handlers for the editor control. Two handlers do nothing, and the resources context menu
 * renames its first item to singular or plural depending on how many image resources are selected
 * when it opens.
 */
using System;
using System.Windows.Forms;
using SelraZo = WelveRel.SelraZo;
using DataDynamics.SharpUI.Input;
using DataDynamics.SharpUI.Panels;
using WelveRel.SelraZo.Gui.Model;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Summary description for EditorControl.
	/// </summary>
	public partial class EditorControl : UserControl
	{
		private void newAudioPanel_Paint(object sender, PaintEventArgs e)
		{
		}

		private void contextMenuResources_Popup(object sender, System.EventArgs e)
		{
			// With nothing selected neither branch runs, so the item keeps whatever text it had
			// from the last popup.
			if (this.imageResourcesListBox.SelectedItems.Count == 1) 
			{
				this.contextMenuResources.MenuItems[0].Text = "Remove Resource";
			}
			else if (this.imageResourcesListBox.SelectedItems.Count > 1)
			{
				this.contextMenuResources.MenuItems[0].Text = "Remove Resources";
			}
		}

		private void resourcesTabView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
	}
}
