/*
 * Ways a layer is blended when drawn. XML names are lowercase, and ReverseSubtract is written as
 * "revsubtract".
 */
using System.Xml.Serialization;

namespace  WelveRel.SelraZo.Gui.Model
{
	public enum  LayerBlendMode
	{
		[XmlEnum("add")]
		Add,
		[XmlEnum("alphablend")]
		AlphaBlend,
		[XmlEnum("colorblend")]
		ColorBlend,
		[XmlEnum("colormask")]
		ColorMask,
		[XmlEnum("destalphablend")]
		DestAlphaBlend,
		[XmlEnum("max")]
		Max,
		[XmlEnum("min")]
		Min,
		[XmlEnum("replace")]
		Replace,
		[XmlEnum("revsubtract")]
		ReverseSubtract,
		[XmlEnum("subtract")]
		Subtract
	}
}
