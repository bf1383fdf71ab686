using System;
using System.Threading;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Tests
{
	/// <summary>
	/// What the GUI tests of every test host do with the forms: handle their messages for a while,
	/// find a control by its type. Compiled into each host's assembly.
	/// </summary>
	internal static class GuiForms
	{
		/// <summary>Handles the form's messages for the given time.</summary>
		internal static void Pump(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
		}

		/// <summary>The first control of the given type in the parent's tree, depth first.</summary>
		internal static System.Windows.Forms.Control Find(System.Windows.Forms.Control parent, Type type)
		{
			foreach (System.Windows.Forms.Control child in parent.Controls)
			{
				System.Windows.Forms.Control found = type.IsInstanceOfType(child) ? child : Find(child, type);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}
}
