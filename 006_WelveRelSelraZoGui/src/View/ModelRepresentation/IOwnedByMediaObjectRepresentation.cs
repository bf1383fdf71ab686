/*
 * Gives the media-object representation that owns the object implementing it.
 */
namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	public interface IOwnedByMediaObjectRepresentation
	{
		MediaObjectRepresentation Owner {
			get;
		}
	}
}
