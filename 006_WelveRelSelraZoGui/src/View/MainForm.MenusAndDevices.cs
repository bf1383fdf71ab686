using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using log4net;
using DataDynamics.SharpUI.Panels;
using log4net.Core;
using WelveRel.SelraZo.Gui;
using WelveRel.SelraZo.Gui.Model;
using DataDynamics.SharpUI;
using DataDynamics.SharpUI.Input;
using DataDynamics.SharpUI.Toolbars;
using CommunicationLibrary.source.WelveRel.SelraZo.Communication;
using CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster;

using WelveRel.SelraZo.Gui.View.Player;
using WelveRel.SelraZo.Gui.View.TimelineEditor;

namespace WelveRel.SelraZo.Gui.View
{
	/// <summary>
	///		Lets you manage all the UI items.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
        /// <summary>
        ///		Updates the list of the LRU shows shown in the 'File|Open Recent' menu.
        ///		Note that some entries of the list might be invalid, e.g. if the file was
        ///		deleted by another application in the meantime.
        /// </summary>
        /// <param name="lastShows">Last opened show files.</param>
        public void UpdateLastShowsList(IList lastShows)
        {
            // Layout is suspended while the menu is rebuilt and resumed at the end.
            this.SuspendLayout();

            // The commands must be removed from the manager before the tools are cleared.
            // Otherwise every rebuild would leave the old commands registered in toolbarManager.
            foreach (Tool t in popupMenu6.Tools)
            {
                if (t.Command != null)
                    toolbarManager.Commands.Remove(t.Command);
            }
            popupMenu6.Tools.Clear();
            foreach (string showFilePath in lastShows)
			{
                ButtonTool tool = new ButtonTool();
                // The file path doubles as the command name. OnCmdLoadRecent can use it to know
                // which show to open.
                Command cmd = new Command(showFilePath);
                cmd.Text = showFilePath;
				tool.Text = showFilePath;
                tool.Command = cmd;

                tool.Command.Executed += new ToolbarManagerEventHandler(this.OnCmdLoadRecent);
                tool.CaptionStyle = ToolCaptionStyles.TextOnlyAlways;

                toolbarManager.Commands.Add(cmd);
                popupMenu6.Tools.Add(tool);
            }

            this.ResumeLayout(true);
        }

		/// <summary>
        ///		Updates the enabled state of all commands.
        /// </summary>
        public void UpdateCommandStates()
        {
            bool showLoaded = (_controller.Show != null);
			// A modified flag is only honoured while a show is loaded, so save and revert stay
			// disabled without a show.
			bool showModified = showLoaded && _controller.ShowWasModified;
			

            cmdUndo.Enabled = _controller.UndoChangesAvailable;
			cmdRedo.Enabled = _controller.RedoChangesAvailable;

            cmdCloseShow.Enabled = showLoaded;
            cmdSaveShowAs.Enabled = showLoaded;
            cmdSaveShow.Enabled = showModified;
            cmdRevertShowToSaved.Enabled = showModified;
        }

        /// <summary>
        ///		Sets the status bar text to the specified value.
        /// </summary>
        /// <param name="text"></param>
        public void SetStatusBarText(string text)
        {
            editorControl.SetStatusBarText(text);
            playerControl.SetStatusBarText(text);
        }

        /// <summary>
        ///		Gets the FontResource stored in the currently selected font.
        /// </summary>
        /// <returns></returns>
        public FontResource GetSelectedFontResource()
        {
            return editorControl.GetSelectedFontResource();
        }

        /// <summary>
        ///		Enables or disables the projector control mode.
        /// </summary>
        /// <param name="enable"></param>
        public void EnableProjectorMode(bool enable)
        {
            UiItemCollection uiItems = this.mainItemsView.Items;
            // The fixed index 3 assumes the item order of the tab group. Inserting a tab in front
            // of the Player changes which tab gets disabled.
            UiItem uiTab = uiItems[3]; // The fourth item of the tab group contains the Player

            // Enable/Disable the controls for projector control mode
            if (enable)
            {
                uiTab.Enabled = true;
            }
            else
            {
                uiTab.Enabled = false;
            }
        }

        /// <summary>
        ///     Adds shortcut combinations to specifc commands.
        /// </summary>
        private void InitShortcuts()
        {
            cmdNewShow.Shortcuts.Add(new ShortcutKey("n", "Ctrl+N", false, false, true));
            cmdOpenShow.Shortcuts.Add(new ShortcutKey("o", "Ctrl+O", false, false, true));
            cmdSaveShow.Shortcuts.Add(new ShortcutKey("s", "Ctrl+S", false, false, true));
            cmdSaveShowAs.Shortcuts.Add(new ShortcutKey("a", "Ctrl+A", false, false, true));
            cmdRevertShowToSaved.Shortcuts.Add(new ShortcutKey("r", "Ctrl+R", false, false, true));
            cmdCloseShow.Shortcuts.Add(new ShortcutKey("F4", "Ctrl+F4", false, false, true));
            cmdUndo.Shortcuts.Add(new ShortcutKey("z", "Ctrl+Z", false, false, true));
            cmdRedo.Shortcuts.Add(new ShortcutKey("y", "Ctrl+Y", false, false, true));
        }

        /// <summary>
        ///     Updates the main window title.
        /// </summary>
        private void UpdateTitle()
        {
            Show show = _controller.Show;
            StringBuilder title = new StringBuilder(App.ApplicationTitle);
            string showTitle = "";

            if (show != null)
            {
                if (_controller.ShowFilePath == null)
                    showTitle = App.I18nHelper.GetStringIfDefined("mainform.title.new.show", "New Show");
                else
                    showTitle = _controller.ShowFilePath.Name;
            }

            // The separator is always appended. With no show loaded, the title ends in " | ".
            title.Append(" | " + showTitle);
            // The asterisk depends only on ShowWasModified, without checking whether a show is
            // loaded.
            if (_controller.ShowWasModified)
                title.Append("*");

            this.Text = title.ToString();
        }

        /// <summary>
        ///     Updates the Player Command popup menu. 
        ///     <para>Rebuilds the commands list from the data in the .Player-Commands.xml config file.</para>
        /// </summary>
        private void UpdatePlayerCommandMenu()
        {
            this.SuspendLayout();

            // The menu is hidden while it is rebuilt and shown again afterwards.
            this.playerCmdMenuTool.Visible = false;
            ResetPlayerCommandMenu();
            IList cmdList = _controller.AppConfiguration.PlayerCommands;
            for (int i=0; i < cmdList.Count; i++)
            {
                WelveRel.SelraZo.Gui.Control.PlayerCommand cmd = cmdList[i] as WelveRel.SelraZo.Gui.Control.PlayerCommand;

                /* Follow menu item hierarchy to setup submenus */
                string menuName = cmd.DisplayName;
                // DisplayName is a '|'-separated path. All elements but the last become nested
                // submenus, and the last is the item text. For example, "Lights|Stage|On" gives
                // the submenus Lights, then Stage, and the item On. Empty or blank elements are
                // skipped, so "|On" puts the item directly in the root menu.
                string[] pathElements = menuName.Split(new char[] { '|' });
                ToolCollection parent = (playerCmdMenuTool.SubBand as PopupMenu).Tools; 

                for (int k = 0; k < pathElements.Length - 1; k++)
                {
                    string pathElement = pathElements[k].Trim();

                    if (pathElement.Length > 0)
                    {
                        // The emptiness check uses the trimmed text, but the untrimmed element is
                        // passed on. " Lights" and "Lights" therefore produce two different
                        // submenus.
                        parent = (AddSubMenu(parent, pathElements[k], false).SubBand).Tools;
                    }
                }
                
                // Append eventual parameters to the menu item name
                string menuItemName = pathElements[pathElements.Length - 1];
                // Parameterised commands get a " ..." suffix to show that a dialog follows.
                if (cmd.Parameters.Count > 0)
                    menuItemName = menuItemName + " ...";
                
                // Now add the menu item
                AddCommand(parent, i, menuItemName, cmd.IconPath, cmd.ShortCut, true); 
            }

            this.playerCmdMenuTool.Visible = true;
            this.ResumeLayout(true);
        }

        /// <summary>
        ///     Resets the PlayerCommand popup menu, removing any subcommands.
        /// </summary>
        private void ResetPlayerCommandMenu()
        {
            // The submenu is created once and registered with the manager. Later calls only empty
            // it, so the same band is reused.
            if (this.playerCmdMenuTool.SubBand == null)
            {
                PopupMenu subtmenu = new PopupMenu();
                subtmenu.AllowCustomize = false;
                subtmenu.AllowQuickCustomize = false;
                subtmenu.AllowReset = false;
                this.playerCmdMenuTool.SubBand = subtmenu;
                toolbarManager.Bands.Add(subtmenu);
            }
            else
            {
                // As in UpdateLastShowsList, commands are unregistered before the tools are
                // dropped, so rebuilds do not accumulate stale commands.
                foreach (Tool t in this.playerCmdMenuTool.SubBand.Tools)
                {
                    if (t.Command != null)
                        toolbarManager.Commands.Remove(t.Command);
                }
                this.playerCmdMenuTool.SubBand.Tools.Clear();
            }
        }

        /// <summary>
        /// Updates the external device menu. Rebuilds the commands list generated from the xml config file 
        /// that is read in when connecting to the devices.
        /// </summary>
        private void UpdateExternalDeviceMenu() {
            SuspendLayout();

            externalDeviceMenuTool.Visible = false;
            ResetExternalDeviceMenu();
            IList externalDeviceList = Globals.externalDeviceCommands;
            for (int i = 0; i < externalDeviceList.Count; i++) {
                WelveRel.SelraZo.Gui.Model.Cmd cmd = externalDeviceList[i] as Cmd;

                /* Follow menu item hierarchy to setup submenus */
                string menuName = cmd.DisplayName;
                string[] pathElements = menuName.Split(new char[] { '|' });
                ToolCollection parent = (externalDeviceMenuTool.SubBand as PopupMenu).Tools;
                for(int k = 0; k < pathElements.Length - 1; k++) {
                    string pathElement = pathElements[k].Trim();
                    if(pathElement.Length > 0) {

                        // string with leading '_' indicates a separate menu
                        if(pathElements[0].IndexOf("_") == 0) {
                            // The underscore is stripped from the first path element the first
                            // time it is seen. Later iterations of this loop then take the plain
                            // branch, so only the top-level submenu gets the separator. The
                            // DisplayName loses its leading underscore exactly once per command.
                            pathElements[0] = pathElements[0].Substring(1, pathElements[0].Length - 1);
                            parent = AddSubMenu(parent, pathElements[k], true).SubBand.Tools;
                            // remove leading 
                            cmd.DisplayName = cmd.DisplayName.Substring(1, cmd.DisplayName.Length - 1);
                        } else {
                            parent = AddSubMenu(parent, pathElements[k], false).SubBand.Tools;
                        }
                    }
                }
                // now add the menu item
                string menuItemName = pathElements[pathElements.Length - 1];
                AddCommand(parent, i, menuItemName, null, null, false);
            }

            externalDeviceMenuTool.Visible = true;
            ResumeLayout(true);
        }

        /// <summary>
        ///		Resets the ExternalDevice menu, removing all commands.
        /// </summary>
        private void ResetExternalDeviceMenu()
        {
            if (this.externalDeviceMenuTool.SubBand == null)
            {
                PopupMenu submenu = new PopupMenu();
                submenu.AllowCustomize = false;
                submenu.AllowQuickCustomize = false;
                submenu.AllowReset = false;
                this.externalDeviceMenuTool.SubBand = submenu;
                toolbarManager.Bands.Add(submenu);
            }
            else
            {
                foreach (Tool t in this.externalDeviceMenuTool.SubBand.Tools)
                {
                    if (t.Command != null)
                        toolbarManager.Commands.Remove(t.Command);
                }
                this.externalDeviceMenuTool.SubBand.Tools.Clear();
            }
        }

        /// <summary>
        ///     Add a new menu with the specified name, if the menu does not exist already.
        /// </summary>
        /// <param name="parent">Parent menu.</param>
        /// <param name="menuName">Name of the submenu.</param>
        /// <param name="separator">true adds a separator in front of the submenu, false no separator.</param>
        /// <returns></returns>
        private Tool AddSubMenu(ToolCollection parent, string menuName, bool separator)
        {
            /* We need this loop to find out whether a parent item with that name 
             * was already created before */
            foreach (Tool item in parent)
            {
                // Submenus are reused by exact text match. Commands that share a path prefix end
                // up under the same submenu instead of in duplicates.
                if (item.Text == menuName)
                    return item;
            }

            /* No parent menu found, creating a new one */
            PopupTool tool = new PopupTool();
            PopupMenu submenu = new PopupMenu();
            tool.Visible = true;
            tool.Text = menuName;
            // The separator only affects newly created submenus. If a submenu with that name
            // already exists, the separator request is ignored.
            tool.BeginGroup = separator;
            submenu.AllowCustomize = false;
            submenu.AllowQuickCustomize = false;
            submenu.AllowReset = false;
            tool.SubBand = submenu;
            toolbarManager.Bands.Add(submenu);
            parent.Add(tool);
            return tool;
        }

        /// <summary>
        ///     Creates a command with the specified name, text, and icon. Then loads the icon and the keyboard shortcut, if specified.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="displayName"></param>
        /// <param name="iconPath"></param>
        /// <param name="shortCut"></param>
        private void AddCommand(ToolCollection parent, int playerCommandIdx, string displayName, string iconPath, string shortCut, bool playerCommand)
        {
            // Note: We use the index in the PlayerCommand list as a unique (and stable) name for the command
            Command cmd = new Command(playerCommandIdx.ToString());
            ButtonTool tool = new ButtonTool();
            if (playerCommand) {
                cmd.Executed += new ToolbarManagerEventHandler(this.OnCmdExecutePlayerCommand);
            } else {
                cmd.Executed += new ToolbarManagerEventHandler(this.OnCmdExecuteExternalDeviceCommand);
            }
            tool.Command = cmd;
            tool.Visible = true;
            tool.Text = displayName;

            // Load image 
            if (iconPath != null && iconPath.Length > 0)
            {
                try
                {
                    // If the icon cannot be loaded, the exception is swallowed and the item is
                    // shown without an image.
                    tool.Image = Image.FromFile(iconPath);
                }
                catch (Exception) { }
            }

            // If specified, add keyboard shortcut handler
            if (shortCut != null && shortCut.Length > 0)
            {
                // parseShortCut returns null for an invalid definition. The command is then added
                // without a shortcut instead of failing the menu build.
                ShortcutKey sk = parseShortCut(displayName, shortCut);
                
                if (sk != null)
                    cmd.Shortcuts.Add(sk);
            }

            toolbarManager.Commands.Add(cmd);
            parent.Add(tool);
        }

        /// <summary>
        ///     Parses a keyboard shortcut given as string in the form ([SHIFT+][CTRL+][ALT+]key), e.g., SHIFT+CTRL+P
        /// </summary>
        /// <param name="displayName">Name of the player command. Used for error reporting.</param>
        /// <param name="shortCut"></param>
        /// <returns></returns>
        private ShortcutKey parseShortCut(string displayName, string shortCut)
        {
            try
            {
                // Tokens are matched case-insensitively. For example, "Shift+Ctrl+P" gives
                // shift=true, ctrl=true, alt=false and key "p". Exactly one single-character token
                // is accepted as the key. A second key, or a multi-character token such as "F5",
                // only logs a warning.
                string[] keys = shortCut.Split(new char[] { '+' });
                bool shiftPressed = false;
                bool ctrlPressed = false;
                bool altPressed = false;
                string key = null;

                foreach (string k in keys)
                {
                    if ("SHIFT".Equals(k.ToUpper()))
                        shiftPressed = true;
                    else if ("CTRL".Equals(k.ToUpper()))
                        ctrlPressed = true;
                    else if ("ALT".Equals(k.ToUpper()))
                        altPressed = true;
                    else
                        if (key == null && k.Length == 1)
                            key = k;
                        else
                            _log.Warn("Ignoring invalid keyboard shortcut definition '" + shortCut + "' for player command " + displayName);
                }

                if (key == null)
                {
                    _log.Warn("Ignoring invalid keyboard shortcut definition '" + shortCut + "' for player command " + displayName);
                    return null;
                }
                else
                    return new ShortcutKey(key.ToLower(), shortCut, altPressed, shiftPressed, ctrlPressed);
            }
            catch (Exception e)
            {
                _log.Warn("Ignoring invalid keyboard shortcut definition '" + shortCut + "' for player command " + displayName, e);
            }

            return null;
        }
        
        /// <summary>
        ///     Reads in all devices parsed from the xml config and adds them and their commands to the global lists.
        /// </summary>
        /// <param name="path"></param>
        private void AddExternalDevices(string path)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // Without a resolver, external DTDs and entities referenced by the configuration file
            // are not fetched.
            xmlDocument.XmlResolver = null;

            try
            {
                //Load file
                xmlDocument.Load(path);

                this.ParseAnalogDevices(xmlDocument, "AnalogDevice");
                this.ParseAnalogDevices(xmlDocument, "ProjectionSystem");
                this.ParseAnalogDevices(xmlDocument, "TimeCodeGenerator");
                this.ParseAnalogDevices(xmlDocument, "FlashLight");

                // This only ever sets the flag to true. A configuration without a reader leaves
                // any earlier value unchanged.
                CheckForTimeCodeReader(xmlDocument);
            }
            catch (System.IO.FileNotFoundException) { }
        }

        /// <summary>
        ///     Parses all analog devices and corresponding commands from an XML config file.
        /// </summary>
        /// <param name="xmlDocument"></param>
        /// <param name="deviceType"></param>
        private void ParseAnalogDevices(XmlDocument xmlDocument, string deviceType)
        {
            XmlNodeList elements = xmlDocument.GetElementsByTagName(deviceType);



            //Buffer - count the count of ProjectionSystems defined in xml config
            if (deviceType == "ProjectionSystem")
            {
                // Projection systems are only parsed when exactly one is configured. With zero or
                // with several, none are added and projector mode is switched off.
                if (!CheckProjectionSystemAmount(elements.Count))
                    return;
            }
            
            //Get device by type/class
            for (int i = 0; i < elements.Count; i++)
            {
                XmlNode element = elements[i];
                XmlAttributeCollection elementAttributes = element.Attributes;
                // The "device" attribute is mandatory. If it is missing, the indexer returns null
                // and this throws. AddExternalDevices only catches FileNotFoundException, so the
                // exception propagates and the remaining device types are not parsed.
                string deviceName = elementAttributes["device"].InnerText;
                AnalogDevice analogDevice = null;

                if (deviceType == "AnalogDevice")
                {
                    analogDevice = new AnalogDevice();
                }
                else if (deviceType == "ProjectionSystem")
                {
                    if (deviceName == "Spacegate")
                        analogDevice = new Spacegate();
                    else
                        analogDevice = new ProjectionSystem();
                }
                else if (deviceType == "TimeCodeGenerator")
                {
                    analogDevice = new TimeCodeGenerator();
                    TimeCodeGenerator tcg = analogDevice as TimeCodeGenerator;

                    // The "fps" attribute is mandatory for TimeCodeGenerator and must be an
                    // integer string, for example "25". Otherwise Convert throws.
                    tcg.fps = Convert.ToInt32(elementAttributes["fps"].InnerText);
                }
                else if (deviceType == "FlashLight")
                {
                    analogDevice = new FlashLight();
                }

                // analogDevice is only null if deviceType matches no branch. The four callers in
                // AddExternalDevices all pass handled types.
                analogDevice.Device = deviceName;

                try
                {
                    // A missing attribute makes the indexer return null, and the resulting
                    // exception selects the default "true".
                    analogDevice.CrlfRequired = elementAttributes["crlfRequired"].InnerText;
                }
                catch (Exception)
                {
                    // attribute crlfRequired is not mandatory
                    analogDevice.CrlfRequired = "true";
                }

                try
                {
                    analogDevice.WaitForResponse = elementAttributes["waitForResponse"].InnerText;
                }
                catch (Exception)
                {
                    // waitForReponse is not mandatory
                    analogDevice.WaitForResponse = "true";
                }

                if (deviceType == "ProjectionSystem")
                {
                    // With the count check above, this is assigned at most once per load.
                    m_projectorType = analogDevice.Device;
                }

                try
                {
                    // Port, settings and addresses are optional and default to an empty string.
                    analogDevice.Port = elementAttributes["port"].InnerText;
                }
                catch (NullReferenceException)
                {
                    analogDevice.Port = "";
                }

                try
                {
                    analogDevice.Settings = elementAttributes["settings"].InnerText;
                }
                catch (NullReferenceException)
                {
                    analogDevice.Settings = "";
                }

                try
                {
                    analogDevice.Addresses = elementAttributes["addresses"].InnerText;
                }
                catch (NullReferenceException)
                {
                    analogDevice.Addresses = "";
                }

                string separateMenuItem = null;

                /* determines whether external devices should be within a separate menu item */
                try
                {
                    // null (attribute absent) is treated like "true" when the menu names are built
                    // below.
                    separateMenuItem = elementAttributes["separateMenuItem"].InnerText;
                }
                catch (NullReferenceException) { }


                if (analogDevice is Spacegate)
                {
                    try
                    {
                        (analogDevice as Spacegate).Path = elementAttributes["spacegateControlPath"].InnerText;
                    }
                    catch (NullReferenceException) { }
                }


                XmlNodeList childNodes = element.ChildNodes;

                //Possible commands for analog device
                for (int j = 0; j < childNodes.Count; j++)
                {
                    XmlNode childNode = childNodes[j];

                    // ignore commment elements
                    if (childNode.Name == "#comment") {
                        continue;
                    }

                    XmlAttributeCollection childAttributes = childNode.Attributes;

                    Cmd cmd = new Cmd();
                    // id, name, command and parameter are mandatory on every non-comment child. A
                    // missing one throws out of the whole parse.
                    cmd.Id = childAttributes["id"].InnerText;
                    cmd.Name = childAttributes["name"].InnerText;

                    string command = childAttributes["command"].InnerText;
                    // check for command containing hex codes
                    if (command.IndexOf(',') == -1)
                    {
                        cmd.Command = command;
                    }
                    else
                    {
                        string[] hexStrings = command.Split(new char[] { ',' });
                        byte[] bytes = new byte[hexStrings.Length];
                        for(int k = 0; k < hexStrings.Length; k++)
                        {
                            bytes[k] = Convert.ToByte(hexStrings[k], 16);
                        }
                        cmd.ByteCommand = bytes;
                    }
                    
                    if (childAttributes["parameter"].InnerText == "true")
                    {
                        cmd.HasParameter = true;
                    }
                    else
                    {
                        cmd.HasParameter = false;
                    }

                    // test for the existence of the attribute "availableInShow" 
                    // and add parameter to dropdown box if true || not existant
                    try
                    {
                        // A missing attribute makes the command available by default. Any value
                        // other than "true" hides it.
                        if (childAttributes["availableInShow"].InnerText == "true")
                        {
                            cmd.AvailableInShow = true;
                        }
                        else
                        {
                            cmd.AvailableInShow = false;
                        }
                    }
                    catch (Exception)
                    {
                        cmd.AvailableInShow = true;
                    }

                    String buffer = "";
                    string separator = null;

                    /* determines whether a command is visually separated within a menu */
                    try
                    {
                        // This is read from the device element, not the command, so it applies to
                        // every command of that device.
                        separator = elementAttributes["separator"].InnerText;
                    }
                    catch (NullReferenceException) { }

                    if (separator == "true")
                        buffer = "_";

                    /* combine menu naming */
                    if (separateMenuItem == "true" || separateMenuItem == null)
                        buffer += string.Format("{0}|{1}", analogDevice.Device, cmd.Name);
                    else if (separateMenuItem == "false")
                        buffer += string.Format("{0}|{1}|{2}", deviceType, analogDevice.Device, cmd.Name);

                    // The " ..." suffix marks commands that ask for a parameter, as in the player
                    // command menu.
                    if (cmd.HasParameter)
                        buffer += " ...";
                    cmd.DisplayName = buffer; 

                    // add commands member from analog device
                    if (cmd.AvailableInShow)
                    {
                        analogDevice.commands.Add(cmd);

                        /* simultaneously add commands to commandIndices list which is used 
                           to display available commands on a device's configuration dialog */
                        analogDevice.commandIndices.Add(cmd.Name);
                    }
                    
                    // add the command to the list of available external device commands 
                    Globals.externalDeviceCommands.Add(cmd);
                }

                // add the analog device to the global list of analog devices
                Globals.analogDevices.Add(analogDevice);

                // the commands available in shows, offered for the device's external commands
                DeviceCommands deviceCommands = new DeviceCommands(analogDevice.Device);
                deviceCommands.Commands = analogDevice.commandIndices;
                DeviceList.devices.Add(deviceCommands);

                // sets ui combobox to the selected loaded device name
                Globals.deviceIndices.Add(analogDevice.Device);
            }
        }

        /// <summary>
        /// Checks for the existance and unambigousness of the ProjectionSystem definition
        /// in MediaControl's Global config
        /// </summary>
        /// <param name="numProjectionSystemsInConfig"></param>
        /// <returns>Returns false if there is no ProjectionSystem found or more than one</returns>
        private bool CheckProjectionSystemAmount(int numProjectionSystemsInConfig)
        {
            /* Case 0: No ProjectionSystem available */
            if (numProjectionSystemsInConfig == 0)
            {
                /* Disable Projectormode on Global Level */
                this.EnableProjectorMode(false);

                /* Log it otherwise there would be no message if Application.config.xml
                   has no Devices defined
                */
                _log.Warn(App.I18nHelper.GetString("projectionsystem.none.in.config"));

                return false;
            }
            /* Case more than one ProjectionSystem */
            else if (numProjectionSystemsInConfig > 1)
            {
                /* Disable Projectormode on Global Level */
                this.EnableProjectorMode(false);

                _log.Error(App.I18nHelper.GetString("projectionsystem.morethan.one.inconfig"));

                return false;
            }
            /* Case ok */
            else
            {
                return true;
            }
        }

        /// <summary>
        ///     Checks for TimCodeReader in device config file.
        /// </summary>
        /// <param name="xmlDocument"></param>
        private void CheckForTimeCodeReader(XmlDocument xmlDocument)
        {
            XmlNodeList elements = xmlDocument.GetElementsByTagName("TimeCodeReader");

            if (elements.Count > 0)
            {
                Globals.timecodeReaderAvailable = true;
            }
        }

    #region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}

				// The controller's lifetime is tied to the form and ends when the form is
				// disposed.
				_controller.Dispose();
			}
			base.Dispose( disposing );
        }
        #endregion

    }
}
