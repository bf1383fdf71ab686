/*
 * Models a bookmark, which is a described point in time within a chapter of a show. Before the
 * time setter stores a new value, it asks ShowConstraints whether the change is allowed, and it
 * throws ShowConstraintException if the change is refused. Every setter compares the new value
 * with the stored one and calls FirePropertyChangedEvent with the old value only when something
 * really changes. The time goes to XML through the string property XmlTime, whose setter assigns
 * through Time, so loaded values pass the same constraint check as edits.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

using WelveRel.SelraZo.Gui.View.TimelineEditor;
using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
    /// <summary>
    /// Data type whose instances describe and address an event in a show at a specific time.
    /// </summary>
    [Serializable]
    [ClonableType]
    [TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
    public class Bookmark : ShowObjectWithId
    {
	    /// <summary>
	    /// Property names passed to FirePropertyChangedEvent, so listeners can tell which property
	    /// changed.
	    /// </summary>
	    public const string PROPERTY_OWNING_CHAPTER			= "OwningChapter";
        public const string PROPERTY_DESCRIPTION			= "Description";
        public const string PROPERTY_TIME					= "Time";

        private Chapter _owner;
        [ClonableField]
        private string _description;
        [ClonableField]
        private TimeSpan _time;

        [GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.temporal", 
            DisplayNameId = "model.bookmark.time.DisplayName",
            DescriptionId = "model.bookmark.time.Description")]
        [TypeConverter(typeof(TimeSpanTypeConverter))]
        [XmlIgnore]
        public TimeSpan Time
        {
            get
            {
                return _time;
            }

            set
            {
                // Assigning the current time again skips both the constraint check and the
                // notification.
                if ( _time != value )
                {
                    ShowConstraintResult result = ShowConstraints.BookmarkTimeChangePossible(this, value);
                    // The field is assigned only after the check returns OK, so a refused value
                    // leaves the bookmark exactly as it was.
                    if (result == ShowConstraintResult.OK)
                    {
                        TimeSpan oldValue = _time;
                        _time = value;
                        FirePropertyChangedEvent(PROPERTY_TIME, oldValue);
                    }
                    else
                    {
                        // Only the BookmarkOverlaps result gets a localized message. Any other
                        // refusal is thrown with an empty message, and the exception carries the
                        // result code.
                        string message = "";
                        if (result == ShowConstraintResult.BookmarkOverlaps)
                        {
                            message = App.I18nHelper.GetString("model.bookmark.time.change.invalid");
                        }
                        throw new ShowConstraintException(message, result);
                    }
                }
            }
        }

        [GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.general", 
            DisplayNameId = "model.bookmark.description.DisplayName",
            DescriptionId = "model.bookmark.description.Description")]
        [XmlAttribute("description")]
        public string Description
        {
            get
            {
                return _description;
            }

            set
            {
                if ( _description != value )
                {
                    string oldValue = _description;
                    _description = value;
                    FirePropertyChangedEvent( PROPERTY_DESCRIPTION, oldValue );
                }
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public Chapter OwningChapter
        {
            get
            {
                return _owner;
            }

            set
            {
                if ( _owner != value )
                {
                    Chapter oldValue = _owner;
                    _owner = value;
                    FirePropertyChangedEvent( PROPERTY_OWNING_CHAPTER, oldValue );
                }
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public override Show ShowObj
        {
            get
            {
                // A bookmark with no owning chapter belongs to no show, so the getter returns null
                // instead of dereferencing the owner.
                if(_owner != null)
                    return _owner.ShowObj;
                else
                    return null;
            }
        }

        [XmlAttribute("time")]
        [Browsable(false)]
        public string XmlTime
        {
            get
            {
                // Time is excluded from XML, so this attribute carries it as a string converted by
                // SerializationHelper.
                return SerializationHelper.TimeSpanToString(Time);
            }

            set
            {
                Time = SerializationHelper.TimeSpanFromString(value);
            }
        }

        /// <summary>
        /// Constructor of Bookmark
        /// </summary>
        public Bookmark()
        {
        }
    }
}
