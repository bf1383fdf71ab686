/*
 * Modal dialog for picking one device from an external configuration resource. The constructor
 * fills the list from the resource's descriptor and shows the resource's id and file name. Enter
 * or a double-click on the list closes the dialog with OK, and the caller then reads
 * `SelectedDeviceId`.
 */
using System;
using System.Windows.Forms;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
    public partial class ExternalDeviceSelectionDialog : Form
    {
        /// <summary>
        /// List item pairing a device id with its name. `ToString` supplies the text the list box
        /// displays.
        /// </summary>
        private class DeviceNameIdMap
        {
            public string DeviceId;
            public string DeviceName;
            public DeviceNameIdMap(string id, string name)
            {
                DeviceId = id;
                DeviceName = name;
            }
            public override string ToString()
            {
                return DeviceName;
            }
        }

        public ExternalDeviceSelectionDialog()
        {
            InitializeComponent();
        }

        public ExternalDeviceSelectionDialog(ExternalConfigResource resource) : this()
        {
            if ((resource != null) && (resource.Descriptor != null))
            {
                foreach (ExternalDeviceDescriptor descr in resource.Descriptor.Devices)
                {
                    listBoxDeviceNames.Items.Add(new DeviceNameIdMap(descr.Id, descr.Name));
                }
                ResourceId = resource.Id;
                // Only the file name part of the URL is shown, so a path ending in `devices.xml`
                // shows just `devices.xml`. An empty URL becomes "", which the setter shows as not
                // available.
                ResourceUrl = ((resource.URL != null) && (resource.URL.Length>0)) ? (new System.IO.FileInfo(resource.URL)).Name : ("");
            }
            else
            {
                // A null resource or descriptor leaves the list empty and both labels reading not
                // available.
                ResourceId = null;
                ResourceUrl = null;
            }
        }

        /// <summary>
        /// Null when no item is selected, including when the list is empty.
        /// </summary>
        public string SelectedDeviceId
        {
            get
            {
                DeviceNameIdMap map = listBoxDeviceNames.SelectedItem as DeviceNameIdMap;
                if (map == null)
                {
                    return null;
                }
                return map.DeviceId;
            }
        }

		/// <summary>
		/// Write-only setters that go straight to the labels. A null or empty value shows the
		/// localized "not available" text instead.
		/// </summary>
		private string ResourceUrl
		{
            set
            {
                if ((value == null) || (value.Length == 0))
                {
                    this.labelUrl.Text = App.I18nHelper.GetString("general.not.available");
                }
                else
                {
                    this.labelUrl.Text = value;
                }
            }
		}


		//
		// ID
		//
		private string ResourceId
		{
			set
			{
				if ((value == null) || (value.Length == 0))
				{
					this.labelId.Text = App.I18nHelper.GetString("general.not.available");
				}
				else
				{
					this.labelId.Text = value;
				}
			}
		}

        protected override void OnLoad(EventArgs e)
        {
            // Focus goes to the list so that keyboard selection and Enter work right away.
            listBoxDeviceNames.Select();
            base.OnLoad(e);
        }

        private void listBoxDeviceNames_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == '\n') || (e.KeyChar == '\r'))
            {
                // Setting `DialogResult` on a modal form closes it, even if no device is selected.
                DialogResult = DialogResult.OK;
            }
        }

        private void listBoxDeviceNames_DoubleClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
