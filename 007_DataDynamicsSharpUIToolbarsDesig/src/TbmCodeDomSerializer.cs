/*
 * Serializes and deserializes a UiToolbarManager by passing both calls to the serializer
 * registered for Component, and returns its result unchanged.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	/// <summary>
	/// Custom CodeDom Serializer for the UiToolbarManager component.
	/// </summary>
	public class TbmCodeDomSerializer : System.ComponentModel.Design.Serialization.CodeDomSerializer 
	{
		public TbmCodeDomSerializer()
		{
		}

		public override object Deserialize(IDesignerSerializationManager manager, Object codeObject)
		{
			return GetClassSerializer(manager).Deserialize(manager, codeObject);
		}

		/// <summary>
		/// Both Serialize and Deserialize use the serializer that this lookup returns.
		/// </summary>
		private CodeDomSerializer GetClassSerializer(IDesignerSerializationManager manager)
		{
			return (CodeDomSerializer) manager.GetSerializer(typeof(System.ComponentModel.Component), typeof(CodeDomSerializer));
		}

		public override object Serialize(IDesignerSerializationManager dsmSerializationManager, object value)
		{
			object rtn = GetClassSerializer(dsmSerializationManager).Serialize(dsmSerializationManager, value);
			UiToolbarManager bandContainer = (UiToolbarManager) value;

			return rtn;
		}
	}
}
