using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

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
				MethodInfo processCmdKey = typeof(PlayerControl).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
				foreach (Keys key in new Keys[] { Keys.R, Keys.F })
				{
					Assert.True((bool)processCmdKey.Invoke(program.Form.PlayerControl, new object[] { new Message(), key }));
				}
				Assert.Empty(program.Boxes.Texts);
			}
		}
	}
}
