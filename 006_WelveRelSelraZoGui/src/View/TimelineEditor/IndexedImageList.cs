using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Forms;

using log4net;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Keeps an ImageList filled with named images from an embedded resource set, the black of the mapped
	/// ones recoloured to a system colour; OnSystemColorsChanged rebuilds it, so the icons follow the user's
	/// colours. An image the set lacks is taken from the image list as it was at construction.
	/// </summary>
	public class IndexedImageList
	{
		private static readonly ILog _log = LogManager.GetLogger(typeof(IndexedImageList));

		private ImageList _imageList;
		private Image[] _originals;
		private Hashtable _mappings = new Hashtable();

		/// <summary>
		/// Reads the named images from the resource set.
		/// </summary>
		/// <param name="imageList">The image list to keep filled; index i holds names[i].</param>
		/// <param name="resNamespace">The base name of the embedded resource set holding the images.</param>
		/// <param name="names">The resource names of the images, in index order.</param>
		public IndexedImageList(ImageList imageList, string resNamespace, IList names)
		{
			_imageList = imageList;
			_originals = new Image[names.Count];
			ResourceManager resources = new ResourceManager(resNamespace, typeof(IndexedImageList).Assembly);
			for (int i = 0; i < names.Count; i++)
			{
				try
				{
					_originals[i] = resources.GetObject((string)names[i]) as Image;
				}
				catch (MissingManifestResourceException)
				{
				}
				if (_originals[i] == null)
				{
					_log.Warn("No embedded image " + resNamespace + "/" + names[i] + "; keeping the image list's own.");
					_originals[i] = (i < imageList.Images.Count ? imageList.Images[i] : new Bitmap(imageList.ImageSize.Width, imageList.ImageSize.Height));
				}
			}
		}

		/// <summary>
		/// Recolours the black of the image at the index to the named system colour (e.g. "ControlText").
		/// </summary>
		public void SetMapping(int index, string systemColor)
		{
			_mappings[index] = systemColor;
		}

		/// <summary>
		/// Rebuilds the image list with the current system colours.
		/// </summary>
		public void OnSystemColorsChanged(object sender, EventArgs e)
		{
			_imageList.Images.Clear();
			for (int i = 0; i < _originals.Length; i++)
			{
				string systemColor = _mappings[i] as string;
				_imageList.Images.Add(systemColor == null ? _originals[i] : Recolour(_originals[i], Color.FromName(systemColor)));
			}
		}

		/// <summary>
		/// A copy of the image with black drawn in the given colour.
		/// </summary>
		private static Image Recolour(Image image, Color color)
		{
			ColorMap map = new ColorMap();
			map.OldColor = Color.Black;
			map.NewColor = Color.FromArgb(color.ToArgb());
			Bitmap result = new Bitmap(image.Width, image.Height);
			using (ImageAttributes attributes = new ImageAttributes())
			using (Graphics graphics = Graphics.FromImage(result))
			{
				attributes.SetRemapTable(new ColorMap[] { map });
				graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			}
			return result;
		}
	}
}
