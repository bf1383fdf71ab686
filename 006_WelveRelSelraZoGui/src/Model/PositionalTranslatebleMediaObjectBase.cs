/*
 * Abstract positional media object base that adds a per-instance Translation marked for cloning
 * and forwards an optional initial Position to its base constructor.
 */
using WelveRel.SelraZo.Gui.View.TimelineEditor;

namespace WelveRel.SelraZo.Gui.Model
{
	public abstract class PositionalTranslatebleMediaObjectBase : PositionalMediaObjectBase, IPositionableMediaObject
	{
		#region Constants

		public const string PROPERTY_TRANSLATION = "Translation";

		#endregion Constants

		#region Constructors

		public PositionalTranslatebleMediaObjectBase() : base()
		{
		}


		public PositionalTranslatebleMediaObjectBase(Position initialPosition) : base(initialPosition)
        {
        }

		#endregion //Constructors

		#region XML parsed data definition
        [ClonableField]
        private Translation _translation = new Translation();
		#endregion // XML parsed data definition
	}
}
