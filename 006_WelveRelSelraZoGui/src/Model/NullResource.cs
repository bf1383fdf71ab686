/*
 * A resource with no content that always reports itself initialized, because its Initialized
 * getter returns true unconditionally.
 */
using System;

namespace WelveRel.SelraZo.Gui.Model
{
	[Serializable]
	[ClonableType]
	public class NullResource : Resource
	{
		public NullResource()
		{
		}


		#region Public Properties

		public override bool Initialized
		{
			get
			{
				return true;
			}
		}

		#endregion Public Properties
	}
}
