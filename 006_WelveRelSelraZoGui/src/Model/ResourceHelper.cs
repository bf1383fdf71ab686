using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using log4net;
using QuartzTypeLib;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// A class to handle some application-global helper functions regarding resources.
	/// </summary>
	public class ResourceHelper
	{
	    /// <summary>
	    /// Display name of the registered DirectShow filter that image resources are rendered
	    /// through. It is matched exactly against each registered filter's name.
	    /// </summary>
	    private const string FILTER_NAME = "Image Video Generator";
		private static ILog _log = LogManager.GetLogger(typeof(ResourceHelper));

		/// <summary>
		/// Media type to be returned by some resources to specify that they only contain audio data.
		/// </summary>
		public const string MEDIA_TYPE_AUDIO = "{73647561-0000-0010-8000-00AA00389B71}";

		/// <summary>
		/// Checks if new resource files are compatible with the given resource file type from the available loadable resource types.
		/// (according to the file extension and the file filter string of the loadable resources).
		/// </summary>
		/// <param name="loadableResourceType">the type of loadable resource to check the given resources with</param>
		/// <param name="filePathes">the path-names of the available files</param>
		public static bool CheckResourceFileCompatibility(Type loadableResourceType, String[] filePathes)
		{
			// An empty array yields true. The first incompatible file stops the check.
			foreach (String file in filePathes)
			{
				if (!CheckResourceFileCompatibility(loadableResourceType, file))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Checks if a new resource file is compatible with at least one of the given resource file types (according to the file extension and
		/// the filter of the file filter string of the loadable resources). If this method returns false, the resource file will not be usable.
		/// </summary>
		/// <param name="loadableResourceType">the type of loadable resource to check the given resources with</param>
		/// <param name="filePath">the path-name of the available file</param>
		public static bool CheckResourceFileCompatibility(Type loadableResourceType, String filePath)
		{
			// get corresponding fileInfo type and loadable resource type as outlined in the file filter string
			FileInfo fileInfo = new FileInfo(filePath);
			// The type needs a public parameterless constructor and a public FileFilter property.
			// A new instance is built for every file checked.
			LoadableResource loadableResource = Activator.CreateInstance(loadableResourceType) as LoadableResource;

			// get and split file filter of selected loadable resource
			PropertyInfo fileFilterInfo = loadableResourceType.GetProperty("FileFilter");
			String fileFilter = fileFilterInfo.GetValue(loadableResource, null) as String;

			// FileInfo.Extension keeps its leading dot, which matches the ".ext" form the filter
			// is reduced to.
			return FilterContainsExtension(fileInfo.Extension, fileFilter);
		}

		/// <summary>
		/// Extracts and lowercases all filter strings from a given file filter string.
		/// </summary>
		public static String[] ExtractExtensionsFromFilter(string fileFilter)
		{
			IList resultList = new ArrayList();
			// Filters alternate description and pattern, so only odd indices hold patterns. For
			// example, "Images|*.JPG; *.png" yields ".jpg" and ".png".
			String[] filterParts = fileFilter.Split('|');
			for (int i = 1; i < filterParts.Length; i += 2)
			{
				// do not forget to trim the filter string
				String[] fileTypes = filterParts[i].Trim().Split(';');
				foreach (String fileType in fileTypes)
				{
					// do not forget to trim the filter string
					string extension = fileType.Trim();
					extension = extension.Replace("*.", ".");
					extension = extension.ToLower();
					resultList.Add(extension);
				}
			}

			String[] result = new String[resultList.Count];
			resultList.CopyTo(result, 0);
			return result;
		}

		/// <summary>
		/// Checks if a certain file extension is contained in the given file filter (split and lowercased)
		/// </summary>
		public static bool FilterContainsExtension(string extension, string fileFilter)
		{
			String[] filters = ExtractExtensionsFromFilter(fileFilter);
			foreach (String filter in filters)
			{
				// The comparison is case-insensitive only because both sides are lowercased.
				if (filter == extension.ToLower())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Creates a filter graph and renders the given url into it. Image resources are rendered through the
		/// image video generator filter; if that filter is not registered, null is returned.
		/// </summary>
		public static FilgraphManager CreateFilterGraphAndRender(PlayableResource resource, string url)
		{
			FilgraphManager graph = new FilgraphManagerClass();

			IMediaControl iDS = (IMediaControl)graph;
		    // Image files are not rendered by file name. Instead, the named filter is given the
		    // url and its first pin is rendered.
		    if (resource is ImageResource)
		    {
		        IAMCollection filters = iDS.RegFilterCollection as IAMCollection;
		        
		        int n = 0;
		        for (; n < filters.Count; n++)
		        {
		            object item = null;
		            filters.Item(n, out item);
		            IRegFilterInfo filter = item as IRegFilterInfo;
		            if (FILTER_NAME.Equals(filter.Name))
		            {
		                object obj = null;
		                filter.Filter(out obj);
		                IFilterInfo fInfo = obj as IFilterInfo;
		                fInfo.Filename = url;

		                IAMCollection pins = fInfo.Pins as IAMCollection;
		                object pin = null;
		                pins.Item(0, out pin);
		                IPinInfo pInfo = pin as IPinInfo;
		                pInfo.Render();
		                break;
		            }
		        }
		        // Filter not registered, no graph available.
		        if (n == filters.Count)
		        {
		            // The loop ran to the end without a break, so no registered filter had the
		            // name.
		            graph = null;
		        }
		    }
		    else
		    {
		        // For other resources, render failures come back to the caller as exceptions.
		        iDS.RenderFile(url);
		    }

			return graph;
		}

		/// <summary>
		/// Determines the media duration for the given video/image resource and sets the resource's video type and duration accordingly.
		/// </summary>
		public static void ReadMediaInfo(TextureResource resource)
		{
			// Media description files are read as XML, and no graph is built for them.
			if ((resource is FixedVideoResource) && resource.Path.EndsWith(".media.xml"))
			{
				ReadFromMediaXMLFile(resource as FixedVideoResource);
			}
			else if (!(resource is LiveVideoResource)) // prevent parsing of media files twice
			{
				// For example, "clip.avi" gives "clip.preview.avi". A path without a dot, or with
				// a dot only at index 0, gets ".preview" appended.
				int lastDotPosition = resource.Path.LastIndexOf('.');
				if (lastDotPosition > 0)
				{
					resource.PreviewUrl = resource.Path.Substring(0, lastDotPosition) + ".preview" + resource.Path.Substring(lastDotPosition);
				}
				else
				{
					resource.PreviewUrl = resource.Path + ".preview";
				}

				try
				{
					FilgraphManager fgm = CreateFilterGraphAndRender(resource, resource.Path);
					if (fgm == null)
					{
						return;
					}

					// IMediaPosition.Duration is in seconds, so 12.5 becomes 00:00:12.5000000.
					if (resource is FixedVideoResource)
					{
						IMediaPosition mpos = fgm as IMediaPosition;
						TimeSpan duration = TimeSpan.FromSeconds(mpos.Duration);
						(resource as FixedVideoResource).Duration = duration;

						if (_log.IsInfoEnabled)
						{
							_log.Info("Graph url: " + resource.Path + " duration: " + duration);
						}
					}

					// A failure while reading the source size is only logged, and the duration
					// already set is kept.
					try
					{
						FilgraphManagerClass gm = fgm as FilgraphManagerClass;
						// The previous size must be compared before it is overwritten.
						// RecalculateHeight is raised only when a known non-zero size differs from
						// the source size.
						if (resource != null && resource.Width > 0 && resource.Height > 0) {
							if (resource.Width != gm.SourceWidth || resource.Height != gm.SourceHeight) {
								resource.RecalculateHeight = true;
							}
						}
						resource.Width = gm.SourceWidth;
						resource.Height = gm.SourceHeight;
					}
					catch (Exception)
					{
						_log.Warn("Could not create direct show video window for image/video resource " + resource.Path);
					}
				}
				catch (Exception e)
				{
					_log.Warn("Could not process image/video resource " + resource.Path, e);
					// The message box is modal, so processing waits until it is dismissed.
					System.Windows.Forms.MessageBox.Show(
						"Could not process image/video resource " + resource.Path + "\n Please assure that the codecs are correctly " +
						"installed! (register.bat in ithe players bin/codecs directory) \n" + e.ToString());
				}
			}
		}

		/// <summary>
		/// Determines the audio information for the given audio resource.
		/// </summary>
		public static void ReadMediaInfo(AudioResource resource)
		{
			try
			{
				FilgraphManager fgm = CreateFilterGraphAndRender(resource, resource.Path);
				if (fgm == null)
				{
					return;
				}

				IMediaPosition mpos = fgm as IMediaPosition;
				TimeSpan duration = TimeSpan.FromSeconds(mpos.Duration);
				resource.Duration = duration;

				if (_log.IsInfoEnabled)
				{
					_log.Info("Graph url: " + resource.Path + " duration: " + duration);
				}
			}
			catch (Exception e)
			{
				// Audio failures are only logged, and Duration keeps its previous value.
				_log.Warn("Could not process audio resource " + resource.Path, e);
			}

		}

	    /// <summary>
	    /// Sets Duration from the flight path or sequence length, or to a fixed value for live
	    /// input. Failures are only logged.
	    /// </summary>
	    public static void ReadMediaInfo(UniviewResource resource)
	    {
	        try
	        {
	            // The substrings match anywhere in the URL, not only in the extension. ".time" is
	            // tested first, so a URL containing both is read as a flight path.
	            if (resource.URL.IndexOf(".time") > -1 || resource.URL.IndexOf(".seq") > -1)
	            {
	                sgLengthReader SGLengthReader = new sgLengthReader();
	                System.Double LengthInSeconds = 0;
	                if (resource.URL.IndexOf(".time") != -1)
	                {
	                    LengthInSeconds = Convert.ToDouble(SGLengthReader.getNumFlightpathMilliseconds(resource.URL)) / 1000;
	                }
	                else if (resource.URL.IndexOf(".seq") != -1)
	                {
	                    System.Double dFrames = 30;
	                    int iFrames = SGLengthReader.getNumSequenceFrames(resource.URL);
	                    // Frames are divided by 30 per second, so 300 frames give 10 s.
	                    LengthInSeconds = Convert.ToDouble(iFrames) / dFrames;
	                }

	                // Two seconds are added to every flight path or sequence length.
	                LengthInSeconds = LengthInSeconds + 2;
	                int iSeconds = Convert.ToInt32(Math.Floor(LengthInSeconds));
	                // Convert.ToInt32 rounds to nearest rather than truncating. For example, 1234
	                // ms gives 3.234 s, which is split into 3 s and 234 ms.
	                int iMilliSecs = Convert.ToInt32((LengthInSeconds - Convert.ToDouble(iSeconds)) * 1000);

	                resource.Duration = new TimeSpan(0, 0, 0, iSeconds, iMilliSecs);
	            }
	            else if (resource.URL.IndexOf("Uniview Live") != -1)
	            {
	                // Live sources get a fixed 60 seconds. Any other URL keeps its current
	                // Duration.
	                resource.Duration = new TimeSpan(0, 0, 60);
	            }


	            if (_log.IsInfoEnabled)
	            {
	                _log.Info("Uniview url: " + resource.Path + " duration: " + resource.Duration);
	            }
	        }
	        catch (Exception e)
	        {
	            _log.Warn("Could not process Uniview resource " + resource.Path, e);
	        }
	    }
		/// <summary>
		/// Reads duration, mapping, size, gamma and preview url from the Media root of a .media.xml
		/// file. A load or XPath failure is logged, and the resource is left as it was.
		/// </summary>
		public static void ReadFromMediaXMLFile(FixedVideoResource resource)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				// With no resolver set, external entities and DTDs referenced by the file are not
				// fetched.
				doc.XmlResolver = null;
				doc.Load(resource.Path);
				XmlNode durationNode = doc.SelectSingleNode("/Media/@duration");
				XmlNode mappingNode = doc.SelectSingleNode("/Media/@mapping");
				XmlNode widthNode = doc.SelectSingleNode("/Media/@width");
				XmlNode heightNode = doc.SelectSingleNode("/Media/@height");
				XmlNode gammaNode = doc.SelectSingleNode("/Media/@gamma");
				XmlNode previewUrlNode = doc.SelectSingleNode("//VideoChannel[@id='preview']/Ref/@url");
				XmlNode overviewUrlNode = doc.SelectSingleNode("//VideoChannel[@id='overview']/Ref/@url");

				// Each attribute is parsed on its own, so a missing or unparsable value leaves
				// only that property unchanged.
				if (durationNode != null)
				{
					try
					{
						// The invariant culture is used, so "12.5" means 12.5 seconds regardless
						// of the system locale.
						resource.Duration = TimeSpan.FromSeconds(Double.Parse(durationNode.Value, CultureInfo.InvariantCulture));
					}
					catch (Exception)
					{ }
				}

				if (mappingNode != null)
				{
					try
					{
						// Enum names match case-insensitively, and numeric strings also parse.
						resource.Mapping = (TextureMapping)Enum.Parse(typeof(TextureMapping), mappingNode.Value, true);
					}
					catch (Exception)
					{ }
				}

				if (widthNode != null)
				{
					try
					{
						resource.Width = Int32.Parse(widthNode.Value, CultureInfo.InvariantCulture);
					}
					catch (Exception)
					{ }
				}

				if (heightNode != null)
				{
					try
					{
						resource.Height = Int32.Parse(heightNode.Value, CultureInfo.InvariantCulture);
					}
					catch (Exception)
					{ }
				}

				if (gammaNode != null)
				{
					try
					{
						resource.Gamma = Int32.Parse(gammaNode.Value, CultureInfo.InvariantCulture);
					}
					catch (Exception)
					{ }
				}

				// The preview channel wins over the overview channel. With neither present,
				// PreviewUrl stays as it was.
				if (previewUrlNode != null)
				{
					resource.PreviewUrl = previewUrlNode.Value;
				}
				else if (overviewUrlNode != null)
				{
					resource.PreviewUrl = overviewUrlNode.Value;
				}
			}
			catch (Exception ex)
			{
				_log.Warn("Could not parse media file " + resource.Path, ex);
			}
		}
	}
}
