using System;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Gui
{
	/// <summary>
	/// Message identifier (constants) for resource based
	/// message String retreival function.
	///
	/// Attention: If the names of the messages are changed
	/// then the resource-files must be changed accordingly
	/// *.messages.*.resx !!!
	/// </summary>
	public sealed class MessageConstants
{
		/// <summary>
		/// Constant text for requesting general "true or yes" message. 
		/// </summary>
		public const string GENERAL_TRUE_OR_YES = "general.true.or.yes";
    /// <summary>
    /// Constant text for requesting general "false or no" message.
    /// </summary>
		public const string GENERAL_FALSE_OR_NO = "general.false.or.no";
    /// <summary>
    /// Constant text for requesting general "not available" message.
    /// </summary>
		public const string GENERAL_NOT_AVAILABLE = "general.not.available";
    /// <summary>
    /// Constant text for requesting general "all files" file filter.
    /// </summary>
		public const string GENERAL_FILE_FILTER_ALL_FILES = "general.fileFilter.allFiles";
    /// <summary>
    /// Constant text for requesting general "duplicate" message.
    /// </summary>
    public const string GENERAL_DUPLICATE = "general.duplicate";

    /// <summary>
    ///  Constant text for requesting exception text "invalid format".
    /// </summary>
		public const string EXCEPTION_INVALID_FORMAT = "exception.invalid.format";
    /// <summary>
    /// Constant text for requesting exception text "invalid color format".
    /// </summary>
		public const string EXCEPTION_INVALID_COLOR_FORMAT = "exception.invalid.color.format";
    /// <summary>
    /// Constant text for requesting exception text "invalid position format".
    /// </summary>
		public const string EXCEPTION_INVALID_POSITION_FORMAT = "exception.invalid.position.format";
    /// <summary>
    /// Constant text for requesting exception text "invalid translation format".
    /// </summary>
		public const string EXCEPTION_INVALID_TRANSLATION_FORMAT = "exception.invalid.translation.format";
    /// <summary>
    /// Constant text for requesting exception text "invalid timespan format".
    /// </summary>
		public const string EXCEPTION_INVALID_TIMESPAN_FORMAT = "exception.invalid.timeSpan.format";
    /// <summary>
    /// Constant text for requesting exception text "undefined layer referenced".
    /// </summary>
    public const string EXCEPTION_XML_UNDEFINED_LAYER_REFERENCED = "exception.xml.undefined.layer.referenced";
    /// <summary>
    /// Constant text for requesting exception text "undefined resource referenced".
    /// </summary>
    public const string EXCEPTION_XML_UNDEFINED_RESOURCE_REFERENCED = "exception.xml.undefined.resource.referenced";
    /// <summary>
    /// Constant text for requesting exception text "wrong track for layer".
    /// </summary>
    public const string EXCEPTION_XML_WRONG_TRACK_FOR_LAYER = "exception.xml.wrong.track.for.layer";

    /// <summary>
    /// Constant text for requesting exception text "cluster configuration file not found".
    /// </summary>
    public const string EXCEPTION_CLUSTER_CONFIG_FILE_NOT_FOUND = "exception.cluster.configFileNotFound";
    /// <summary>
    /// Constant text for requesting exception text "cluster configuration file is invalid".
    /// </summary>
    public const string EXCEPTION_CLUSTER_CONFIG_FILE_INVALID = "exception.cluster.configFileInvalid";
    /// <summary>
    /// Constant text for requesting exception text "cluster could not be started".
    /// </summary>
    public const string EXCEPTION_CLUSTER_COULD_NOT_BE_STARTED = "exception.cluster.couldNotBeStarted";

    /// <summary>
    /// Constant text for requesting exception text "unhandled exception occured and program will terminate".
    /// </summary>
    public const string EXCEPTION_UNHANDLED_PROGRAM_TERMINATES = "exception.unhandled.program.terminates";

    /// <summary>
    /// Constant text for requesting pleiades message "invalid fade format".
    /// </summary>
    public const string PLEIADESHANDLER_INVALID_FADE_FORMAT = "pleiadeshandler.invalid.fade.format";
    /// <summary>
    /// Constant text for requesting pleiades message "invalid filename".
    /// </summary>
    public const string PLEIADESHANDLER_INVALID_FILENAME_FORMAT = "pleiadeshandler.invalid.filename.format";
    /// <summary>
    /// Constant text for requesting pleiades message "invalid label format".
    /// </summary>
    public const string PLEIADESHANDLER_INVALID_LABEL_FORMAT = "pleiadeshandler.invalid.label.format";
    /// <summary>
    /// Constant text for requesting pleiades message "invalid cue number format", type 1.
    /// </summary>
    public const string PLEIADESHANDLER_INVALID_CUENUMBER_FORMAT1 = "pleiadeshandler.invalid.cuenumber.format1";
    /// <summary>
    /// Constant text for requesting pleiades message "invalid cue number format", type 2.
    /// </summary>
    public const string PLEIADESHANDLER_INVALID_CUENUMBER_FORMAT2 = "pleiadeshandler.invalid.cuenumber.format2";

    /// <summary>
    /// Constant text for requesting message title "question".
    /// </summary>
		public const string MESSAGEBOX_TITLE_QUESTION = "messageBox.title.question";
    /// <summary>
    /// Constant text for requesting message title "error".
    /// </summary>
		public const string MESSAGEBOX_TITLE_ERROR = "messageBox.title.error";
    /// <summary>
    /// Constant text for requesting message title "warning".
    /// </summary>
		public const string MESSAGEBOX_TITLE_WARNING = "messageBox.title.warning";
    /// <summary>
    /// Constant text for requesting message title "information".
    /// </summary>
		public const string MESSAGEBOX_TITLE_INFORMATION = "messageBox.title.information";
    /// <summary>
    /// Constant text for requesting message text "exception".
    /// </summary>
		public const string MESSAGEBOX_EXCEPTION_PREFIX = "messageBox.exceptionPrefix";

    /// <summary>
    /// Constant text for requesting message "index file not found".
    /// </summary>
    public const string SHOWOBJECT_WARNING_INDEX_FILENOTFOUND = "showObject.warning.indexFileNotFound";
    /// <summary>
    /// Constant text for requesting message "preview file not found".
    /// </summary>
    public const string SHOWOBJECT_WARNING_PREVIEW_FILENOTFOUND = "showObject.warning.previewFileNotFound";
    /// <summary>
    /// Constant text for requesting message "preview index file not found".
    /// </summary>
    public const string SHOWOBJECT_WARNING_PREVIEWINDEX_FILENOTFOUND = "showObject.warning.previewIndexFileNotFound";

    /// <summary>
    /// Constant text for requesting message "drop not possible".
    /// </summary>
		public const string MEDIAOBJECT_WARNING_DROP_NOT_POSSIBLE = "mediaObject.warning.dropNotPossible";
    /// <summary>
    /// Error written in log files when a 360 resource is being loaded and its format does
    /// not match the requirements (8192 x 4096 pixels in a jpeg file)
    /// </summary>
    public const string MEDIAOBJECT_ERROR_PANORAMA_WRONG_FORMAT = "mediaObject.error.panorama.wrong.format";

    /// <summary>
    /// Constant text for requesting message "comport cannot be opened".
    /// </summary>
		public const string COMPORT_CANNOT_BE_OPENED = "comport.cannot.be.opened";

    /// <summary>
    /// Constant text for requesting message "show has changed".
    /// </summary>
		public const string CONTROLLER_SHOW_WAS_CHANGED = "controller.show.was.changed";
    /// <summary>
    /// Constant text for requesting message "show needs at least one chapter".
    /// </summary>
		public const string CONTROLLER_SHOW_NEEDS_ONE_CHAPTERS = "controller.show.needs.chapters";
    /// <summary>
    /// Constant text for requesting message "error loading"
    /// </summary>
		public const string CONTROLLER_ERROR_LOADING_SHOW = "controller.error.loading.show";
    /// <summary>
    /// Constant text for requesting message "ids where created:"
    /// </summary>
		public const string CONTROLLER_LOADING_SHOW_ID_CREATED = "controller.loading.show.ids.created";
    /// <summary>
    /// Constant text for requesting message "file not existing" when loading a show.
    /// </summary>
		public const string CONTROLLER_LOADING_SHOW_FILE_NOT_EXISTING = "controller.loading.show.file.not.existing";
    /// <summary>
    /// Constant text for requesting message "confirm Overwrite" when the file exists.
    /// </summary>
		public const string CONTROLLER_CONFIRM_OVERWRITE = "controller.confirm.overwrite";
    /// <summary>
    /// Constant text for requesting message when saving a file that is readonly or hidden.
    /// </summary>
		public const string CONTROLLER_FILE_SAVE_READONLY_OR_HIDDEN_ASK_REMOVE_PROTECTION = "controller.file.save.readOnly.or.hidden.ask.remove.protection";
    /// <summary>
    /// Constant text for requesting message "confirm Revert To Saved Show".
    /// </summary>
		public const string CONTROLLER_CONFIRM_REVERT_TO_SAVED = "controller.confirm.revert.to.saved";
    /// <summary>
    /// Constant text for requesting message "confirm remove chapter".
    /// </summary>
		public const string CONTROLLER_CONFIRM_REMOVE_CHAPTER = "controller.confirm.remove.chapter";
    /// <summary>
    /// Constant text for requesting message "remove layer".
    /// </summary>
		public const string CONTROLLER_CONFIRM_REMOVE_LAYER = "controller.confirm.remove.layer";
    /// <summary>
    /// Constant text for requesting message "remove track".
    /// </summary>
		public const string CONTROLLER_CONFIRM_REMOVE_TRACK = "controller.confirm.remove.track";
    /// <summary>
    /// Constant text for requesting message "remove track referenced by mediaobjects".
    /// </summary>
		public const string CONTROLLER_CONFIRM_REMOVE_TRACK_WITH_MEDIAOBJECTS = "controller.confirm.remove.track.with.mediaObjects";
    /// <summary>
    /// Constant text for requesting message "remove mediaObject".
    /// </summary>
		public const string CONTROLLER_CONFIRM_REMOVE_MEDIA_OBJECT = "controller.confirm.remove.mediaObject";
    /// <summary>
    /// Constant text for requesting message "confirm remove Bookmark".
    /// </summary>
		public const string CONTROLLER_CONFIRM_REMOVE_BOOKMARK = "controller.confirm.remove.bookmark";
    /// <summary>
    /// Constant text for requesting message "confirm remove trigger".
    /// </summary>
		public const string CONTROLLER_CONFIRM_REMOVE_TRIGGER = "controller.confirm.remove.trigger";
    /// <summary>
    /// Constant text for requesting message "confirm remove external command".
    /// </summary>
		public const string CONTROLLER_CONFIRM_REMOVE_EXTERNALCOMMAND = "controller.confirm.remove.externalcommand";
    /// <summary>
    /// Constant text for requesting message "confirm remove animationGroup".
    /// </summary>
		public const string CONTROLLER_CONFIRM_REMOVE_ANIMATIONGROUP = "controller.confirm.remove.mediaObjectGroup";
    /// <summary>
    /// Constant text for requesting message "confirm remove keyFrame".
    /// </summary>
		public const string CONTROLLER_CONFIRM_REMOVE_KEYFRAME = "controller.confirm.remove.keyFrame";
    /// <summary>
    /// Constant text for requesting message "confirm remove resource".
    /// </summary>
    public const string CONTROLLER_CONFIRM_REMOVE_RESOURCE = "controller.confirm.remove.resource";
    /// <summary>
    /// Constant text for requesting message "confirm remove several resources".
    /// </summary>
    public const string CONTROLLER_CONFIRM_REMOVE_RESOURCE_SEVERAL = "controller.confirm.remove.resource.several";
    /// <summary>
    /// Constant text for requesting message "confirm remove resource with references".
    /// </summary>
    public const string CONTROLLER_CONFIRM_REMOVE_RESOURCE_WITH_MEDIAOBJECTS = "controller.confirm.remove.resource.with.mediaObjects";
    /// <summary>
    /// Constant text for requesting message "confirm remove several resources with references".
    /// </summary>
    public const string CONTROLLER_CONFIRM_REMOVE_RESOURCE_WITH_MEDIAOBJECTS_SEVERAL = "controller.confirm.remove.resource.with.mediaObjects.several";
    /// <summary>
    /// Constant text for requesting message "confirm remove animation".
    /// </summary>
    public const string CONTROLLER_CONFIRM_REMOVE_ANIMATION = "controller.confirm.remove.animation";
    /// <summary>
    /// Constant text for requesting message "unspecified external command command".
    /// </summary>
		public const string CONTROLLER_UNSPECIFIED_EXTERNALCOMMAND_COMMAND = "controller.unspecified.externalcommand.command";
    /// <summary>
    /// Constant text for requesting message "unspecified external command parameters".
    /// </summary>
		public const string CONTROLLER_UNSPECIFIED_EXTERNALCOMMAND_PARAMETERS = "controller.unspecified.externalcommand.parameters";
    /// <summary>
    /// Constant text for requesting message "SMPTE time is invalid".
    /// </summary>
		public const string CONTROLLER_SMPTE_TIME_INVALID = "controller.smpte.time.invalid";
    /// <summary>
    /// Constant text for requesting message "SMPTE time is invalid: invalid characters".
    /// </summary>
		public const string CONTROLLER_SMPTE_TIME_INVALIDCHARACTERS = "controller.smpte.time.invalidcharacters";
    /// <summary>
    /// Constant text for requesting message "SMPTE number too big".
    /// </summary>
		public const string CONTROLLER_SMPTE_NUMBER_TOOBIG = "controller.smpte.number.toobig";
    /// <summary>
    /// Constant text for requesting message "Switch off Crestron".
    /// </summary>
    public const string CONTROLLER_CRESTRON_SWITCH_OFF = "controller.crestron.switch.off";
    /// <summary>
    /// Constant text for requesting message "Switch on Crestron".
    /// </summary>
    public const string CONTROLLER_CRESTRON_SWITCH_ON = "controller.crestron.switch.on";

    /// <summary>
    /// Constant text for requesting message "invalid projection system parameter".
    /// </summary>
    public const string EXTERNALDEVICE_PROJECTIONSYSTEM_INVALID_PARAMETER = "externaldevice.projectionsystem.invalid.parameter";
    /// <summary>
    /// Constant text for requesting message "no projection system in config".
    /// </summary>
    public const string PROJECTIONSYSTEM_NONE_IN_CONFIG = "projectionsystem.none.in.config";
    /// <summary>
    /// Constant text for requesting message "more than one projection system in config".
    /// </summary>
    public const string PROJECTIONSYSTEM_MORETHAN_ONE_INCONFIG = "projectionsystem.morethan.one.inconfig";

    /// <summary>
    /// Constant text for requesting message "default show name".
    /// </summary>
		public const string MODEL_SHOW_DEFAULT_NAME = "model.show.default.name";
    /// <summary>
    /// Constant text for requesting display name for the attribute "name" of class "Chapter".
    /// </summary>
		public const string MODEL_CHAPTER_NAME_DISPLAYNAME = "model.chapter.name.DisplayName";
    /// <summary>
    /// Constant text for requesting display name for the attribute "description" of class "Chapter".
    /// </summary>
		public const string MODEL_CHAPTER_DESCRIPTION_DISPLAYNAME = "model.chapter.description.DisplayName";
    /// <summary>
    /// Constant text for requesting display name for the attribute "startTime" of class "Chapter".
    /// </summary>
		public const string MODEL_CHAPTER_ABSOLUTESTARTTIME_DISPLAYNAME = "model.chapter.absoluteStartTime.DisplayName";
    /// <summary>
    /// Constant text for requesting display name for the attribute "durationAbsolute" of class "Chapter".
    /// </summary>
		public const string MODEL_CHAPTER_DURATIONABSOLUTE_DISPLAYNAME = "model.chapter.durationAbsolute.DisplayName";
    /// <summary>
    /// Constant text for requesting default name value for "Chapter".
    /// </summary>
		public const string MODEL_CHAPTER_DEFAULT_NAME = "model.chapter.default.name";
    /// <summary>
    /// Constant text for requesting default name value for "Track".
    /// </summary>
		public const string MODEL_TRACK_NAME = "model.track.name";
    /// <summary>
    /// Constant text for requesting default filter for opening and saving shows.
    /// </summary>
		public const string MODEL_SHOW_FILE_FILTER = "model.show.fileFilter";

    /// <summary>
    /// Constant text for requesting display name for the attribute "zIndex" of class "Layer".
    /// </summary>
		public const string MODEL_LAYER_ZINDEX_DISPLAYNAME = "model.layer.zIndex.DisplayName";

    /// <summary>
    /// Constant text for requesting display name for the attribute "startTime" of class "Animatable_MediaObject".
    /// </summary>
		public const string MODEL_MEDIAOBJECT_STARTTIME_DISPLAYNAME = "model.mediaObject.startTime.DisplayName";
    /// <summary>
    /// Constant text for requesting display name for the attribute "duration" of class "Animatable_MediaObject".
    /// </summary>
		public const string MODEL_MEDIAOBJECT_DURATION_DISPLAYNAME = "model.mediaObject.duration.DisplayName";
    /// <summary>
    /// Constant text for requesting display name for the attribute "name" of class "Animatable_MediaObject".
    /// </summary>
		public const string MODEL_MEDIAOBJECT_NAME_DISPLAYNAME = "model.mediaObject.name.DisplayName";

		/// <summary>
		/// Constant text for requesting info text message when Layer.Type is to be changed
		/// the the Layer contains mediaObjects (therefore cannot be changed)
		/// </summary>
		public const string MODEL_LAYER_LAYERTYPE_CHANGE_INVALID = "model.layer.layertype.change.invalid";

    /// <summary>
    /// Constant text for requesting the message when changing the duration of a 
    /// Animatable_MediaObject that it must be greater than 0.
    /// </summary>
		public const string MODEL_MEDIAOBJECT_DURATION_CHANGE_INVALID_DURATION_ZERO = "model.mediaobject.duration.change.invalid.duration.zero";
    /// <summary>
    /// Constant text for requesting the message when changing the duration of a 
    /// Animatable_MediaObject that it must not run on to the next Animatable_MediaObject.
    /// </summary>
		public const string MODEL_MEDIAOBJECT_DURATION_CHANGE_INVALID_INTERSECTION = "model.mediaobject.duration.change.invalid.intersection";
    /// <summary>
    /// Constant text for requesting the message when changing the duration of a 
    /// Animation that it must not be smaller than the duration of its target Animatable_MediaObject.
    /// </summary>
		public const string MODEL_MEDIAOBJECT_DURATION_CHANGE_INVALID_SHORTER_THAN_ANIMATION = "model.mediaobject.duration.change.invalid.shorter.than.animation";
    /// <summary>
    /// Constant text for requesting the message when changing the duration of a 
    /// Animatable_MediaObject that it must be smaller than the duration of its Resource.
    /// </summary>
    public const string MODEL_MEDIAOBJECT_DURATION_CHANGE_INVALID_LONGER_THAN_RESOURCE = "model.mediaobject.duration.change.invalid.longer.than.resource";
    /// <summary>
    /// Constant text for requesting the message when changing the duration of a 
    /// Animatable_MediaObject that it must not be changed because the Animatable_MediaObject is
    /// referenced by an MediaObjectGroup.
    /// </summary>
		public const string MODEL_MEDIAOBJECT_DURATION_CHANGE_INVALID_REFERENCED_BY_ANIMATIONGROUP = "model.mediaobject.duration.change.invalid.referenced.by.mediaObjectGroup";

    /// <summary>
    /// Constant text for requesting the message when changing the start time of a 
    /// Animatable_MediaObject that it must be greater than 0.
    /// </summary>
    public const string MODEL_MEDIAOBJECT_STARTTIME_CHANGE_INVALID_DURATION_ZERO = "model.mediaobject.startTime.change.invalid.duration.zero";
    /// <summary>
    /// Constant text for requesting the message when changing the start time of a 
    /// Animatable_MediaObject that it must not run on to the next Animatable_MediaObject.
    /// </summary>
    public const string MODEL_MEDIAOBJECT_STARTTIME_CHANGE_INVALID_INTERSECTION = "model.mediaobject.startTime.change.invalid.intersection";
    /// <summary>
    /// Constant text for requesting the message when changing the start time of a 
    /// Animatable_MediaObject that it must not be less than 0.
    /// </summary>
    public const string MODEL_MEDIAOBJECT_STARTTIME_CHANGE_INVALID_LESS_THAN_ZERO = "model.mediaobject.startTime.change.invalid.less.than.zero";
    /// <summary>
    /// Constant text for requesting the message when changing the start time of a 
    /// Animatable_MediaObject that it must not be changed because the Animatable_MediaObject is
    /// referenced by an MediaObjectGroup.
    /// </summary>
		public const string MODEL_MEDIAOBJECT_STARTTIME_CHANGE_INVALID_REFERENCED_BY_ANIMATIONGROUP = "model.mediaobject.startTime.change.invalid.referenced.by.mediaObjectGroup";

		/// <summary>
		/// Constant text for requesting the message when numRepeats of MediaObject would cause an intersection
		/// </summary>
		public const string MODEL_MEDIAOBJECT_NUMREPEATS_CHANGE_INVALID_INTERSECTION = "model.mediaobject.numRepeats.change.invalid.intersection";

		/// <summary>
		/// Constant text for requesting the message when significant changes with the mapping should be applied but the TextureResource is
		/// referenced by a Animatable_Resource.
		/// </summary>
		public const string MODEL_TEXTURERESOURCE_MAPPING_CHANGE_INVALID_RESOURCE_REFERENCED = "model.textureresource.mapping.change.invalid.resource.referenced";

    /// <summary>
    /// Constant text for requesting the message when changing the time of a 
    /// Bookmark that it must be within [0, show.duration].
    /// </summary>
    public const string MODEL_BOOKMARK_TIME_CHANGE_INVALID = "model.bookmark.time.change.invalid";
        
    /// <summary>
    /// Constant text for requesting display name for the attribute "isAnimated" of class "Animatable_MediaObject".
    /// </summary>
		public const string MODEL_ANIMATABLEMEDIAOBJECT_ISANIMATED_DISPLAYNAME = "model.animatableMediaObject.isAnimated.DisplayName";
    /// <summary>
    /// Constant text for requesting display name for the attribute "startTime" of class "Animation".
    /// </summary>
		public const string MODEL_ANIMATION_STARTTIME_DISPLAYNAME = "model.animation.startTime.DisplayName";
    /// <summary>
    /// Constant text for requesting display name for the attribute "duration" of class "Animation".
    /// </summary>
		public const string MODEL_ANIMATION_DURATION_DISPLAYNAME = "model.animation.duration.DisplayName";
    /// <summary>
    /// Constant text for requesting display name for the attribute "numRepeats" of class "Animation".
    /// </summary>
		public const string MODEL_ANIMATION_NUMREPEATS_DISPLAYNAME = "model.animation.numRepeats.DisplayName";
    /// <summary>
    /// Constant text for requesting display name for the attribute "mode" of class "Animation".
    /// </summary>
		public const string MODEL_ANIMATION_MODE_DISPLAYNAME = "model.animation.mode.DisplayName";
    /// <summary>
    /// Constant text for requesting display name for the attribute "numKeyframes" of class "Animation".
    /// </summary>
		public const string MODEL_ANIMATION_NUM_KEYFRAMES_DISPLAYNAME = "model.animation.num.keyFrames.DisplayName";
    /// <summary>
    /// Constant text for requesting display name for the attribute "key" of class "KeyFrame".
    /// </summary>
		public const string MODEL_KEYFRAME_KEY_DISPLAYNAME = "model.keyFrame.key.DisplayName";
    /// <summary>
    /// Constant text for requesting display name for the attribute "value" of class "KeyFrame".
    /// </summary>
		public const string MODEL_KEYFRAME_VALUE_DISPLAYNAME = "model.keyFrame.value.DisplayName";

    /// <summary>
    /// Constant text for requesting display name for a host device in trigger
    /// </summary>
    public const string MODEL_TRIGGER_DEVICE_DISPLAYNAME = "model.trigger.device.DisplayName";

    /// <summary>
    /// Constant text for requesting display name for trigger type
    /// </summary>
    public const string MODEL_TRIGGER_TYPE_DISPLAYNAME = "model.trigger.type.DisplayName";

    /// <summary>
    /// Constant text for requesting display name for a value in trigger
    /// </summary>
    public const string MODEL_TRIGGER_VALUE_DISPLAYNAME = "model.trigger.value.DisplayName";

    /// <summary>
    /// Constant text for requesting display name for an Port in Externalcommand
    /// </summary>
    public const string MODEL_EXTERNALCOMMAND_PORT_DISPLAYNAME = "model.externalcommand.port.DisplayName";

    /// <summary>
    /// Constant text for requesting the message when changing the start time of a 
    /// Animation that it must be less than the duration of its target Animatable_MediaObject.
    /// </summary>
		public const string MODEL_ANIMATION_STARTTIME_CHANGE_INVALID_LONGER_THAN_MEDIAOBJECT = "model.animation.starttime.change.invalid.longer.than.mediaobject";
    /// <summary>
    /// Constant text for requesting the message when changing the starttime of a 
    /// Animation that it must be over or equal to 0.
    /// </summary>
		public const string MODEL_ANIMATION_STARTTIME_CHANGE_INVALID_LESS_THAN_ZERO = "model.animation.starttime.change.invalid.less.than.zero";
    /// <summary>
    /// Constant text for requesting the message when changing the duration of a 
    /// Animation that it must be less than the duration of its target Animatable_MediaObject.
    /// </summary>
		public const string MODEL_ANIMATION_DURATION_CHANGE_INVALID_LONGER_THAN_MEDIAOBJECT = "model.animation.duration.change.invalid.longer.than.mediaobject";
    /// <summary>
    /// Constant text for requesting the message when changing the duration of a 
    /// Animation that it must not be 0.
    /// </summary>
		public const string MODEL_ANIMATION_DURATION_CHANGE_INVALID_DURATION_ZERO = "model.animation.duration.change.invalid.duration.zero";
    /// <summary>
		/// Constant text for requesting the message when changing the key of a 
		/// KeyFrame that it must be over or equal to 0.
		/// </summary>
		public const string MODEL_KEYFRAME_KEY_CHANGE_INVALID_LESS_ZERO = "model.keyFrame.key.change.invalid.less.zero";
		/// <summary>
		/// Constant text for requesting the message when changing the key of a 
		/// KeyFrame that it must be less or equal to 1.
		/// </summary>
		public const string MODEL_KEYFRAME_KEY_CHANGE_INVALID_GREATER_ONE = "model.keyFrame.key.change.invalid.greater.one";
		/// <summary>
		/// Constant text for requesting the message when changing the key of a 
		/// KeyFrame that it must be unique.
		/// </summary>
		public const string MODEL_KEYFRAME_KEY_CHANGE_INVALID_INTERSECTION = "model.keyFrame.key.change.invalid.intersection";

    /// <summary>
    /// constant string
    /// </summary>
    public const string MODEL_PROPERTYCATEGORY_FILE = "model.propertyCategory.file";

    /// <summary>
    /// constant string
    /// </summary>
    public const string MODEL_PROPERTYCATEGORY_GENERAL = "model.propertyCategory.general";

    /// <summary>
    /// constant string
    /// </summary>
    public const string MODEL_PROPERTYCATEGORY_LOCATION_AND_SIZE = "model.propertyCategory.locationAndSize";

    /// <summary>
    /// constant string
    /// </summary>
    public const string MODEL_PROPERTYCATEGORY_TEMPORAL = "model.propertyCategory.temporal";

    /// <summary>
    /// constant string
    /// </summary>
    public const string MODEL_PROPERTYCATEGORY_VISUAL = "model.propertyCategory.visual";

    /// <summary>
    /// constant string
    /// </summary>
    public const string MODEL_PROPERTYCATEGORY_ACOUSTICAL = "model.propertyCategory.acoustical";

    /// <summary>
    /// constant string
    /// </summary>
    public const string MODEL_PROPERTYCATEGORY_KEYFRAMEKEY = "model.propertyCategory.keyFrameKey";

    /// <summary>
    /// constant string
    /// </summary>
    public const string MODEL_ANIMATIONGROUP_ADD_MEDIA_OBJECT_INVALID_TYPE_DIFFERENT = "model.animatGroup.add.mediaObject.invalid.type.different";

    /// <summary>
    /// constant string
    /// </summary>
    public const string MODEL_ANIMATIONGROUP_ADD_MEDIAOBJECT_INVALID_STARTTIME_DIFFERENT = "model.animatGroup.add.mediaObject.invalid.startTime.different";

    /// <summary>
    /// constant string
    /// </summary>
    public const string MODEL_ANIMATIONGROUP_ADD_MEDIAOBJECT_INVALID_DURATION_DIFFERENT = "model.animatGroup.add.mediaObject.invalid.duration.different";

    /// <summary>
    /// constant string
    /// </summary>
    public const string MODEL_ANIMATIONGROUP_ADD_MEDIAOBJECT_INVALID_ALREADY_IN_OTHER_GROUP = "model.animatGroup.add.mediaObject.invalid.already.in.other.group";

    /// <summary>
    /// Constant text for requesting the name of the font style "bold" of class "FontResource".
    /// </summary>
    public const string MODEL_FONTRESOURCE_FONTSTYLE_BOLD = "model.fontResource.fontStyle.bold";

    /// <summary>
    /// constant string
    /// </summary>
    public const string MODEL_FONTRESOURCE_FONTSTYLE_ITALIC = "model.fontResource.fontStyle.italic";

    /// <summary>
    /// constant string
    /// </summary>
    public const string MAINFORM_TITLE_NEW_SHOW = "mainform.title.new.show";

    /// <summary>
    /// Constant to access a message like "Projector page is not available."
    /// </summary>
    public const string MAINFORM_PROJECTORPAGE_NOT_AVAILABLE = "mainform.projectorpage.not.available";

    /// <summary>
    /// Constant to access a message like "Lightcontrol Document URL is missing in application.config."
    /// </summary>
    public const string MAINFORM_PROJECTORPAGE_MISSING_PATHENTRY = "mainform.projectorpage.missing.pathentry";

    /// <summary>
    /// Constant to access a message like "Your path in application.config does not exist."
    /// </summary>
    public const string MAINFORM_PROJECTORPAGE_WRONG_PATH = "mainform.projectorpage.wrong.path";

    /// <summary>
    /// constant string
    /// </summary>
    public const string EDITORCONTROL_RESOURCESPANEL_TITLE = "editorcontrol.resourcesPanel.title";

    /// <summary>
    /// constant string
    /// </summary>
    public const string EDITORCONTROL_PREVIEWPANEL_TITLE = "editorcontrol.previewPanel.title";

    /// <summary>
    /// constant string
    /// </summary>
    public const string EDITORCONTROL_PROPERTIESPANEL_TITLE = "editorcontrol.propertiesPanel.title";

    /// <summary>
    /// constant string
    /// </summary>
    public const string EDITORCONTROL_PREVIEWPANEL_CANNOT_PREVIEW = "editorcontrol.previewPanel.cannotPreviewResource";

    /// <summary>
    /// constant string
    /// </summary>
    public const string EDITORCONTROL_TOOLTIP_NEW_IMAGE = "editorcontrol.toolTip.newImage";

    /// <summary>
    /// constant string
    /// </summary>
    public const string EDITORCONTROL_TOOLTIP_NEW_VIDEO = "editorcontrol.toolTip.newVideo";

    /// <summary>
    /// constant string
    /// </summary>
    public const string EDITORCONTROL_TOOLTIP_NEW_AUDIO = "editorcontrol.toolTip.newAudio";

    /// <summary>
    /// constant string
    /// </summary>
    public const string EDITORCONTROL_TOOLTIP_NEW_TEXT = "editorcontrol.toolTip.newText";

    /// <summary>
    /// constant string
    /// </summary>
    public const string EDITORCONTROL_TOOLTIP_NEW_PLANETARIUM = "editorcontrol.toolTip.newPlanetarium";

    /// <summary>
    /// constant string
    /// </summary>
    public const string EDITORCONTROL_TOOLTIP_NEW_UNIVIEW = "editorcontrol.toolTip.newUniview";

    /// <summary>
    /// constant string
    /// </summary>
    public const string EDITORCONTROL_TOOLTIP_NEW_EXTERNAL_CONFIG = "editorcontrol.toolTip.newExternalConfig";

    /// <summary>
    /// constant string
    /// </summary>
    public const string EDITORCONTROL_TOOLTIP_NEW_GRID = "editorcontrol.toolTip.newGrid";

    /// <summary>
    /// constant string
    /// </summary>
    public const string EDITORCONTROL_TOOLTIP_NEW_SCALE = "editorcontrol.toolTip.newScale";

    /// <summary>
    /// constant string
    /// </summary>
    public const string EDITORCONTROL_TOOLTIP_NEW_LINESET = "editorcontrol.toolTip.newLineSet";

    /// <summary>
    /// constant string
    /// </summary>
    public const string EDITORCONTROL_TOOLTIP_NEW_CIRCLE = "editorcontrol.toolTip.newCircle";

    /// <summary>
    /// constant string
    /// </summary>
    public const string EDITORCONTROL_RESOURCE_FILE_DRAG_DROP_FROM_EXTERN_REMEMBER_SET_MAPPING = "editorcontrol.resource.file.drag.drop.from.extern.remember.set.mapping";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_RECOMMEND_LAYERBLENDTYPE_PLANETARIUM = "chapterpanel.recommend.layerblendtype.planetarium";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_RECOMMEND_INSERT_UNIVIEW = "chapterpanel.recommend.insert.uniview";

    /// <summary>
    /// constant string
    /// </summary>
    public const string PROJECTOR_CONTROL_COM_ERROR = "projector.control.com.error";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_RECOMMEND_INSERT_MEDIAOBJECT2A = "chapterpanel.recommend.insert.mediaobject2a";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_RECOMMEND_INSERT_MEDIAOBJECT2B = "chapterpanel.recommend.insert.mediaobject2b";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_REPLACE_MEDIAOBJECT_OVERLAP1 = "chapterpanel.replace.mediaobject.overlap1";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_REPLACE_MEDIAOBJECT_OVERLAP2 = "chapterpanel.replace.mediaobject.overlap2";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_MEDIAOBJECT_DURATION_OVERLAP1 = "chapterpanel.mediaobject.duration.overlap1";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_MEDIAOBJECT_DURATION_OVERLAP2 = "chapterpanel.mediaobject.duration.overlap2";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_MEDIAOBJECT_NUMREPEATS_OVERLAP = "chapterpanel.mediaobject.numRepeats.overlap";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_MEDIAOBJECT_STARTTIME_OVERLAP1 = "chapterpanel.mediaobject.starttime.overlap1";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_MEDIAOBJECT_STARTTIME_OVERLAP2 = "chapterpanel.mediaobject.starttime.overlap2";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_RECOMMEND_INSERT_GRAPHIC_ELEMENT = "chapterpanel.recommend.insert.graphics";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_ERROR_SYNC_UNIVIEW = "chapterpanel.error.sync.uniview";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_NEW_UNIVIEW_DIALOG_TITLE = "chapterpanel.new.uniview.dialog.title";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_NEW_UNIVIEW_DIALOG_TEXT = "chapterpanel.new.uniview.dialog.text";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_DROP_INVALID_TYPES_WARN = "chapterpanel.drop.invalid.types.warn";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_DROP_INVALID_TYPES_ERROR = "chapterpanel.drop.invalid.types.error";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_NEW_MEDIAOBJECT_SHORTEN_OR_CREATE_TRACK = "chapterpanel.new.mediaobject.shorten.or.create.track";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_REPLACE_RESOURCE_CONFIRMATION = "chapterpanel.replace.resource.confirmation";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_REPLACE_RESOURCE_SHORTEN_MEDIA_OBJECT = "chapterpanel.replace.resource.shorten.media.object";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_REPLACE_RESOURCE_DELETE_ALL_ANIMATIONS_OF_EXTERNAL = "chapterpanel.replace.resource.delete.all.animations.of.external";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_START_TIME_CHANGE_INVALID = "chapterpanel.start.time.change.invalid";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_COPY_ANIMATIONS_SAME_MEDIAOBJECT = "chapterpanel.copy.animations.same.mediaobject";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_COPY_ANIMATIONS_TARGET_CONTAINS_ANIMATED_PARAMETER = "chapterpanel.copy.animations.target.contains.animated.parameter";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_ADD_MEDIAOBJECT_TO_GROUP_ALREADY_REFERENCED = "chapterpanel.mediaObject.add.to.group.already.referenced";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_ADD_MEDIAOBJECT_TO_GROUP_STARTTIME_AND_DURATION_MUST_BE_EQUALS = "chapterpanel.mediaObject.add.to.group.startTime.and.duration.must.be.equals";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_ADD_MEDIAOBJECT_TO_GROUP_CREATE_NEW_GROUP = "chapterpanel.mediaObject.add.to.group.create.new.group";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_CONFIRM_REMOVE_MEDIAOBJECT_FROM_GROUP = "chapterpanel.mediaObject.confirm.remove.from.group";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_MOVE_TO_PLAYCURSOR_SOME_ERRONEOUS = "chapterpanel.move.to.playCursor.some.erroneous";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_LIGHT_NOT_AVAILABLE = "chapterpanel.light.not.available";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_EDIT_ANIMATIONS_ERROR = "chapterpanel.edit.animations.error";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_CONTEXTMENU_ADD_TRACK = "chapterPanel.contextMenu.add.track";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_CONTEXTMENU_REMOVE_LAYER = "chapterPanel.contextMenu.remove.layer";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_CONTEXTMENU_REMOVE_TRACK = "chapterPanel.contextMenu.remove.track";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_CONTEXTMENU_MEDIAOBJECT_MOVE_TO_PLAYCURSOR = "chapterPanel.contextMenu.mediaObject.move.to.playCursor";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_CONTEXTMENU_MEDIAOBJECT_EDIT_ANIMATIONS = "chapterPanel.contextMenu.mediaObject.edit.animations";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_CONTEXTMENU_MEDIAOBJECT_COPY_ANIMATIONS = "chapterPanel.contextMenu.mediaObject.copy.animations";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_CONTEXTMENU_MEDIAOBJECT_PASTE_ANIMATIONS = "chapterPanel.contextMenu.mediaObject.paste.animations";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_CONTEXTMENU_MEDIAOBJECT_GROUP_SELECTED_OBJECTS = "chapterPanel.contextMenu.mediaObject.group.selected.objects";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_CONTEXTMENU_MEDIAOBJECT_REMOVE_OBJECT_FROM_GROUP = "chapterPanel.contextMenu.mediaObject.remove.object.from.group";

    /// <summary>
    /// constant string
    /// </summary>
    public const string CHAPTERPANEL_CONTEXTMENU_MEDIAOBJECT_REMOVE_OBJECTS = "chapterPanel.contextMenu.mediaObject.remove.objects";

    /// <summary>
    /// constant string
    /// </summary>
    public const string ZOOMTIMEMANAGER_SHORT_FORM_HOUR = "zoomtimemanager.short.form.hour";

    /// <summary>
    /// constant string
    /// </summary>
    public const string ZOOMTIMEMANAGER_SHORT_FORM_MINUTE = "zoomtimemanager.short.form.minute";

    /// <summary>
    /// constant string
    /// </summary>
    public const string ZOOMTIMEMANAGER_SHORT_FORM_SECOND = "zoomtimemanager.short.form.second";

    /// <summary>
    /// constant string
    /// </summary>
    public const string ZOOMTIMEMANAGER_SHORT_FORM_MILLISECOND = "zoomtimemanager.short.form.millisecond";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_NEW_SHOW_CREATED = "status.new.show.created";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_SHOW_CLOSED = "status.show.closed";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_SHOW_LOADED = "status.show.loaded";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_SHOW_LOADED_AND_IDS_GENERATED = "status.show.loaded.and.ids.generated";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_SHOW_SAVED = "status.show.saved";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_REVERTED_TO_SAVED_SHOW = "status.reverted.to.saved.show";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_CLUSTER_STARTED = "status.cluster.started";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_CLUSTER_STOPPED = "status.cluster.stopped";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_CLUSTER_START_IS_PENDING = "status.cluster.startIsPending";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_CLUSTER_START_FAILED = "status.cluster.startFailed";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_CLUSTER_START_SUCCESSFUL = "status.cluster.startSuccessful";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_CLUSTER_STOP_IS_PENDING = "status.cluster.stopIsPending";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_CLUSTER_STOP_FAILED = "status.cluster.stopFailed";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_CLUSTER_STOP_SUCCESSFUL = "status.cluster.stopSuccessful";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_CLUSTER_RECONNECT_IS_PENDING = "status.cluster.reconnectIsPending";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_CLUSTER_RECONNECT_FAILED = "status.cluster.reconnectFailed";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_CLUSTER_RECONNECT_SUCCESSFUL = "status.cluster.reconnectSuccessful";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_CLUSTER_LOAD_PROGRESS = "status.cluster.loadProgress";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_CLUSTER_LOADING_FAILED = "status.cluster.loadingFailed";

    /// <summary>
    /// constant string
    /// </summary>
    public const string STATUS_CLUSTER_STARTING_SYNC = "status.cluster.startingSync";

    /// <summary>
    /// constant string
    /// </summary>
    public const string PLAYCURSOR_TYPENAME = "playCursor.typeName";

    /// <summary>
    /// constant string
    /// </summary>
    public const string TOOLTIP_MANAGER_TOOLTIP_TIME_IN_CHAPTER = "tooltipManager.tooltip.time.in.chapter";

    /// <summary>
    /// constant string
    /// </summary>
    public const string TOOLTIP_MANAGER_TOOLTIP_TIME_IN_SHOW = "tooltipManager.tooltip.time.in.show";

    /// <summary>
    /// constant string
    /// </summary>
    public const string TOOLTIP_MANAGER_TOOLTIP_RESOURCE_TYPE = "tooltipManager.tooltip.resourceType";

    /// <summary>
    /// constant string
    /// </summary>
    public const string TOOLTIP_MANAGER_TOOLTIP_LABEL_TEXT = "tooltipManager.tooltip.label.text";

    /// <summary>
    /// constant string
    /// </summary>
    public const string TOOLTIP_MANAGER_TOOLTIP_RESOURCE_URL = "tooltipManager.tooltip.resource.url";

    /// <summary>
    /// constant string
    /// </summary>
    public const string TOOLTIP_MANAGER_TOOLTIP_MEDIAOBJECT_IN_ANIMATIONGROUP = "tooltipManager.tooltip.mediaObject.in.mediaObjectGroup";

    /// <summary>
    /// constant string
    /// </summary>
    public const string BILLBOARD_AUDIOVOLUME_DISPLAYNAME = "model.billboard.audioVolume.DisplayName";

    /// <summary>
    /// constant string
    /// </summary>
    public const string DOME_AUDIOVOLUME_DISPLAYNAME = "model.dome.audioVolume.DisplayName";

    /// <summary>
    /// constant string
    /// </summary>
    public const string SPHERE_AUDIOVOLUME_DISPLAYNAME = "model.sphere.audioVolume.DisplayName";

    /// <summary>
    /// constant string
    /// </summary>
    public const string PANORAMA_AUDIOVOLUME_DISPLAYNAME = "model.panorama.audioVolume.DisplayName";

    /// <summary>
    /// constant string
    /// </summary>
    public const string POSITIONPROPERTYEDITOR_BUTTON_NEW_TEXT = "positionPropertyEditor.button.New.Text";

    /// <summary>
    /// constant string
    /// </summary>
    public const string POSITIONPROPERTYEDITOR_BUTTON_DELETE_TEXT = "positionPropertyEditor.button.Delete.Text";

    /// <summary>
    /// constant string
    /// </summary>
    public const string TRANSLATIONPROPERTYEDITOR_BUTTON_NEW_TEXT = "translationPropertyEditor.button.New.Text";

    /// <summary>
    /// constant string
    /// </summary>
    public const string TRANSLATIONPROPERTYEDITOR_BUTTON_DELETE_TEXT = "translationPropertyEditor.button.Delete.Text";

    /// <summary>
    /// constant string
    /// </summary>
    public const string PROPERTYGRID_FORBIDDENPROPERTYCHANGE_AUDIOVOLUME = "propertyGrid.forbiddenPropertyChange.audioVolume";

    /// <summary>
    /// constant string
    /// </summary>
    public const string ANIMATION_PROPERTY_EDIT_CONTROL_ANIMATED_PARAMETER = "animation.property.edit.control.animated.parameter";

    /// <summary>
    /// constant string
    /// </summary>
    public const string ANIMATION_PROPERTY_EDIT_CONTROL_STARTTIME_IN_CHAPTER_DISPLAY_NAME = "animation.property.edit.control.startTime.in.chapter.displayName";

    /// <summary>
    /// Description text for start time of animation dialog property
    /// </summary>
    public const string ANIMATION_PROPERTY_EDIT_CONTROL_STARTTIME_IN_CHAPTER_DESCRIPTION = "animation.property.edit.control.startTime.in.chapter.description";

    /// <summary>
    /// constant string
    /// </summary>
    public const string ANIMATIONEDITOR_CANNOT_CLOSE = "animationEditor.cannot.close";

    /// <summary>
    /// constant string
    /// </summary>
    public const string ANIMATIONEDITOR_EMPTY_ANIMATIONS_ON_CLOSING = "animationEditor.empty.animations.on.closing";

    /// <summary>
    /// constant string
    /// </summary>
    public const string ANIMATIONEDITOR_INVALID_KEYFRAME_VALUES_ON_CLOSING = "animationEditor.invalid.keyframe.values.on.closing";

    /// <summary>
    /// constant string
    /// </summary>
    public const string ANIMATIONEDITOR_QUESTION_OVERWRITE_ANIMATION = "animationEditor.question.overwrite.animation";

    /// <summary>
    /// constant string
    /// </summary>
    public const string PARAMETER_SELECTION_DIALOG_STARTTIME_INVALID_LESS_THAN_ZERO = "parameter.selection.dialog.starttime.invalid.less.than.zero";

    /// <summary>
    /// constant string
    /// </summary>
    public const string PARAMETER_SELECTION_DIALOG_DURATION_INVALID_DURATION_ZERO = "parameter.selection.dialog.duration.invalid.duration.zero";

    /// <summary>
    /// constant string
    /// </summary>
    public const string PARAMETER_SELECTION_DIALOG_DURATION_INVALID_LONGER_THAN_MEDIAOBJECT = "parameter.selection.dialog.duration.invalid.longer.than.mediaObject";

    /// <summary>
    /// constant string
    /// </summary>
    public const string SPLASHSCREEN_LOADING_CONFIGURATIONS = "splashScreen.loading.configurations";

    /// <summary>
    /// constant string
    /// </summary>
    public const string SPLASHSCREEN_INITIALIZING_USER_INTERFACE = "splashScreen.initializing.user.interface";

    /// <summary>
    /// constant string
    /// </summary>
    public const string SPLASHSCREEN_INTEGRATING_APPLICATION_MODULES = "splashScreen.integrating.application.modules";

    }
}
