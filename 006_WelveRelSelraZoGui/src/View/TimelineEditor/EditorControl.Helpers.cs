/*
 * Helper methods for the timeline editor control. They turn the resource-creation buttons on or
 * off, rebuild the tab view from a show's chapters, set toolbar button state from the controller's
 * show and selection, map UI controls to model types and resources to list boxes, and remove a
 * chapter with an undo rollback on failure. RegisterAtShow detaches the chapter event handlers
 * from the old show before attaching them to the new one. GetResourceTypeForUIElement reads the
 * shared field draggedPictureBoxName, so that field must be set before a drop on the planetarium
 * list box is resolved.
 */
using System;
using System.Windows.Forms;
using DataDynamics.SharpUI.Input;
using DataDynamics.SharpUI.Toolbars;
using DataDynamics.SharpUI.Panels;

using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.Control.TimelineEditor;
using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.View;

using log4net;


namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	public partial class EditorControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Sets one enabled flag on all twelve creation picture boxes and their twelve matching
		/// labels, so each icon and its caption always share the same state.
		/// </summary>
		private void SetResourcePagesState(bool buttonsEnabled)
		{

			newAudioPictureBox.Enabled = buttonsEnabled;			
			newTextPictureBox.Enabled = buttonsEnabled;		
			newImagePictureBox.Enabled = buttonsEnabled;			
			newLiveVideoPictureBox.Enabled = buttonsEnabled;			
			newVideoPictureBox.Enabled = buttonsEnabled;		
			newPlanetariumPictureBox.Enabled = buttonsEnabled;		
			newUniviewPictureBox.Enabled = buttonsEnabled;	
			newExternalPictureBox.Enabled = buttonsEnabled;		
			newCirclePictureBox.Enabled = buttonsEnabled;		
			newGridPictureBox.Enabled = buttonsEnabled;		
			newScalePictureBox.Enabled = buttonsEnabled;		
			newLineSetPictureBox.Enabled = buttonsEnabled;		

			newAudioLabel.Enabled = buttonsEnabled;			
			newTextLabel.Enabled = buttonsEnabled;		
			newImageLabel.Enabled = buttonsEnabled;			
			newLiveVideoLabel.Enabled = buttonsEnabled;			
			newVideoLabel.Enabled = buttonsEnabled;		
			newPlanetariumLabel.Enabled = buttonsEnabled;		
			newUniviewLabel.Enabled = buttonsEnabled;	
			newExternalLabel.Enabled = buttonsEnabled;					
			newCircleLabel.Enabled = buttonsEnabled;		
			newGridLabel.Enabled = buttonsEnabled;		
			newScaleLabel.Enabled = buttonsEnabled;		
			newLineSetLabel.Enabled = buttonsEnabled;		
									
		}

		private void RegisterAtShow(WelveRel.SelraZo.Gui.Model.Show oldShow, WelveRel.SelraZo.Gui.Model.Show newShow)
		{
			// A reference-equality check, so passing the show that is already shown does nothing:
			// no tabs are rebuilt and no handler is added a second time.
			if (oldShow != newShow)
			{
				if (oldShow != null)
				{
					// Removing with a new delegate instance still works, because delegate removal
					// matches on target and method rather than on the instance.
					oldShow.ChapterAdded	-= new Model.Show.ChapterAddedDelegate(OnChapterAdded);
					oldShow.ChapterRemoved	-= new Model.Show.ChapterRemovedDelegate(OnChapterRemoved);
					oldShow.ChapterSwapped	-= new Model.Show.ChapterSwappedDelegate(OnChapterSwapped);
				}

				// clear all tab pages
				timelineTabView.TabPages.Clear();

				// Tabs are hidden and layout is suspended while pages are rebuilt. The finally
				// block restores OnPage tabs and resumes layout even if inserting a page throws,
				// so the view is not left hidden or suspended.
				timelineTabView.ShowTabs = ShowTabOptions.None;

				timelineTabView.SuspendLayout();

				try
				{
					if (newShow != null)
					{
						// Each chapter's tab index equals its position in Chapters; for example,
						// the third chapter is inserted at index 2.
						int tabIndexNr = 0;

						foreach (WelveRel.SelraZo.Gui.Model.Chapter tmpChapter in newShow.Chapters)
						{
							InsertChapterTabPage(tmpChapter, tabIndexNr++);
						}


						timelineTabView.SelectedIndex = 0;


						// register show changed event handlers
						newShow.ChapterAdded	+= new Model.Show.ChapterAddedDelegate(OnChapterAdded);
						// Handlers are attached only after the existing chapters have their tabs,
						// so later additions, removals and swaps reach the editor through
						// OnChapterAdded, OnChapterRemoved and OnChapterSwapped.
						newShow.ChapterRemoved	+= new Model.Show.ChapterRemovedDelegate(OnChapterRemoved);
						newShow.ChapterSwapped	+= new Model.Show.ChapterSwappedDelegate(OnChapterSwapped);
					}
				}
				finally
				{
					timelineTabView.ShowTabs = ShowTabOptions.OnPage;

					timelineTabView.ResumeLayout();

					timelineTabView.Refresh();
				}
			}
		}

		/// <summary>
		/// Starts with every toolbar button disabled and re-enables only those the current state
		/// allows, so without a show every button stays off.
		/// </summary>
		private void UpdateToolbarButtons()
		{
			foreach (System.Windows.Forms.ToolBarButton tmpButton in timelineToolbar.Buttons)
			{
				tmpButton.Enabled = false;
			}

			if (_editorController.Show != null)
			{
				toolBarButtonShowProperties.Enabled = true;
				toolBarButtonAddChapter.Enabled = true;

				// Adding a layer requires at least one chapter.
				if (_editorController.Show.NumChapters() > 0)
				{
					toolBarButtonAddLayer.Enabled = true;
				}

				// Only the first selected object decides. A Chapter enables chapter removal; a
				// Layer enables layer removal and, when chapters exist, adding a track; any other
				// selection leaves both off.
				if (_editorController.FirstSelectedShowObject is WelveRel.SelraZo.Gui.Model.Chapter)
				{
					toolBarButtonRemoveChapter.Enabled = true;
				}
				else if (_editorController.FirstSelectedShowObject is WelveRel.SelraZo.Gui.Model.Layer)
				{
					toolBarButtonRemoveLayer.Enabled = true;

					if (_editorController.Show.NumChapters() > 0)
					{
						toolBarButtonAddTrack.Enabled = true;
					}
				}
			}
		}

		/// <summary>
		/// Tested in order: not repeated, finite, infinite. If no test matches, the not-repeated
		/// icon is the fallback.
		/// </summary>
		private int GetChapterRepeatIconIndex(WelveRel.SelraZo.Gui.Model.Chapter chapter)
		{
			if (ModelUtils.NotRepeated(chapter))
			{
				return INDEX_CHAPTER_ICON_NOT_REPEATED;
			}
			else if (ModelUtils.RepeatsFinitely(chapter))
			{
				return INDEX_CHAPTER_ICON_REPEAT_FINITELY;
			}
			else if (ModelUtils.RepeatsInfinitely(chapter))
			{
				return INDEX_CHAPTER_ICON_REPEAT_INFINITELY;
			}

			return INDEX_CHAPTER_ICON_NOT_REPEATED;
		}

		/// <summary>
		/// A category's list box and its creation picture box map to the same type; for example,
		/// imageResourcesListBox and newImagePictureBox both give ImageResource. An unmapped
		/// control gives null.
		/// </summary>
		private Type GetResourceTypeForUIElement(System.Windows.Forms.Control uiElement)
		{
			if (uiElement == imageResourcesListBox
				|| uiElement == newImagePictureBox)
			{
				return typeof(WelveRel.SelraZo.Gui.Model.ImageResource);
			}
			else if (uiElement == videoResourcesListBox
				|| uiElement == newVideoPictureBox)
			{
				return typeof(WelveRel.SelraZo.Gui.Model.FixedVideoResource);
			}
			else if (uiElement == liveVideoResourcesListBox
				|| uiElement == newLiveVideoPictureBox)
			{
				return typeof(WelveRel.SelraZo.Gui.Model.LiveVideoResource);
			}
			else if (uiElement == audioResourcesListBox
				|| uiElement == newAudioPictureBox)
			{
				return typeof(WelveRel.SelraZo.Gui.Model.AudioResource);
			}
			else if (uiElement == fontResourcesListBox
				|| uiElement == newTextPictureBox)
			{
				return typeof(WelveRel.SelraZo.Gui.Model.FontResource);
			}
			else if (uiElement == planetariumResourcesListBox)
			{
				// The planetarium list box holds two resource types, so the drop target alone
				// cannot choose one. The name of the dragged picture box decides, and any other
				// name gives null.
				if (draggedPictureBoxName == "newPlanetariumPictureBox")
				{
					return typeof(WelveRel.SelraZo.Gui.Model.PlanetariumResource);
				}
				else if (draggedPictureBoxName == "newUniviewPictureBox")
				{
					return typeof(WelveRel.SelraZo.Gui.Model.UniviewResource);
				}
				else
				{
					return null;
				}
			}
			else if (uiElement == newUniviewPictureBox)
			{
				return typeof(WelveRel.SelraZo.Gui.Model.UniviewResource);
			}
			else if (uiElement == newPlanetariumPictureBox)
			{
				return typeof(WelveRel.SelraZo.Gui.Model.PlanetariumResource);
			}
			else if (uiElement == externalResourcesListBox
				|| uiElement == newExternalPictureBox)
			{
				return typeof(WelveRel.SelraZo.Gui.Model.ExternalConfigResource);
			}

			return null;
		}

		/// <summary>
		/// The shape picture boxes map to media object types rather than resource types; any other
		/// control gives null.
		/// </summary>
		private Type GetMediaObjectTypeForUIElement(System.Windows.Forms.Control uiElement)
		{
			if (uiElement == newGridPictureBox)
			{
				return typeof(WelveRel.SelraZo.Gui.Model.Grid);
			}
			else if (uiElement == newCirclePictureBox)
			{
				return typeof(WelveRel.SelraZo.Gui.Model.Circle);
			}
			else if (uiElement == newScalePictureBox)
			{
				return typeof(WelveRel.SelraZo.Gui.Model.Scale);
			}
			else if (uiElement == newLineSetPictureBox)
			{
				return typeof(WelveRel.SelraZo.Gui.Model.LineSet);
			}
			else
			{
				return null;
			}
		}

		


		/// <summary>
		/// Reverse of the list box mapping in GetResourceTypeForUIElement: Planetarium and Uniview
		/// resources share one list box, and any unlisted resource type gives null.
		/// </summary>
		private UiListBox GetListBoxForResource(WelveRel.SelraZo.Gui.Model.Resource resource)
		{
			if (resource is WelveRel.SelraZo.Gui.Model.ImageResource)
			{
				return imageResourcesListBox;
			}
			else if (resource is WelveRel.SelraZo.Gui.Model.FixedVideoResource)
			{
				return videoResourcesListBox;
			}
			else if (resource is WelveRel.SelraZo.Gui.Model.LiveVideoResource)
			{
				return liveVideoResourcesListBox;
			}
			else if (resource is WelveRel.SelraZo.Gui.Model.AudioResource)
			{
				return audioResourcesListBox;
			}
			else if (resource is WelveRel.SelraZo.Gui.Model.FontResource)
			{
				return fontResourcesListBox;
			}
			else if (resource is WelveRel.SelraZo.Gui.Model.PlanetariumResource
				|| resource is WelveRel.SelraZo.Gui.Model.UniviewResource)
			{
				return planetariumResourcesListBox;
			}
			else if (resource is WelveRel.SelraZo.Gui.Model.ExternalConfigResource)
			{
				return externalResourcesListBox;
			}
			else
			{
				return null;
			}
		}

		private void RemoveChapter()
		{
			// The as-cast gives null when the selected control is not a ChapterEditControl, and
			// then nothing is removed.
			ChapterEditControl tmpControl = GetSelectedChapterControl() as ChapterEditControl;

			if (tmpControl != null)
			{
				RemoveChapter(tmpControl.Chapter);
			}
		}

		private void RemoveChapter(WelveRel.SelraZo.Gui.Model.Chapter chapter)
		{
			if (CurrentShow != null)
			{
				// The undo count is captured before the delete so the catch block can tell whether
				// the failed delete had already recorded changes.
				int numCurrentUndoChanges = _editorController.MainController.NumUndoChangesAvailable;

				try
				{
					// Undo linking is on only around the delete and is switched off on both the
					// success path and the failure path.
					_editorController.MainController.SetUndoLinking(true);
					_editorController.MainController.DeleteShowObject(chapter, true, 1);
					_editorController.MainController.SetUndoLinking(false);
				}
				catch (System.Exception e)
				{
					_editorController.MainController.SetUndoLinking(false);

					// if there are more undo changes available as before the exception
					// something must have been done => undo!
					if (numCurrentUndoChanges < _editorController.MainController.NumUndoChangesAvailable)
					{
						_editorController.MainController.Undo();
					}

					_log.Error("Error while removing a chapter", e);

					// The error is always logged, but a message box appears only when the
					// exception message is non-empty.
					if (e.Message != null && e.Message != string.Empty)
					{
						string tmpMessage	= App.I18nHelper.GetStringIfDefined("messageBox.exceptionPrefix", "Error while removing the chapter:");
						string tmpTitle		= App.I18nHelper.GetStringIfDefined("messageBox.title.error", "SelraZo - Error");

						// The localized prefix, a blank line, then the exception text.
						tmpMessage = tmpMessage + "\r\n\r\n" + e.Message;

						MessageBox.Show(tmpMessage, tmpTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components are released only on explicit disposal; the base class is
			// called on both paths.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
