/*
 * Pixel formats a texture can be stored in. XmlSerializer reads and writes each one by the exact
 * text of its XmlEnum Name rather than by the member name. Renaming a member therefore leaves
 * saved XML unchanged, but editing a Name stops older files from loading.
 */
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	public enum DirectXTextureFormat
	{
		/// <summary>
		/// UNKNOWN is zero, so it is the value of any unassigned field of this type.
		/// </summary>
		[XmlEnum(Name = "unknown")]
		UNKNOWN,
		/// <summary>
		/// This name contains a space, "from file", and reading must match that text exactly.
		/// </summary>
		[XmlEnum(Name = "from file")]
		FROM_FILE,
		/// <summary>
		/// Names from here on follow DirectX format naming: letters name channels and digits give
		/// bits per channel, e.g. A4L4 has 4 bits of alpha and 4 of luminance.
		/// </summary>
		[XmlEnum(Name = "A4L4")]
		A4L4,
		[XmlEnum(Name = "A8")]
		A8,
		[XmlEnum(Name = "L8")]
		L8,
		[XmlEnum(Name = "P8")]
		P8,
		[XmlEnum(Name = "R3G3B2")]
		R3G3B2,
		[XmlEnum(Name = "A1R5G5B5")]
		A1R5G5B5,
		[XmlEnum(Name = "A4R4G4B4")]
		A4R4G4B4,
		[XmlEnum(Name = "A8L8")]
		A8L8,
		[XmlEnum(Name = "A8P8")]
		A8P8,
		[XmlEnum(Name = "A8R3G3B2")]
		A8R3G3B2,
		[XmlEnum(Name = "L16")]
		L16,
		[XmlEnum(Name = "R5G6B5")]
		R5G6B5,
		[XmlEnum(Name = "X1R5G5B5")]
		X1R5G5B5,
		[XmlEnum(Name = "X4R4G4B4")]
		X4R4G4B4,
		[XmlEnum(Name = "R8G8B8")]
		R8G8B8,
		[XmlEnum(Name = "A2B10G10R10")]
		A2B10G10R10,
		[XmlEnum(Name = "A2R10G10B10")]
		A2R10G10B10,
		[XmlEnum(Name = "A8B8G8R8")]
		A8B8G8R8,
		[XmlEnum(Name = "A8R8G8B8")]
		A8R8G8B8,
		[XmlEnum(Name = "G16R16")]
		G16R16,
		[XmlEnum(Name = "X8B8G8R8")]
		X8B8G8R8,
		[XmlEnum(Name = "X8R8G8B8")]
		X8R8G8B8,
		[XmlEnum(Name = "A16B16G16R16")]
		A16B16G16R16,
		[XmlEnum(Name = "CxV8U8")]
		CxV8U8,
		[XmlEnum(Name = "V8U8")]
		V8U8,
		[XmlEnum(Name = "Q8W8V8U8")]
		Q8W8V8U8,
		[XmlEnum(Name = "V16U16")]
		V16U16,
		[XmlEnum(Name = "Q16W16V16U16")]
		Q16W16V16U16,
		[XmlEnum(Name = "L6V5U5")]
		L6V5U5,
		[XmlEnum(Name = "A2W10V10U10")]
		A2W10V10U10,
		[XmlEnum(Name = "X8L8V8U8")]
		X8L8V8U8,
		/// <summary>
		/// DXT1 to DXT5 are the DirectX block-compressed formats.
		/// </summary>
		[XmlEnum(Name = "DXT1")]
		DXT1,
		[XmlEnum(Name = "DXT2")]
		DXT2,
		[XmlEnum(Name = "DXT3")]
		DXT3,
		[XmlEnum(Name = "DXT4")]
		DXT4,
		[XmlEnum(Name = "DXT5")]
		DXT5,
		[XmlEnum(Name = "G8R8_G8B8")]
		G8R8_G8B8,
		[XmlEnum(Name = "R8G8_B8G8")]
		R8G8_B8G8,
		[XmlEnum(Name = "UYVY")]
		UYVY,
		[XmlEnum(Name = "YUY2")]
		YUY2,
		/// <summary>
		/// A trailing F marks floating-point channels, e.g. R16F is one 16-bit float red channel.
		/// </summary>
		[XmlEnum(Name = "R16F")]
		R16F,
		[XmlEnum(Name = "G16R16F")]
		G16R16F,
		[XmlEnum(Name = "A16B16G16R16F")]
		A16B16G16R16F,
		[XmlEnum(Name = "R32F")]
		R32F,
		[XmlEnum(Name = "G32R32F")]
		G32R32F,
		[XmlEnum(Name = "A32B32G32R32F")]
		A32B32G32R32F
	}
}
