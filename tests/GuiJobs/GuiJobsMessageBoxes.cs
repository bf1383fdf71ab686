using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Tests.GuiJobs
{
	/// <summary>
	/// Stands in for the user at the dialogs the program opens while a job runs, so no test waits:
	/// a message box gets the given answer and its text is kept; a file dialog is given the next
	/// file name and confirmed; any other dialog is confirmed, with the first entry of its list
	/// taken when none is chosen.
	/// </summary>
	public class GuiJobsMessageBoxes : IDisposable
	{
		private const BindingFlags PRIVATE = BindingFlags.NonPublic | BindingFlags.Instance;

		private Timer _timer = new Timer();
		private ArrayList _texts = new ArrayList();
		private Queue _fileNames = new Queue();

		/// <summary>
		/// The answer given to every message box.
		/// </summary>
		public DialogResult Answer = DialogResult.Yes;

		/// <summary>
		/// The answer given to any other dialog (closing it with its close box is Cancel).
		/// </summary>
		public DialogResult DialogAnswer = DialogResult.OK;

		/// <summary>
		/// Typed into the first text box of a dialog before it is confirmed, when set.
		/// </summary>
		public string Text;

		/// <summary>
		/// Starts answering the dialogs opened on this thread.
		/// </summary>
		public GuiJobsMessageBoxes()
		{
			_timer.Interval = 50;
			_timer.Tick += new EventHandler(OnTick);
			_timer.Start();
		}

		/// <summary>
		/// The texts of the message boxes answered so far.
		/// </summary>
		public IList Texts
		{
			get { return _texts; }
		}

		/// <summary>
		/// Gives the next file dialog this file name.
		/// </summary>
		public void ChooseFile(string path)
		{
			_fileNames.Enqueue(path);
		}

		/// <summary>
		/// Stops answering.
		/// </summary>
		public void Dispose()
		{
			_timer.Stop();
			_timer.Dispose();
		}

		private void OnTick(object sender, EventArgs e)
		{
			ArrayList forms = new ArrayList(Application.OpenForms);
			foreach (Form form in forms)
			{
				if (!form.Visible || !form.Modal)
				{
					continue;
				}
				if (form.GetType().Name == "MessageBoxForm")
				{
					_texts.Add(form.GetType().GetField("msgbox_text", PRIVATE).GetValue(form));
					form.DialogResult = Answer;
				}
				else if (form.GetType().Name == "DialogForm")
				{
					// Mono's file dialog: the file name goes into its name box, then Open/Save is clicked.
					object dialog = form.GetType().GetField("owner", PRIVATE).GetValue(form);
					if (dialog is FileDialog && _fileNames.Count > 0)
					{
						ComboBox name = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", PRIVATE).GetValue(dialog);
						name.Text = (string)_fileNames.Dequeue();
						((Button)typeof(FileDialog).GetField("openSaveButton", PRIVATE).GetValue(dialog)).PerformClick();
					}
					else
					{
						form.DialogResult = DialogResult.Cancel;
					}
				}
				else
				{
					ListBox choice = (ListBox)GuiForms.Find(form, typeof(ListBox));
					if (choice != null && choice.SelectedIndex < 0 && choice.Items.Count > 0)
					{
						choice.SelectedIndex = 0;
					}
					TextBox text = (TextBox)GuiForms.Find(form, typeof(TextBox));
					if (text != null && Text != null)
					{
						text.Text = Text;
					}
					form.DialogResult = DialogAnswer;
				}
			}
		}
	}
}
