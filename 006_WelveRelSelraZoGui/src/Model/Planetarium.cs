/*
 * Describes a planetarium media object that opts out of color, opacity and position. Those
 * overrides return fixed values (Color.Empty, 1.0, null), ignore assignments and are hidden from
 * the property grid and XML. Its animatable parameter list extends the base list with the
 * parameters held by its resource.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
	[Serializable]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	[ClonableType]
	public class Planetarium : VisualMediaObjectWithResourceBase
	{
		#region Public Properties

		/// <summary>
		/// Does nothing.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public override Color Color
		{
			get
			{
				return Color.Empty;
			}
			set
			{
			}
		}



		[XmlIgnore]
		[Browsable(false)]
		public override double Opacity
		{
			get
			{
				return 1.0;
			}
			set
			{
			}
		}

		/// <summary>
		/// Does nothing.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public override Position Position
		{
			get
			{
				return null;
			}
			set
			{
			}
		}


		[Browsable(false)]
		[XmlIgnore]
		public override IList AnimatableParameters
		{
			get
			{
				// Resource parameters are added only when a resource is set and it is not a
				// NullResource; they follow the base entries in the resource's own order.
				IList list = base.AnimatableParameters;
				if ((this.Resource != null) && (!(this.Resource is NullResource)))
				{
					foreach (Parameter param in (this.Resource as PlanetariumResource).Parameters)
					{
						list.Add(param);
					}
				}
				return list;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public override string XmlColor
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		#endregion Public Properties
	}
}
