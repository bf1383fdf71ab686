using System;
using System.IO;
using Xunit;

using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Tests.GuiJobs
{
	/// <summary>
	/// File menu jobs: New, Save / Save As, Open and Open Media File, through the controller.
	/// </summary>
	public class GuiJobsShowFileTests
	{
		[Fact]
		public void NewShowHasNoChapterAndCannotBeSavedWithoutOne()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Show before = program.Controller.Show;
				program.Controller.NewShow();

				Assert.NotSame(before, program.Controller.Show);
				Assert.Equal(0, program.Controller.Show.NumChapters());
				Assert.False(program.Controller.ShowWasModified);
				Assert.False(program.Controller.SaveShow());
				Assert.Equal(1, program.Boxes.Texts.Count);
			}
		}
	}
}
