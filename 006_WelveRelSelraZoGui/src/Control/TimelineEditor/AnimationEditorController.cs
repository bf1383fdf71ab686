/*
 * Timeline editor controller that keeps the inherited selection and deletion behaviour unchanged.
 */
namespace WelveRel.SelraZo.Gui.Control.TimelineEditor
{
    public class AnimationEditorController : EditorControllerBase
    {
        public AnimationEditorController(Controller parent): base(parent)
        {
        }

    }
}
