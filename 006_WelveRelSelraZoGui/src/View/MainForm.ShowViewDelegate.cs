/*
 * Declares, inside the partial MainForm class, a private delegate type for methods that take no
 * arguments and return nothing.
 */
using System.Windows.Forms;

using DataDynamics.SharpUI.Input;
using DataDynamics.SharpUI.Panels;
using DataDynamics.SharpUI.Toolbars;

using log4net;
using log4net.Appender;

using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.View.TimelineEditor;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View {
    // Mainform Stuff
    public partial class MainForm : System.Windows.Forms.Form {
        private delegate void ShowViewDelegate();
    }
}
