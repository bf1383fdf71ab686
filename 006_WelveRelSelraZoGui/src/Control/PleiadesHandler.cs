using System;
using System.Windows.Forms;
using System.Collections;
using WelveRel.SelraZo.Gui.View;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Communication;
using WelveRel.SelraZo.I18n;



namespace WelveRel.SelraZo.Gui.Control
{
	public class PleiadesHandler
	{

		public PleiadesHandler()
		{
		}
		
		/// <summary>
		///		Handels the command.
		/// </summary>
		/// <param name="command">
		///		The command that handels.
		/// </param>
		public bool HandleCommand( ref Cmd command)
		{
			// Unrecognised names leave ByteCommand untouched and still return true.
			bool correctParameter = true;
			// Names are matched by substring in this order, so a name containing "Fade" is always
			// handled as a fade, whatever else it contains.
			if (command.Name.IndexOf("Fade") > -1)
			{
				correctParameter = GetFadeCommand(command);
			}
			else if ((command.Name.IndexOf("Open File") > -1) || (command.Name.IndexOf("Goto Label") > -1) || (command.Name.IndexOf("Goto Cue #") > -1))
			{
				correctParameter = GetFileLabelCueCommand(command);
			}
			else if (command.Name.IndexOf("Arbitrary Command") > -1)
			{
				correctParameter = GetArbitraryCommand(command);
			}

			return correctParameter;
		}

		
		/// <summary>
		///		Creates the byte command for the Pleiades fade command.
		/// </summary>
		/// <param name="command">
		///		The external command.
		/// </param>
		public bool GetFadeCommand(Cmd command)
		{
			// On an error MessageBox is shown and false is returned before ByteCommand is
			// assigned, so the previous byte sequence stays in place.
			string duration = "";
			string intensity = "";
			string errorMessage = CheckFadeFormat(command.Parameter, ref duration, ref intensity);

			if (errorMessage != "")
			{
				MessageBox.Show(errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// The 11 fixed bytes are 2 after the duration, 3 for the colour, 5 before the
			// intensity and 1 terminator. For "4.5;100" that is 3 + 3 + 11 = 17 bytes.
			int length = duration.Length + intensity.Length + 11;
			byte[] byteCommand = new byte[length];
			int count = 0;
			// The duration text is sent exactly as the user typed it, not reformatted.
			// Convert.ToByte throws for characters above 255.
			for( int i=0; i<duration.Length; i++)
			{
				byteCommand[count++] = Convert.ToByte(duration[i]);
			}
			byteCommand[count++] = 78;
			byteCommand[count++] = 9;
			if (command.Name.IndexOf("Red") > -1)
			{
				byteCommand[count++] = 82;
				byteCommand[count++] = 69;
				byteCommand[count++] = 68;
			}
			else if (command.Name.IndexOf("Green") > -1)
			{
				byteCommand[count++] = 71;
				byteCommand[count++] = 82;
				byteCommand[count++] = 78;
			}
			else if (command.Name.IndexOf("Blue") > -1)
			{
				byteCommand[count++] = 66;
				byteCommand[count++] = 76;
				byteCommand[count++] = 85;
			}
			else if (command.Name.IndexOf("White") > -1)
			{
				byteCommand[count++] = 82;
				byteCommand[count++] = 71;
				byteCommand[count++] = 66;
			}
			byteCommand[count++] = 67;
			byteCommand[count++] = 79;
			byteCommand[count++] = 86;
			byteCommand[count++] = 69;
			byteCommand[count++] = 9;
			for( int i=0; i<intensity.Length; i++)
			{
				byteCommand[count++] = Convert.ToByte(intensity[i]);
			}
			
			// count now equals length - 1, so the terminator takes the last slot.
			byteCommand[count] = 13;

			command.ByteCommand = byteCommand;
			return true;
		}


		/// <summary>
		///		Creates the byte code for the pleiades commands that use file, label 
		///		or cue number parameters.
		///	
		///	</summary>
		///	<param name="command">
		///		The external command.
		/// </param>
		public bool GetFileLabelCueCommand(Cmd command)
		{
			string errorMessage = "";
			if (command.Name.IndexOf("Open File") > -1)
			{
				errorMessage = CheckFileOpenFormat(command.Parameter);
			}
			else if (command.Name.IndexOf("Goto Label") > -1)
			{
				errorMessage = CheckGotoLabelFormat(command.Parameter);
			}
			else if (command.Name.IndexOf("Goto Cue #") > -1)
			{
				errorMessage = CheckGotoCueNumberFormat(command.Parameter);
			}

			
			if (errorMessage != "")
			{
				MessageBox.Show(errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}


			
			// The 3 prefix bytes plus 1 terminator give the 4. For "SHOW1" that is 9 bytes.
			int length = 4 + command.Parameter.Length;
			byte[] byteCommand = new byte[length];

			// The parameter is uppercased only for encoding. The length checks above ran on the
			// original text.
			string uppString = command.Parameter;
			uppString = uppString.ToUpper();
			int count = 0;

			if (command.Name.IndexOf("Open File") > -1)
			{
				byteCommand[count++] = 126;
				byteCommand[count++] = 70;
				byteCommand[count++] = 79;
			}
			else if (command.Name.IndexOf("Goto Label") > -1)
			{
				byteCommand[count++] = 126;
				byteCommand[count++] = 71;
				byteCommand[count++] = 76;
			}
			else if (command.Name.IndexOf("Goto Cue #") > -1)
			{
				byteCommand[count++] = 126;
				byteCommand[count++] = 71;
				byteCommand[count++] = 67;
			}

			for( int i=0; i<uppString.Length; i++)
			{
				byteCommand[count++] = Convert.ToByte(uppString[i]);
			}
			
			byteCommand[count] = 13;

			command.ByteCommand = byteCommand;
			return true;
		}
		
		/// <summary>
		///		Generates the byte command for the Pleiades_Arbitrary_Command.
		/// </summary>
		public bool GetArbitraryCommand(Cmd command)
		{
			// Each ';' becomes one separator byte, so the size is the character count plus the
			// terminator. For "A;BC" that is 5 bytes.
			int length = command.Parameter.Length + 1;
			byte[] byteCommand = new byte[length];

			string str = command.Parameter;
			// No format check runs here, so this method always returns true.
			string [] parameters = str.Split(';');
			
			int count = 0;
			for(int i=0; i<parameters.Length; i++)
			{
				for( int j=0; j<parameters[i].Length; j++)
				{
					byteCommand[count++] = Convert.ToByte( parameters[i][j]);
				}
                
				if (i<parameters.Length-1)
				{
					byteCommand[count++] = 9;
				}
			}
			
			byteCommand[count] = 13;

			command.ByteCommand = byteCommand;

			return true;
		}

		/// <summary>
		///		Chekcs if the specified pleiades external command has
		///		the correct parameter format.
		/// </summary>
		/// <param name="ec">
		///		The pleiades external command that should be checked.
		/// </param>
		/// <param name="pleiadesErrorMessages">
		///		The list of pleiades error messages.
		/// </param>
		/// <param name="wrongPleiadesCommands">
		///		The list of wrong pleiades commands.
		/// </param>
		public void CheckExternalCommand(ExternalCommand ec, 
										ref ArrayList pleiadesErrorMessages, 
										ref ArrayList wrongPleiadesCommands)
		{
			if (ec.Command.IndexOf("Fade") > -1)
			{
				string duration = "";
				// Only the error message matters here, so one variable takes both outputs.
				string errorMessage = CheckFadeFormat(ec.Parameter, ref duration, ref duration);
				
				if (errorMessage != "")
				{
					pleiadesErrorMessages.Add(errorMessage);
					wrongPleiadesCommands.Add( ec);
					return;
				}
			}
			else if (ec.Command.IndexOf("Open File") > -1)
			{
				string errorMessage = CheckFileOpenFormat(ec.Parameter);
				
				if (errorMessage != "")
				{
					pleiadesErrorMessages.Add(errorMessage);
					wrongPleiadesCommands.Add( ec);
					return;
				}
			}
			else if (ec.Command.IndexOf("Goto Label") > -1)
			{
				string errorMessage = CheckGotoLabelFormat(ec.Parameter);
				
				if (errorMessage != "")
				{
					pleiadesErrorMessages.Add(errorMessage);
					wrongPleiadesCommands.Add( ec);
					return;
				}
			}
			else if (ec.Command.IndexOf("Goto Cue #") > -1)
			{
				string errorMessage = CheckGotoCueNumberFormat(ec.Parameter);
				
				if (errorMessage != "")
				{
					pleiadesErrorMessages.Add(errorMessage);
					wrongPleiadesCommands.Add( ec);
					return;
				}
			}
		}


		
		
		/// <summary>
		///		Checks the format for a pleiades fade command.
		/// </summary>
		/// <param name="parameter">
		///		Parameter that should be checked.
		/// </param>
		/// <param name="duration">
		///		Returns the duration value of the fade command.
		/// </param>
		/// <param name="intensity">
		///		Returns the intensity of the fade command.
		/// </param>
		/// <returns>
		///		An empty string if the format is OK.
		///		An error message if the format is wrong.
		/// </returns>
		public string CheckFadeFormat(string parameter, ref string duration, ref string intensity)
		{
			// A null parameter, fewer than two ';' fields, or non-numeric text all throw and are
			// caught below. Fields after the second are ignored. Convert.ToSingle uses the current
			// culture's decimal separator.
			try 
			{			
				string [] parameters = parameter.Split(';');
				Convert.ToSingle(parameters[0]);
				Convert.ToSingle(parameters[1]);
				duration = parameters[0];
				intensity = parameters[1];
				return "";
			} 
			catch (Exception)
			{
				return App.I18nHelper.GetStringIfDefined("pleiadeshandler.invalid.fade.format", 
"The fade parameter has a wrong format. The format has to be duration;intensity, e.g. 4.5;100", new object[0]);
			}
		}

		/// <summary>
		///		Checks the format of the specified file name.
		///	</summary>
		/// <param name="parameter">
		///		The parameter that shoul be checked.
		///	</param>
		/// <returns>
		///		An empty string if the format is OK.
		///		An error message if the format is wrong.
		/// </returns>
		public string CheckFileOpenFormat(string parameter)
		{
			// An empty name passes.
			if (parameter.Length > 8)
			{
				return App.I18nHelper.GetStringIfDefined("pleiadeshandler.invalid.filename.format", 
					"The filename for the Pleiades File Open command may not be longer than 8 characters.", new object[0]);
			}

			return "";
		}

		/// <summary>
		///		Checks the format of a goto label comamnd.
		///	</summary>
		///	<param name="parameter">
		///		The parameter that shoul be checked.
		///	</param>
		/// <returns>
		///		An empty string if the format is OK.
		///		An error message if the format is wrong.
		/// </returns>
		public string CheckGotoLabelFormat(string parameter)
		{
			if (parameter.Length > 7)
			{
				return App.I18nHelper.GetStringIfDefined("pleiadeshandler.invalid.label.format", 
					"The label name for the Pleiades Goto Label command may not be longer than 7 characters.", new object[0]);
			}
			return "";
		}

		/// <summary>
		///		Checks the format of a the cue number of the Goto Cue Number command.
		///	</summary>
		/// <param name="parameter">
		///		The parameter that shoul be checked.
		///	</param>
		/// <returns>
		///		An empty string if the format is OK.
		///		An error message if the format is wrong.
		/// </returns>
		public string CheckGotoCueNumberFormat(string parameter)
		{
			// Length counts characters, so "-123" passes both checks. An empty string fails at
			// Convert.ToInt32 with a FormatException.
			if (parameter.Length > 4)
			{
				return App.I18nHelper.GetStringIfDefined("pleiadeshandler.invalid.cuenumber.format1", 
					"The cue number for the Pleiades Goto Cue # command may not be longer than 4 digits.", new object[0]);
			}
	
			try
			{
				Convert.ToInt32(parameter);
			}
			catch (System.FormatException)
			{
				return App.I18nHelper.GetStringIfDefined("pleiadeshandler.invalid.cuenumber.format2", "The specified cue number was not an integer.", new object[0]);
			}
			return "";

		}
		

	}
}
