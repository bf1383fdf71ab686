/*
 * Plain data holder for one device command: its id, name, display name, command as text and as
 * bytes, an optional parameter with a flag telling whether it has one, and whether it is offered
 * in a show. Properties read and write the fields directly with no checks, so every value stays
 * null or false until set.
 */
namespace WelveRel.SelraZo.Gui.Model
{
    public class Cmd
    {
        private string id;
        private string name;
        private string displayName;
        string command = null;
        /// <summary>
        /// Nothing here keeps Command and ByteCommand consistent; either, both or neither may be
        /// set.
        /// </summary>
        private byte[] byteCommand = null;
        private string parameter;
        private bool hasParameter;
        private bool availableInShow;

        public Cmd()
        {
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public string Command
        {
            get { return command; }
            set { command = value; }
        }

        public byte[] ByteCommand
        {
            get { return byteCommand; }
            set { byteCommand = value; }
        }

        public string Parameter
        {
            get { return parameter; }
            set { parameter = value; }
        }

        public bool HasParameter
        {
            get { return hasParameter; }
            set { hasParameter = value; }
        }

        public bool AvailableInShow
        {
            get { return availableInShow; }
            set { availableInShow = value; }
        }
    }
}
