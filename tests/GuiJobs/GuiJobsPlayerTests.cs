/*
 * Tests of the player view and the controller's player commands on a GuiJobsProgram. Its cluster
 * configuration path points at a file that is never written, so no command reaches a cluster. Keys
 * and commands must be handled without any message box. Synchronizing the show must leave the
 * cursor seeking, the overview's zoom control enabled and the scroll position where it was.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using WelveRel.SelraZo.Gui.Control.Player;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View;
using WelveRel.SelraZo.Gui.View.Player;

namespace WelveRel.SelraZo.Tests.GuiJobs
{
	/// <summary>
	/// The player view's keys with no cluster running.
	/// </summary>
	[Collection("GuiJobs")]
	public class GuiJobsPlayerTests
	{
		[Fact]
		public void RewindAndForwardKeysWithoutAClusterSendNothing()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				program.Form.ShowPlayerView();
				// ProcessCmdKey is not public, so it is called by reflection; true means the key
				// was handled.
				MethodInfo processCmdKey = typeof(PlayerControl).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
				foreach (Keys key in new Keys[] { Keys.R, Keys.F })
				{
					Assert.True((bool)processCmdKey.Invoke(program.Form.PlayerControl, new object[] { new Message(), key }));
				}
				Assert.Empty(program.Boxes.Texts);
			}
		}

		[Fact]
		public void UniviewShowAndHideWithoutAClusterConfigurationSendNothing()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				// The Gui's App.config: 0 is Uniview|Show, 1 is Uniview|Hide.
				program.Controller.ExecutePlayerCommand("0");
				program.Controller.ExecutePlayerCommand("1");
				Assert.Empty(program.Boxes.Texts);
			}
		}

		[Fact]
		public void FirstCursorMoveAfterSynchronizingSeeks()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				program.AddChapter();
				PlayerController player = program.Controller.PlayerController;
				// This puts the player into the synchronized state, where a cursor move should
				// become a seek.
				player.OnShowIsSynced(program.Controller);
				GuiForms.Pump(200);

				// what a click on the overview's timeline ends in
				program.Form.PlayerControl.ShowOverviewControl.PlayCursor.SetCurrentPosition(player.SynchronizedShow.GetChapter(0), TimeSpan.Zero);
				// The first cursor move after synchronizing leaves a seek command pending.
				Assert.True(player.SeekCommandPending);
			}
		}

		[Fact]
		public void ShowIsSynchronizedIntoAnOverviewOfNoWidth()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				GuiJobsProgram.Place(program.AddChapter().GetTrack(0), program.AddImage(TextureMapping.Dome), TimeSpan.Zero);
				program.Form.ShowPlayerView();
				ShowOverviewControl overview = program.Form.PlayerControl.ShowOverviewControl;
				// as a minimized window leaves it
				program.Form.ClientSize = System.Drawing.Size.Empty;
				program.Controller.PlayerController.OnShowIsSynced(program.Controller);
				GuiForms.Pump(200);
				// Even with no width, the overview's zoom control ends up enabled after
				// synchronizing.
				Assert.True(GuiForms.Find(overview, typeof(ZoomControl)).Enabled);
			}
		}

		[Fact]
		public void OverviewKeepsItsScrollPositionWhenTheWindowIsResized()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				GuiJobsProgram.Place(program.AddChapter().GetTrack(0), program.AddImage(TextureMapping.Dome), TimeSpan.Zero);
				program.Form.Show();
				program.Form.ShowPlayerView();
				program.Controller.PlayerController.OnShowIsSynced(program.Controller);
				GuiForms.Pump(200);
				MultiChapterPanel panel = (MultiChapterPanel)GuiForms.Find(program.Form.PlayerControl.ShowOverviewControl, typeof(MultiChapterPanel));
				// zoomed in, so the show is wider than the view
				panel.ZoomTimeManager.TimePerPixel = TimeSpan.FromMilliseconds(5);
				GuiForms.Pump(200);
				ScrollableControl scrolled = (ScrollableControl)panel.Parent;
				scrolled.AutoScrollPosition = new System.Drawing.Point(300, 0);
				GuiForms.Pump(100);
				// AutoScrollPosition reads back as the negative of the offset that was set, so 300
				// reads as -300.
				Assert.Equal(-300, scrolled.AutoScrollPosition.X);

				// Narrowing the window by 100 pixels must keep the scroll offset unchanged.
				program.Form.Width -= 100;
				GuiForms.Pump(200);
				Assert.Equal(-300, scrolled.AutoScrollPosition.X);
			}
		}
	}
}
