/*
 * Generates designer code for a Band through the serializer registered for Component, then, for a
 * sited band, appends a statement setting its Name to its site name. Deserialization goes straight
 * to that same serializer.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;


namespace DataDynamics.SharpUI.Toolbars.Design
{
	/// <summary>
	/// Custom CodeDom Serializer for the Band component.
	/// </summary>
	public class BandCodeDomSerializer : System.ComponentModel.Design.Serialization.CodeDomSerializer 
	{
		public BandCodeDomSerializer()
		{
		}

		public override object Deserialize(IDesignerSerializationManager manager, Object codeObject)
		{
			return GetClassSerializer(manager).Deserialize(manager, codeObject);
		}

		/// <summary>
		/// Asks the manager for the serializer registered for Component rather than for the value's
		/// own type. Both Serialize and Deserialize do their base work through it.
		/// </summary>
		private CodeDomSerializer GetClassSerializer(IDesignerSerializationManager manager)
		{
			CodeDomSerializer retval = (CodeDomSerializer) manager.GetSerializer(typeof(System.ComponentModel.Component), typeof(CodeDomSerializer));
			return retval;
		}

		public override object Serialize(IDesignerSerializationManager dsmSerializationManager, object value)
		{
			object rtn = GetClassSerializer(dsmSerializationManager).Serialize(dsmSerializationManager, value);

			// Only a statement collection gets the extra line. Any other result is returned as the
			// base serializer made it, and so is a collection for a value that is not a Band.
			if (rtn is System.CodeDom.CodeStatementCollection)
			{
				System.CodeDom.CodeStatementCollection statColl = (System.CodeDom.CodeStatementCollection) rtn;
				
				if (value is Band)
				{
					Band bnd = value as Band;
					// For a band sited as band1 this adds this.band1.Name = "band1"; an unsited
					// band gets no Name line.
					if ( ( (IComponent) bnd).Site != null )
					{
						// Emit an assignment of the band's Name from its site name
						System.CodeDom.CodePropertyReferenceExpression pr = 
							new System.CodeDom.CodePropertyReferenceExpression( 
							new System.CodeDom.CodeFieldReferenceExpression(
							new System.CodeDom.CodeThisReferenceExpression(),
							bnd.Site.Name),"Name");
						System.CodeDom.CodeExpression pe = 
							new System.CodeDom.CodePrimitiveExpression(
							bnd.Site.Name);
						System.CodeDom.CodeAssignStatement assignStat = 
							new System.CodeDom.CodeAssignStatement(pr,pe);
						statColl.Add(assignStat);
					}
				}
				return statColl;
			}
			return rtn;
		}
	}
}
