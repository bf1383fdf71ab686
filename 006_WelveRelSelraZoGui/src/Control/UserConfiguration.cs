/*
 * Holds each user's settings as a serializable object: resource folders, a list of recent show
 * paths capped at eight, tool window layouts, and zoom settings. The zoom fractions are clamped
 * into 0 to 1 when set. The editor's time-per-pixel is written to XML as a string and read back by
 * parsing. If parsing fails, the default zoom level is used instead.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Configuration;

using WelveRel.SelraZo.Gui.View;


namespace WelveRel.SelraZo.Gui.Control
{
	/// <summary>
	/// Configuration of each user
	/// </summary>
	[Serializable]
	public class UserConfiguration
	{
		/// <summary>
		/// Upper bound on the number of entries in the recent shows list.
		/// </summary>
		private const int NUM_RECENT_SHOWS = 8;

		#region Resource Directories

		private string _showDirectory;
		private string _mediaDirectory;
		private string _audioDirectory;
		private string _videoDirectory;
		private string _imageDirectory;
		private string _planetariumDirectory;
		private	string _univiewDirectory;
		private string _externalConfigDirectory;


		public string ShowDirectory
		{
			get { return _showDirectory; }
			set { _showDirectory = value; }
		}
		public string MediaDirectory
		{
			get { return _mediaDirectory; }
			set { _mediaDirectory = value; }
		}
		public string AudioResourceDirectory
		{
			get { return _audioDirectory; }
			set { _audioDirectory = value; }
		}
		public string VideoResourceDirectory
		{
			get { return _videoDirectory; }
			set { _videoDirectory = value; }
		}
		public string ImageResourceDirectory
		{
			get { return _imageDirectory; }
			set { _imageDirectory = value; }
		}
		public string PlanetariumResourceDirectory
		{
			get { return _planetariumDirectory; }
			set { _planetariumDirectory = value; }
		}
		public string UniviewResourceDirectory
		{
			get { return _univiewDirectory;	}
			set { _univiewDirectory = value; }
		}
		public string ExternalConfigResourceDirectory
		{
			get { return _externalConfigDirectory; }
			set { _externalConfigDirectory = value; }
		}
		
		#endregion

		#region Recent Files

		private IList _recentlyOpenedShows = new ArrayList();

		public IList RecentlyOpenedShows
		{
			get { return _recentlyOpenedShows; }
		}
		public void AddRecentlyOpenedShow(string path)
		{
			// Removing an equal path first moves a reopened show to the front instead of listing
			// it twice.
			_recentlyOpenedShows.Remove(path);
			// Trims from the oldest end until there is room for one more. With eight other paths
			// listed, the last one is dropped and the count stays at eight. If the path was
			// already listed, the removal leaves seven, so nothing else is dropped.
			while (_recentlyOpenedShows.Count >= NUM_RECENT_SHOWS)
				_recentlyOpenedShows.RemoveAt(_recentlyOpenedShows.Count - 1);
			_recentlyOpenedShows.Insert(0, path);
		}

		#endregion

		#region ToolWindowLayout
		private IList _toolWindowLayouts = new ArrayList();

		/// <summary>
		/// Each list item is written as a "ToolWindow" element of type ToolWindowLayoutInfo.
		/// </summary>
		[XmlElement("ToolWindow", typeof(ToolWindowLayoutInfo))] 
		public IList ToolWindowLayouts
		{
			set { _toolWindowLayouts = value; }
			get { return _toolWindowLayouts; }
		}
		#endregion

		/// <summary>
		/// The defaults 0.0 and 1.0 cover the whole timeline, so the view starts unzoomed.
		/// </summary>
		private class TimeLineZooming {
			public double PercentageBeginning = 0.0;
			public double PercentageEnd = 1.0;
		}
		private TimeLineZooming _zoomingAnimationEditor = new TimeLineZooming();

		public double ZoomingAnimationEditorBeginning {
			get { return _zoomingAnimationEditor.PercentageBeginning; }
			// Example: 1.3 is stored as 1.0 and -0.2 as 0. The beginning and end are clamped
			// separately, and neither is checked against the other.
			set { _zoomingAnimationEditor.PercentageBeginning = Math.Max(0, Math.Min(1.0, value)); }
		}
		public double ZoomingAnimationEditorEnd {
			get { return _zoomingAnimationEditor.PercentageEnd; }
			set { _zoomingAnimationEditor.PercentageEnd = Math.Max(0, Math.Min(1.0, value)); }
		}

		/// <summary>
		/// How much of the player should be visible
		/// </summary>
		private double _zoomingPlayerControlEnd = 1.0;
		public double ZoomingPlayerControlEnd {
			get { return _zoomingPlayerControlEnd; }
			// Clamped the same way as the animation editor values.
			set { _zoomingPlayerControlEnd = Math.Max(0, Math.Min(1.0, value)); }
		}

		/// <summary>
		/// Holds how many “seconds” a pixel represents in the editor
		/// </summary>
		private TimeSpan _zoomingTimePerPixelEditorControl 
			= ZoomTimeManager.DEFAULT_ZOOMING_LEVEL;

		/// <summary>
		/// Used to set/get the info about zooming from/to the xml file
		/// </summary>
		[XmlElement("ZoomingTimePerPixelEditorControl")]
		public string XmlZoomingTimePerPixelEditorControl {
			get { return _zoomingTimePerPixelEditorControl.ToString(); }
			set { 
				try {
					// Text that TimeSpan.Parse cannot read falls back to the default zoom level
					// rather than failing the load.
					_zoomingTimePerPixelEditorControl = TimeSpan.Parse(value);
					
				} catch (Exception) {
					_zoomingTimePerPixelEditorControl 
						= ZoomTimeManager.DEFAULT_ZOOMING_LEVEL;
				}
			}
		}

		/// <summary>
		/// Get/set how many “seconds” a pixel represents in the editor
		/// </summary>
		[XmlIgnore]
		public TimeSpan ZoomingTimePerPixelEditorControl {
			// Marked XmlIgnore, so only the string form above is written to and read from the
			// file.
			get { return _zoomingTimePerPixelEditorControl; }
			set { _zoomingTimePerPixelEditorControl = value; }
		}
	}
}
