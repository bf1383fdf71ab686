/*
 * Turns resources or media-object types dragged onto a chapter's timeline panel into media
 * objects, either adding a new object to a track or replacing the resource of an object already
 * there. The constructor wires four panel drag events to this manager. While the pointer moves,
 * OnDragOver finds the track under it, moves the panel's time cursor, works out which media-object
 * types the dragged resource allows on that layer, and stores them on the drag container.
 * OnDragDrop reads those stored types back, settles open choices through dialogs (texture mapping,
 * type, external device, label text, shortening), then inserts or replaces. OnDragEnter and
 * OnDragLeave bracket the operation with begin and end events on the panel, and a finished drop
 * fires the end event as well.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.Control.TimelineEditor;
using log4net;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;
using Label = WelveRel.SelraZo.Gui.Model.Label;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
    public class MediaObjectDragDropCreationManager
    {
        /// <summary>
        /// Source of everything the handlers need: picking, the pixel-to-time conversion, the
        /// chapter representation, the editor controller and the begin and end events.
        /// </summary>
        private EditableChapterPanel _parentPanel;
        private ILog _log = LogManager.GetLogger(typeof(MediaObjectDragDropCreationManager));

        /// <summary>
        /// Subscribes to the panel's events for as long as the panel lives; building a second
        /// manager for the same panel would run every handler twice per event.
        /// </summary>
        public MediaObjectDragDropCreationManager(EditableChapterPanel parentPanel)
        {
            _parentPanel = parentPanel;

            _parentPanel.DragOver += new DragEventHandler(OnDragOver);
            _parentPanel.DragDrop += new DragEventHandler(OnDragDrop);
            _parentPanel.DragEnter += new DragEventHandler(OnDragEnter);
            _parentPanel.DragLeave += new EventHandler(OnDragLeave);
        }

        /// <summary>
        /// Only validates and signals a drop; no model change happens here except the time cursor
        /// and the types cached on a resource container. DragDrop only fires if this handler leaves
        /// a non-None effect, so refusing here means OnDragDrop never sees the drop.
        /// </summary>
        protected void OnDragOver(object sender, DragEventArgs drgevent)
        {
            ILog log = LogManager.GetLogger(typeof(MediaObjectDragDropCreationManager));

            // Other payloads return before Effect is touched, so any effect another handler chose
            // for them stays in place.
            if (!(drgevent.Data.GetDataPresent(typeof(ResourceDragDropContainer)) || drgevent.Data.GetDataPresent(typeof(TypeDragDropContainer))))
            {
                return;
            }

            // Starts from None so every early return or failed check below refuses the drop; only
            // the Copy branches accept it.
            drgevent.Effect = DragDropEffects.None;
            // Drag event coordinates are in screen space and must be converted to panel client
            // space before any picking.
            Point p = _parentPanel.PointToClient(new Point(drgevent.X, drgevent.Y));

            // Uses the panel's drag-drop picking set, while OnDragDrop picks with the instance
            // PERMITTED_PICKING_TYPES.
            IPickable target = _parentPanel.ShowRepresentation.PickObject(p, EditableChapterPanel.PERMITTED_PICKING_TYPES_DRAG_DROP);

            // With no track under the pointer the effect stays None, so the drop cursor is refused
            // over margins and empty areas.
            TrackRepresentation targetTrack = _parentPanel.ChapterRepresentation.PickTrack(p);
            if (targetTrack == null)
            {
                log.Debug("OnDragOver targetTrack == null");
                return;
            }
            Layer layer = targetTrack.RepresentedTrack.Layer;   


            // Subtracting the horizontal margin turns the panel x into a timeline x before
            // conversion; with a margin of 20 and p.X at 120, the time for pixel 100 becomes the
            // user time position, so the cursor follows the drag.
            _parentPanel.ZoomTimeManager.UserTimePosition = _parentPanel.ZoomTimeManager.PixelToTime(p.X - _parentPanel.MarginHorizontal);

            if (targetTrack != null)
            {
                // A Copy onto a track creates an object, onto an object replaces it; OnDragDrop
                // branches on the target. The drag sources allow Copy and Move only
                // (DragDropEffects.All), so a Link would refuse the drop onto an object.
                if (target is TrackRepresentation || target is MediaObjectRepresentation)
                {
                    if (drgevent.Data.GetDataPresent(typeof(ResourceDragDropContainer)))
                    {
                        ResourceDragDropContainer rddc = (ResourceDragDropContainer)drgevent.Data.GetData(typeof(ResourceDragDropContainer));
                        // The third argument is true when the resource is already in the show. The
                        // result is cached on the container so OnDragDrop can read it without
                        // recomputing; an empty array still yields Copy here, and the drop then
                        // reports incompatible types.
                        Type[] types = LayerMediaObjectHelper.GetValidMediaObjectTypes(layer.Type, rddc.Resource, !rddc.ResourceIsNew);
                        rddc.ValidMediaObjectTypes = types;

                        if (target is TrackRepresentation)
                        {
                            drgevent.Effect = DragDropEffects.Copy;
                        }
                        else if (target is MediaObjectRepresentation)
                        {
                            drgevent.Effect = DragDropEffects.Copy;
                        }
                    }
                    else if (drgevent.Data.GetDataPresent(typeof(TypeDragDropContainer)))
                    {
                        // The type is instantiated only to ask the layer whether it accepts it, so
                        // it needs a public parameterless constructor; a type that is not a
                        // MediaObject gives null through the as cast.
                        Type draggedType = ((TypeDragDropContainer)drgevent.Data.GetData(typeof(TypeDragDropContainer))).Type;
                        MediaObject mo = Activator.CreateInstance(draggedType) as MediaObject;

                        //-- Only copy the droptype to it, if it is possible for the layer
                        if (LayerMediaObjectHelper.IsCombinationValid(layer.Type, mo, false))
                        {
                            // Reached only when the layer accepts the type; otherwise the effect
                            // remains None and the drop is refused.
                            if (target is TrackRepresentation)
                            {
                                drgevent.Effect = DragDropEffects.Copy;
                            }
                            else if (target is MediaObjectRepresentation)
                            {
                                drgevent.Effect = DragDropEffects.Copy;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works in two phases: first it settles the media-object type and a new, unattached
        /// instance of it, then it either adds that instance to the picked track or uses it to
        /// replace the picked object. Any dialog cancel returns without a model change, apart from
        /// a resource that was already initialized and added to the show list.
        /// </summary>
        private void OnDragDrop(object sender, DragEventArgs drgevent)
        {
            // Other payloads (media objects moved on the panel) are left to their own manager.
            if (!(drgevent.Data.GetDataPresent(typeof(ResourceDragDropContainer)) || drgevent.Data.GetDataPresent(typeof(TypeDragDropContainer))))
            {
                return;
            }
            // The point is taken again from the event rather than from OnDragOver, so the target
            // is picked at the exact drop position.
            Point p = _parentPanel.PointToClient(new Point(drgevent.X, drgevent.Y));
            IPickable target = _parentPanel.ShowRepresentation.PickObject(p, _parentPanel.PERMITTED_PICKING_TYPES);

            // The drop time is fixed from the pointer before any dialog opens; it is rounded only
            // on the insertion path.
            TimeSpan newStartTime = _parentPanel.ZoomTimeManager.PixelToTime(p.X - _parentPanel.MarginHorizontal);

            TrackRepresentation targetTrackRepresentation = _parentPanel.ChapterRepresentation.PickTrack(p);
            // No null check: the drop only arrives after OnDragOver accepted it, which required a
            // track under the same pointer position.
            Track targetTrack = targetTrackRepresentation.RepresentedTrack;

            // These stay null for a type-container drop, so every later "resource is" test is
            // false on that path and no resource-based defaults apply.
            Type newMediaObjectType = null;
            MediaObject newMediaObject = null;
            Resource resource = null;
            Type[] mediaObjectTypes = null;
            ResourceDragDropContainer resourceContainer = null;

            // A failure anywhere inside is shown to the user, logged and rethrown. Every return
            // inside the try also leaves without firing the end event at the bottom.
            try
            {
                //-- Determine if the current chapter already includes graphic elements or a uniview/planetarium container
                bool chapterContainsGraphicElements = ChapterContainsGraphicElements(targetTrack);
                // Both flags are computed over the whole chapter before anything is inserted, so
                // the new object never counts towards them.
                bool chapterContainsUniview = ChapterContainsUniview(targetTrack);

                if (drgevent.Data.GetDataPresent(typeof(ResourceDragDropContainer)))
                {
                    resourceContainer = (ResourceDragDropContainer) drgevent.Data.GetData(typeof (ResourceDragDropContainer));

                    EditorController editorController = _parentPanel.EditorController;
                    WelveRel.SelraZo.Gui.Control.Controller ctrl = editorController.MainController;

                    resource = resourceContainer.Resource;

                    // The planetarium notice is purely informational; the drop continues after it
                    // is closed.
                    if (resource is PlanetariumResource)
                    {
                        string message = App.I18nHelper.GetString("chapterpanel.recommend.layerblendtype.planetarium");
                        string messageBoxTitle = App.I18nHelper.GetString("messageBox.title.information");
                        MessageBox.Show(message, messageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // These two notices only advise. The real blocking comes later: a Uniview
                    // resource into a chapter with graphics returns just below, and the insertion
                    // condition further down skips other combinations.
                    if (resource is UniviewResource)
                    {
                        if (chapterContainsGraphicElements)
                        {
                            string message = App.I18nHelper.GetString("chapterpanel.recommend.insert.uniview");
                            string messageBoxTitle = App.I18nHelper.GetString("messageBox.title.information");
                            MessageBox.Show(message, messageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else if (!(resource is AudioResource) && !(resource is ExternalConfigResource))
                    {
                        if (chapterContainsUniview)
                        {
                            string message = App.I18nHelper.GetString("chapterpanel.recommend.insert.graphics");
                            string messageBoxTitle = App.I18nHelper.GetString("messageBox.title.information");
                            MessageBox.Show(message, messageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }

                    // The types cached by OnDragOver; a texture choice below may override them.
                    mediaObjectTypes = resourceContainer.ValidMediaObjectTypes;

                    // only initialize this resource if its not an uniview resource and not dragged before
                    if ((resource.TypeName != "Uniview" )||( resource.TypeName == "Uniview" && !chapterContainsGraphicElements ))
                    {
                        // Only resources not yet in the show are initialized and registered; an
                        // existing resource is used as it is.
                        if (resourceContainer.ResourceIsNew)
                        {
                            // Stays true unless a matching font resource replaces the dropped one,
                            // and decides whether AddResource runs.
                            bool resourceExistsInList = true;
                            if (resource is TextureResource)
                            {
                                // A new texture first gets a mapping from the chooser. Its result
                                // is not checked, so whatever SelectedMapping holds is applied,
                                // and the cached types become the single type for that mapping on
                                // a Dome layer.
                                TextureResource textureResource = resource as TextureResource;

                                //-- Set the initial mapping (none by default)
                                TextureMapping[] mappings =
                                    new TextureMapping[((ICollection) textureResource.ValidMappings).Count];
                                ((ICollection) textureResource.ValidMappings).CopyTo(mappings, 0);

                                TextureMappingChooser tmc = new TextureMappingChooser(mappings, textureResource);
                                // The finally disposes the chooser even if showing it or reading
                                // its selection throws.
                                try
                                {
                                    tmc.EnableUseMappingForAllBox(false);
                                    tmc.ShowDialog();
                                    textureResource.Mapping = tmc.SelectedMapping;

                                    mediaObjectTypes = new Type[1];
                                    mediaObjectTypes[0] = LayerMediaObjectHelper.MediaObjectTypeFromMapping(tmc.SelectedMapping, LayerType.Dome);
                                }
                                finally
                                {
                                    //-- Clean up
                                    if (tmc != null)
                                        (tmc as IDisposable).Dispose();
                                }
                            }

                            // A failed initialization ends the drop here with no message, before
                            // the resource reaches the show list.
                            bool result = ctrl.InitializeNewResource(resource, false, false);
                            if (!result)
                            {
                                return;
                            }

                            // If the show already holds a resource for the same font, that
                            // instance is used instead and nothing is added, so dropping a font
                            // twice never registers it twice.
                            if (resource is FontResource)
                            {
                                FontResource corresponding =
                                    ctrl.Show.ResourceList.GetCorrespondingResource(((FontResource) resource).Font);
                                if (corresponding != null)
                                {
                                    resource = corresponding;
                                    resourceExistsInList = false;
                                }
                            }

                            // Registration happens only after initialization succeeded, so a
                            // failed initialization never leaves a half-made resource in the list.
                            if (resourceExistsInList)
                            {
                                ctrl.Show.ResourceList.AddResource(resource);
                            }
                        }


                    }else
                        return;


                    //-- check for mapping messages
                    if (resource is TextureResource)
                    {
                        // Texture resources, new or existing, always take their type from the
                        // stored mapping and the real layer type; the cached types are ignored on
                        // this path.
                        TextureResource textureResource = resource as TextureResource;
                        LayerType layerType = targetTrack.Layer.Type;

                        //-- Get final correct MediaObjectType for drop
                        newMediaObjectType = LayerMediaObjectHelper.MediaObjectTypeFromMapping(textureResource.Mapping, layerType);
                    }
                    else if (mediaObjectTypes.Length == 1)
                    {
                        // Exactly one valid type is used without asking the user.
                        newMediaObjectType = mediaObjectTypes[0];
                    }
                    else if (mediaObjectTypes.Length > 1)
                    {
                        //Let the user decide what he want's to create for that resource
                        MediaObjectTypeChooser dlg = new MediaObjectTypeChooser(mediaObjectTypes);
                        // With several candidate types the user picks one; closing the chooser
                        // without OK ends the drop, and the finally disposes it either way.
                        try
                        {
                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                newMediaObjectType = dlg.SelectedMediaObjectType;
                            }
                            else
                            {
                                return;
                            }
                        }
                        finally
                        {
                            //-- clean up
                              if(dlg!=null)
                                  (dlg as IDisposable).Dispose();
                        }
                    }
                    else
                    {
                        // An empty type list, which OnDragOver still accepted with Copy, ends up
                        // here: an error is shown and nothing is created.
                        string message = App.I18nHelper.GetStringIfDefined("chapterpanel.drop.invalid.types.error",
                            "The given resource can't be dropped onto that layer.\r\nTheir types are incompatible.");
                        string messageBoxTitle = App.I18nHelper.GetString("messageBox.title.error");
                        MessageBox.Show(message, messageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else if (drgevent.Data.GetDataPresent(typeof (TypeDragDropContainer)))
                {
                    // A dragged type carries no resource, so resource stays null and the new
                    // object gets no resource-based duration or volume defaults.
                    newMediaObjectType = ((TypeDragDropContainer)drgevent.Data.GetData(typeof(TypeDragDropContainer))).Type;

                    if (chapterContainsUniview)
                    {
                        string message = App.I18nHelper.GetString("chapterpanel.recommend.insert.graphics");
                        string messageBoxTitle = App.I18nHelper.GetString("messageBox.title.information");
                        MessageBox.Show(message, messageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                else
                {
                    return;
                }

                //-- Create the new media object
                newMediaObject = Activator.CreateInstance(newMediaObjectType) as MediaObject;


                //-- Check if the dropType is supported by the layer and display warning if not
                bool valid = LayerMediaObjectHelper.IsCombinationValid(targetTrack.Layer.Type, newMediaObject, true);
                // An incompatible combination only warns; the object is still created and the drop
                // continues.
                if (!valid)
                {
                    string message = App.I18nHelper.GetStringIfDefined("chapterpanel.drop.invalid.types.warn",
                                                                       "The given resource can't be dropped onto that layer.\r\nTheir types are incompatible.",
                                                                       newMediaObjectType, targetTrack.Layer.Type);
                    string messageBoxTitle = App.I18nHelper.GetString("messageBox.title.warning");
                    MessageBox.Show(message, messageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                

                //-- behaves different compared to the other external created objects
                if (resource is ExternalConfigResource)
                {

                    //-- Determine the device the user wants to create whe he drags a resource onto a track or mediaobject
                    //-- This is necessary, because we can't know in advance, which device the user wants to create; 
                    ExternalDeviceSelectionDialog eDevSelDia = new ExternalDeviceSelectionDialog(resource as ExternalConfigResource);

                    // The chosen device id is written into the new object, which is assumed to be
                    // an ExternalDevice; a null id means nothing was chosen and the drop ends. The
                    // finally disposes the dialog on every path.
                    try
                    {
                        eDevSelDia.ShowDialog();

                        string devID = eDevSelDia.SelectedDeviceId;

                        //-- if no id has been selected don't create a new device object
                        if (devID != null)
                            (newMediaObject as ExternalDevice).DeviceId = devID;
                        else
                            return;
                    }
                    finally
                    {
                        //-- Clean up
                        if (eDevSelDia != null)
                            (eDevSelDia as IDisposable).Dispose();
                    }
                }



                //-- Initialize resource for the new media object if necessary and set the duration
                if (newMediaObject is IMediaObjectWithResource)
                {
                    (newMediaObject as IMediaObjectWithResource).Resource = resource;

                    // Only a non-zero resource duration is copied; zero keeps the object's own
                    // default. A 42 s audio resource gives a 42 s Sound; an image resource falls
                    // through and keeps the default.
                    if (resource is FixedVideoResource)
                    {
                        if ((resource as FixedVideoResource).Duration != TimeSpan.Zero)
                        {
                            newMediaObject.Duration = (resource as FixedVideoResource).Duration;
                        }
                    }
                    else if (resource is AudioResource)
                    {
                        if ((resource as AudioResource).Duration != TimeSpan.Zero)
                        {
                            newMediaObject.Duration = (resource as AudioResource).Duration;
                        }
                    }
                    else if (resource is UniviewResource)
                    {
                        if ((resource as UniviewResource).Duration != TimeSpan.Zero)
                        {
                            newMediaObject.Duration = (resource as UniviewResource).Duration;
                        }
                    }
                }

                //-- Initialize the product id and the dimensions if it is a billboard
                if (newMediaObject is Billboard)
                {
                    (newMediaObject as Billboard).ExtractDimensionsFromResource();
                }

                //-- Activate or deactivate media object attributes if necessary
                //-- Image resource -> deactivate audio volume
                if (resource is ImageResource)
                {
                    // Image resources silence the four visual object kinds and video resources set
                    // them to full volume; other resources leave the volume as constructed. The
                    // checks are independent, so an object matching several of these types gets
                    // each assignment.
                    if (newMediaObject is Billboard)
                    {
                        (newMediaObject as Billboard).AudioVolume = 0.0;
                    }
                    if (newMediaObject is Dome)
                    {
                        (newMediaObject as Dome).AudioVolume = 0.0;
                    }
                    if (newMediaObject is Sphere)
                    {
                        (newMediaObject as Sphere).AudioVolume = 0.0;
                    }
                    if (newMediaObject is Panorama)
                    {
                        (newMediaObject as Panorama).AudioVolume = 0.0;
                    }
                }
                else if (resource is VideoResource)
                {
                    // Video case mirrors the image case with volume 1.0 instead of 0.0.
                    if (newMediaObject is Billboard)
                    {
                        (newMediaObject as Billboard).AudioVolume = 1.0;
                    }
                    if (newMediaObject is Dome)
                    {
                        (newMediaObject as Dome).AudioVolume = 1.0;
                    }
                    if (newMediaObject is Sphere)
                    {
                        (newMediaObject as Sphere).AudioVolume = 1.0;
                    }
                    if (newMediaObject is Panorama)
                    {
                        (newMediaObject as Panorama).AudioVolume = 1.0;
                    }
                }

                //-- adjust start time for new media object and add it to chapter 
                if (newMediaObject != null && (target is TrackRepresentation) && target == targetTrackRepresentation)
                {
                    //-- Check if a uniview, a graphic element or external device is inserted into the timeline
                    //-- if so don't allow drag n drop of these object types 
                    if (newMediaObject.GetType().ToString() != "WelveRel.SelraZo.Gui.Model.Uniview" && !chapterContainsUniview ||

                       (newMediaObject.GetType().ToString() == "WelveRel.SelraZo.Gui.Model.Uniview" && !chapterContainsGraphicElements ||

                       newMediaObject.GetType().ToString() == "WelveRel.SelraZo.Gui.Model.Sound" || 
                       newMediaObject.GetType().ToString() == "WelveRel.SelraZo.Gui.Model.ExternalDevice"))
                    {

                        // Insertion happens only when the picked target is the very track
                        // representation under the pointer and the combination is allowed: a
                        // non-Uniview object in a chapter without Uniview, a Uniview object in a
                        // chapter without graphics, or a Sound or ExternalDevice object in any
                        // case. Otherwise nothing is added and only the end event fires.
                        TimeSpan newStartTimeRounded = newStartTime;
                        // Integer division truncates to whole tenths of a second: 12 345 ms gives
                        // 123, times 100 gives 12 300 ms.
                        TimeSpan result = TimeSpan.FromMilliseconds((((int) newStartTimeRounded.TotalMilliseconds)/100)*100);
                        newStartTime = result;


                        // The track is set to the picked one first and set again before adding,
                        // since a newly created track may replace it below.
                        newMediaObject.StartTime = newStartTime;
                        newMediaObject.Track = targetTrackRepresentation.RepresentedTrack;

                        // adjust duration so that the new mediaobject doesn't overlap the next one
                        TimeSpan newEndTime = newStartTime.Add(newMediaObject.Duration);
                        // Starting from the full duration means no neighbour inside the span
                        // leaves the duration uncapped.
                        TimeSpan maxDurationAvailable = newMediaObject.Duration;
                        // Finds where the next object on this track starts inside the new span,
                        // and caps the duration there. For example, a start at 10 s, a 20 s
                        // duration and a neighbour at 25 s give 15 s. Only objects starting after
                        // the new start are considered; one already running at the drop point is
                        // not. A hit only replaces the previous one when it is nearer, so the
                        // result is the nearest match.
                        for (int index = 0; index < targetTrackRepresentation.RepresentedTrack.NumMediaObjects(); index++)
                        {
                            MediaObject currentMediaObject = targetTrackRepresentation.RepresentedTrack.GetMediaObject(index);
                            if (newStartTime < currentMediaObject.StartTime && newEndTime > currentMediaObject.StartTime &&
                                currentMediaObject.StartTime.Subtract(newStartTime) < maxDurationAvailable)
                            {
                                maxDurationAvailable = currentMediaObject.StartTime.Subtract(newStartTime);
                            }
                        }

                        // Overlap is checked against the whole chapter, not only this track, and
                        // uses the uncapped duration, because shortening is only offered
                        // afterwards.
                        Chapter currentChapter = targetTrackRepresentation.OwningChapter;

                        // Each check shows its own notice and ends the drop on the first Uniview
                        // or ExternalDevice overlap it finds.
                        if (PreventMediaObjectOverlap("Uniview", newMediaObject, currentChapter))
                        {
                            return;
                        }
                        if (PreventMediaObjectOverlap("ExternalDevice", newMediaObject, currentChapter))
                        {
                            return;
                        }

                        // Only asked when a neighbour cuts into the span. Yes shortens to the free
                        // gap (15 s in the example above), No keeps the full duration on a fresh
                        // track, Cancel ends the drop.
                        if (maxDurationAvailable < newMediaObject.Duration)
                        {
                            string dlgText = App.I18nHelper.GetString("chapterpanel.new.mediaobject.shorten.or.create.track", "\r\n");
                            string dlgCaption = App.I18nHelper.GetString("messageBox.title.question");
                            DialogResult result2 = MessageBox.Show(dlgText, dlgCaption, MessageBoxButtons.YesNoCancel,
                                                                   MessageBoxIcon.Question);
                            if (result2 == DialogResult.Yes)
                            {
                                newMediaObject.Duration = maxDurationAvailable;
                            }
                            else if (result2 == DialogResult.No)
                            {
                                // The new track gets the same layer and chapter and is added to
                                // the chapter before the object goes onto it, so the object lands
                                // on a track the chapter already holds.
                                Track newTrack = new Track();
                                newTrack.Layer = targetTrack.Layer;
                                newTrack.Chapter = targetTrack.Chapter;
                                newTrack.Chapter.AddTrack(newTrack);

                                targetTrack = newTrack;
                            }
                            else
                            {
                                return;
                            }
                        }

                        //-- Display the text editor if it is a label resource  
                        if (resource is FontResource && newMediaObject is Label)
                        {
                            // A label made from a font resource needs its text before it is added;
                            // cancelling the editor ends the drop, and the finally disposes the
                            // editor.
                            MultilineTextEditorDialog dlg = new MultilineTextEditorDialog((resource as FontResource).Font);
                            try
                            {
                                if (dlg.ShowDialog() == DialogResult.OK)
                                    (newMediaObject as Label).Text = dlg.Value;
                                else
                                    return;
                            }
                            finally
                            {
                                //-- Clean up
                                if (dlg != null)
                                    (dlg as IDisposable).Dispose();
                            }
                        }


                        //-- Panorama
                        if (newMediaObject is Panorama)
                            HandlePanorama(newMediaObject);

                        newMediaObject.Track = targetTrack;
                        //-- set a potentiall outdated reference to the track AddMediaObject() will update it accordingly
                        newMediaObject.Initialize();
                        // Initialize runs on the unattached object before it is added to the
                        // track.
                        targetTrack.AddMediaObject(newMediaObject);



                    }
                    //-- Replace the resource of mediaobject
                }
                else if (newMediaObject != null && targetTrackRepresentation != null && target is MediaObjectRepresentation)
                {
                    //-- Ask the user if he realy wants to change the touched resource
                    string message = App.I18nHelper.GetString("chapterpanel.replace.resource.confirmation", "\r\n");
                    // Replacement touches the model only after this Yes; any other answer ends the
                    // drop.
                    string caption = App.I18nHelper.GetString("messageBox.title.question");
                    DialogResult result = MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result != DialogResult.Yes)
                        return;

                    //-- Get reference to touched media object
                    MediaObjectRepresentation mor = target as MediaObjectRepresentation;
                    // The object already on the track; it keeps its place, and on the same-type
                    // path its identity, while the new object supplies the resource, name and
                    // duration.
                    MediaObject destinationObject = mor.RepresentedMediaObject;

                    //-- check if the old duration should be adjusted
                    bool durationToAdjust = false;

                    // set old media object's name to new media object's name
                    destinationObject.Name = newMediaObject.Name;


                    //-- Do some checking to adjust the duration ( a little bit hacky but potentially helpful for the user )
                    if (newMediaObject.Duration > destinationObject.Duration)
                    {
                        // if the new object has a longer duration adjust the duration of the new mediaobject regardless of its type 
                        newMediaObject.Duration = destinationObject.Duration;
                    }
                    else if (newMediaObject.Duration < destinationObject.Duration)
                    {
                        //-- ask to adjust the duration of the replaced mediaobject
                        if (newMediaObject is IMediaObjectWithResource)
                        {
                            // The net effect is that the new duration equals the destination's
                            // except for a confirmed shorter video or audio: a 30 s object
                            // replaced by a 12 s audio asks, and Yes later shortens the
                            // destination to 12 s, while No ends the drop.
                            if ((newMediaObject as IMediaObjectWithResource).Resource is VideoResource || (newMediaObject as IMediaObjectWithResource).Resource is AudioResource)
                            {
                                string message2 = App.I18nHelper.GetString("chapterpanel.replace.resource.shorten.media.object", "\r\n");
                                string caption2 = App.I18nHelper.GetString("messageBox.title.question");
                                DialogResult result2 = MessageBox.Show(message2, caption2, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                if (result2 == DialogResult.Yes)
                                {
                                    durationToAdjust = true;
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else
                            {
                                // Shorter objects without video or audio are stretched to the
                                // destination's duration without asking.
                                newMediaObject.Duration = destinationObject.Duration;
                            }
                        }
                        else
                        {
                            newMediaObject.Duration = destinationObject.Duration;
                        }
                    }


                    //-- replace media objects in the same track  only if the drawn object is replacing one of the same type
                    if (newMediaObject.GetType().Equals(destinationObject.GetType()))
                    {
                        //-- Set the resource of the new media object to the old one
                        if (newMediaObject is IMediaObjectWithResource)
                        {
                            (destinationObject as IMediaObjectWithResource).Resource =
                                (newMediaObject as IMediaObjectWithResource).Resource;
                        }

                        //-- delete all animations of an device external e.g. it becames incompatible to it
                        if (destinationObject is ExternalDevice)
                        {
                            // Animations are removed only after the user agrees, always from index
                            // 0 until none remain; declining ends the drop. Then the new device id
                            // is taken over and the device re-initialized.
                            ExternalDevice dev = destinationObject as ExternalDevice;

                            if (dev.NumAnimations() > 0)
                            {
                                string message2 = App.I18nHelper.GetString("chapterpanel.replace.resource.delete.all.animations.of.external", "\r\n");
                                string caption2 = App.I18nHelper.GetString("messageBox.title.question");
                                DialogResult result2 = MessageBox.Show(message2, caption2, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                if (result2 == DialogResult.Yes)
                                {
                                    while (dev.NumAnimations() > 0)
                                        dev.RemoveAnimation(0);
                                }
                                else
                                    return;
                            }

                            dev.DeviceId = (newMediaObject as ExternalDevice).DeviceId;
                            dev.Initialize();
                        }


                        //-- Panorama
                        if (destinationObject is Panorama)
                            HandlePanorama(destinationObject);

                        //-- Adjust the duration only if the user confirmes it
                        if (durationToAdjust)
                            destinationObject.Duration = newMediaObject.Duration;

                        //-- select the updated mediaObject now
                        _parentPanel.EditorController.SelectObject(destinationObject, true);




                    }
                    else
                    {
                        //-- Display the text editor if it is a label resource and the media object type is a label  
                        if (resource is FontResource && newMediaObject is Label)
                        {
                            MultilineTextEditorDialog dlg = new MultilineTextEditorDialog((resource as FontResource).Font);
                            try
                            {
                                if (dlg.ShowDialog() == DialogResult.OK)
                                    (newMediaObject as Label).Text = dlg.Value;
                                else
                                    return;
                            }
                            finally
                            {
                                //-- Clean up
                                if (dlg != null)
                                    (dlg as IDisposable).Dispose();
                            }
                        }

                        // The track is set before copying so the new object belongs to the same
                        // track as the one it replaces.
                        newMediaObject.Track = targetTrackRepresentation.RepresentedTrack;

                        //-- if the new mediaobject extends IMediaObjectWithResource use a special CloneHelper version
                        if (newMediaObject is IMediaObjectWithResource)
                        {
                            // CopyMediaObject overwrites the new object's attributes from the
                            // destination, which would replace its resource too, so the resource
                            // and its id are saved first and restored afterwards.
                            IMediaObjectWithResource newMediaObjectWithResource = newMediaObject as IMediaObjectWithResource;
                            Resource newMediaObjectResourceTMP = newMediaObjectWithResource.Resource;
                            string newMediaObjectWithResourceResourceIdTMP = newMediaObjectWithResource.ResourceId;

                            // protect IMediaObjectWithResources ResourceId and Resource object from being overwritten by cloning of destination to source
                            CloneVisitor cVisitor = new CloneVisitor();
                            
                            cVisitor.CopyMediaObject(newMediaObject, destinationObject, true);

                            newMediaObjectWithResource.Resource = newMediaObjectResourceTMP;
                            newMediaObjectWithResource.ResourceId = newMediaObjectWithResourceResourceIdTMP;
                        }
                        else
                        {
                            // Without a resource there is nothing to protect, so the destination's
                            // attributes are simply copied over.
                            CloneVisitor cVisitor = new CloneVisitor();
                            cVisitor.CopyMediaObject(newMediaObject, destinationObject, true);
                        }

                        //-- Replace the mediaobject in the datamodel
                        int index = targetTrackRepresentation.RepresentedTrack.IndexOf(destinationObject);
                        // The new object takes the destination's exact slot in the track, so
                        // ordering is unchanged and the old object leaves the track.
                        targetTrackRepresentation.RepresentedTrack.SetMediaObject(index, newMediaObject);
                    }
                }
            }
            catch (Exception exc)
            {
                // The exception text is appended to the localized warning so the user sees the
                // cause; the rethrow then passes the exception on to the caller after logging.
                string message = App.I18nHelper.GetString("mediaObject.warning.dropNotPossible");
                string title = App.I18nHelper.GetString("messageBox.title.warning");
                message += "\r\n\r\n" + exc.Message;

                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _log.Error("Error while performing a drag and drop operation", exc);
                throw exc;
            }


            // Reached after an insertion or replacement, and also when the insertion condition
            // skipped the drop without any model change.
            _parentPanel.FireMediaObjectDragDropCreationOperationEndsEvent();
        }

        private void OnDragEnter(object sender, DragEventArgs drgevent)
        {
            // Fires for every drag that enters, including payloads OnDragOver ignores, so the
            // begin and end events pair with enter and leave rather than with accepted drops.
            _parentPanel.FireMediaObjectDragDropCreationOperationBeginsEvent();
        }

        private void OnDragLeave(object sender, EventArgs e)
        {
            // Ends the operation and repaints: the double buffer is rebuilt before Invalidate, and
            // Update paints synchronously so hover drawing disappears at once.
            _parentPanel.FireMediaObjectDragDropCreationOperationEndsEvent();

            _parentPanel.UpdateDoubleBuffer();
            _parentPanel.Invalidate();
            _parentPanel.Update();
        }

        /// <summary>
        /// Applies only when the new object's full type name is the given model type, and then
        /// compares it with every object of that type in the chapter, whatever its track. The first
        /// overlap shows a notice and returns true. Existing 10–20 s and new 15–25 s hit the second
        /// case; new 5–25 s hits the third; new 20–30 s only touches and returns false.
        /// </summary>
        private bool PreventMediaObjectOverlap(string mediaObjectType, MediaObject newMediaObject, Chapter currentChapter)
        {
            foreach (MediaObject mediaObject in currentChapter.XmlMediaObjects)
            {
                string checkMediaObjectName = "WelveRel.SelraZo.Gui.Model." + mediaObjectType;

                if (newMediaObject.GetType().ToString() == checkMediaObjectName &&
                    mediaObject.GetType().ToString() == checkMediaObjectName)
                {
                    // Detects three cases: the new end lies inside an existing object, the new
                    // start lies inside one, or the new object fully encloses one. An equal start
                    // counts as lying inside; the other comparisons are strict, so objects that
                    // only touch end to start are not treated as overlap.
                    if ((mediaObject.StartTime < newMediaObject.EndTimeAbsolute &&
                        newMediaObject.EndTimeAbsolute < mediaObject.EndTimeAbsolute) ||
                        (mediaObject.StartTime <= newMediaObject.StartTime &&
                        newMediaObject.StartTime < mediaObject.EndTimeAbsolute) ||
                        (mediaObject.StartTime > newMediaObject.StartTime &&
                        mediaObject.EndTimeAbsolute < newMediaObject.EndTimeAbsolute))
                    {
                        // The notice puts the type name before each of two localized fragments.
                        string dlgText = string.Format("{0} {1} {2} {3}", mediaObjectType, App.I18nHelper.GetString("chapterpanel.recommend.insert.mediaobject2a"), mediaObjectType, App.I18nHelper.GetString("chapterpanel.recommend.insert.mediaobject2b"));
                        string dlgCaption = App.I18nHelper.GetString("messageBox.title.information");
                        MessageBox.Show(dlgText, dlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Matches objects on every track of the chapter against ten type names. The break only
        /// leaves the inner loop; later tracks are still walked, which does not change the result.
        /// </summary>
        private bool ChapterContainsGraphicElements(Track representedTrack)
        {
            bool containsGraphicElement = false;

            //-- Check the media objects of all tracks of the chapter for graphic elements
            foreach (Track track in representedTrack.Chapter.Tracks)
            {
                foreach (MediaObject mediaObject in track.MediaObjects)
                {
                    if (mediaObject.TypeName == "Billboard" || 
                        mediaObject.TypeName == "Panorama" || 
                        mediaObject.TypeName == "Dome" || 
                        mediaObject.TypeName == "Sphere" || 
                        mediaObject.TypeName == "Label" || 
                        mediaObject.TypeName == "PlanetariumRef" ||
                        mediaObject.TypeName == "Circle" ||
                        mediaObject.TypeName == "Scale" ||
                        mediaObject.TypeName == "Grid" || 
                        mediaObject.TypeName == "LineSet")
                    {
                        containsGraphicElement = true;
                        break;
                    }
                }
            }

            return containsGraphicElement;
        }

        /// <summary>
        /// Searches every track of the chapter for an object whose TypeName is UniviewRef; as
        /// above, the break only ends the scan of the current track.
        /// </summary>
        private bool ChapterContainsUniview(Track representedTrack)
        {
            bool containsUniview = false;

            //-- Check the media objects of all tracks of the chapter for a uniview object
            foreach (Track track in representedTrack.Chapter.Tracks)
            {
                foreach (MediaObject mediaObject in track.MediaObjects)
                {
                    if (mediaObject.TypeName == "UniviewRef")
                    {
                        containsUniview = true;
                        break;
                    }
                }
            }

            return containsUniview;
        }

        /// <summary>
        /// Extracts the panorama's dimensions from its resource again. A failure only shows an
        /// error; callers go on adding or replacing the object regardless.
        /// </summary>
        private void HandlePanorama(MediaObject mediaObject)
        {
            //-- Check panorama product id and dimensions
            if (mediaObject is Panorama)
            {
                bool result = (mediaObject as Panorama).ExtractDimensionsFromResource();
                if (!result)
                {
                    string message = App.I18nHelper.GetString("mediaObject.error.panorama.wrong.format");
                    string caption =
                        App.I18nHelper.GetStringIfDefined("messageBox.title.error", "SelraZo - Error");
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
