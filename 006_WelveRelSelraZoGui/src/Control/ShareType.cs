/*
 * Share kinds; Special sets only the top bit, combinable with another kind.
 */
using System;

namespace WelveRel.SelraZo.Gui.Control
{
	[Flags]
	public enum ShareType {
		Disk = 0,
		Printer = 1,
		Device = 2,
		IPC = 3,
		Special = unchecked((int)0x80000000)
	}
}
