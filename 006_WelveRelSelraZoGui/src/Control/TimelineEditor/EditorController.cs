/*
 * Timeline editor controller that adds two actions to the inherited selection: jumping from a
 * selected media object to its resource, and building a view representation of the show.
 */
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;

namespace WelveRel.SelraZo.Gui.Control.TimelineEditor
{
    public class EditorController : EditorControllerBase
    {
        public EditorController(Controller parent): base(parent)
        {
        }

        public void SelectResourceOfMediaObject()
        {
            // Only the first selected object is checked, and its resource replaces the whole
            // selection because clearList is true.
            if (this.FirstSelectedShowObject is IMediaObjectWithResource)
            {
                SelectObject( (ShowObjectBase)(this.FirstSelectedShowObject as IMediaObjectWithResource).Resource,
                    true);
            }
        }

        /// <summary>
        /// Creates the object to visualize all visible objects
        /// of the show.
        /// </summary>
        public ShowRepresentation CreateViewRepresentation()
        {
            // Returns null when the parent controller's Show is null.
            if (this.Show == null) {return null;}
            return new ShowRepresentation(this.Show);
        }
    }
}
