using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using WelveRel.SelraZo.Gui.View;
using Xunit;

namespace WelveRel.SelraZo.Tests.GuiControls
{
	public class GuiControlsTests
	{
		/// <summary>
		/// Counts what an ActivationEventControl is told about its form.
		/// </summary>
		private class GuiControlsProbeControl : ActivationEventControl
		{
			public int Found;
			public int Activated;
			public int Deactivated;

			protected override void OnTopLevelControlFound()
			{
				Found++;
			}

			protected override void OnTopLevelControlActivated()
			{
				Activated++;
			}

			protected override void OnTopLevelControlDeactivated()
			{
				Deactivated++;
			}
		}

		/// <summary>
		/// A form whose activation can be raised without a window manager.
		/// </summary>
		private class GuiControlsProbeForm : Form
		{
			public void RaiseActivated()
			{
				OnActivated(EventArgs.Empty);
			}

			public void RaiseDeactivate()
			{
				OnDeactivate(EventArgs.Empty);
			}
		}

		private int _tooltipVisibleChanges;

		private void OnTooltipVisibleChanged(object sender, EventArgs e)
		{
			_tooltipVisibleChanges++;
		}

		[Fact]
		public void ControlFollowsTheActivationOfTheFormItsParentIsMovedTo()
		{
			using (GuiControlsProbeForm first = new GuiControlsProbeForm())
			using (GuiControlsProbeForm second = new GuiControlsProbeForm())
			{
				Panel panel = new Panel();
				GuiControlsProbeControl control = new GuiControlsProbeControl();
				panel.Controls.Add(control);
				Assert.Equal(0, control.Found);

				first.Controls.Add(panel);
				first.RaiseActivated();
				first.RaiseDeactivate();
				Assert.Equal(1, control.Found);
				Assert.Equal(1, control.Activated);
				Assert.Equal(1, control.Deactivated);

				second.Controls.Add(panel);
				first.RaiseActivated();
				second.RaiseActivated();
				Assert.Equal(2, control.Found);
				Assert.Equal(2, control.Activated);
			}
		}

		[Fact]
		public void TooltipShowsAfterTheDelayOnlyWhileActivated()
		{
			ToolTipManager manager = ToolTipManager.Instance;
			manager.TooltipVisibleChanged += new EventHandler(OnTooltipVisibleChanged);
			try
			{
				manager.Activated = false;
				manager.DisplayTooltip(new Point(10, 10), "Bookmark");
				Assert.Null(manager.CurrentTooltipText);

				manager.Activated = true;
				manager.DisplayTooltip(new Point(10, 10), "Bookmark");
				Assert.Equal(0, _tooltipVisibleChanges);
				DateTime end = DateTime.Now.AddSeconds(5);
				while (_tooltipVisibleChanges == 0 && DateTime.Now < end)
				{
					Application.DoEvents();
					Thread.Sleep(20);
				}
				Assert.Equal(1, _tooltipVisibleChanges);
				Assert.Equal("Bookmark", manager.CurrentTooltipText);

				manager.Activated = false;
				Assert.Equal(2, _tooltipVisibleChanges);
				Assert.Null(manager.CurrentTooltipText);
			}
			finally
			{
				manager.TooltipVisibleChanged -= new EventHandler(OnTooltipVisibleChanged);
				manager.Activated = true;
			}
		}
	}
}
