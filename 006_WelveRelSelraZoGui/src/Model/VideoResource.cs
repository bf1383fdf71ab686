/*
 * An abstract TextureResource subtype that adds no members; FixedVideoResource derives from it.
 */
namespace WelveRel.SelraZo.Gui.Model
{
	public abstract class VideoResource : TextureResource
	{
	}
}
