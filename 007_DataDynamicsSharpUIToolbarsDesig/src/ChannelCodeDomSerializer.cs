/*
 * Generates designer code for a Channel by cutting the Component serializer's output down to its
 * first statement. It then appends a comment, a Name assignment and a UiToolbarManager assignment,
 * both built from site names. Deserialization is passed straight to that serializer.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	/// <summary>
	/// Custom CodeDom Serializer for the Channel component.
	/// </summary>
	public class ChannelCodeDomSerializer : System.ComponentModel.Design.Serialization.CodeDomSerializer 
	{
		public ChannelCodeDomSerializer()
		{
		}

		public override object Deserialize(IDesignerSerializationManager manager, Object codeObject)
		{
			return GetClassSerializer(manager).Deserialize(manager, codeObject);
		}

		/// <summary>
		/// Returns the serializer the manager has registered for Component, which does the base
		/// work in both directions.
		/// </summary>
		private CodeDomSerializer GetClassSerializer(IDesignerSerializationManager manager)
		{
			CodeDomSerializer retval = (CodeDomSerializer) manager.GetSerializer(typeof(Component), typeof(CodeDomSerializer));
			return retval;
		}

		public override object Serialize(IDesignerSerializationManager dsmSerializationManager, object value)
		{
			object rtn = GetClassSerializer(dsmSerializationManager).Serialize(dsmSerializationManager, value);
			if (rtn is System.CodeDom.CodeStatementCollection)
			{
				System.CodeDom.CodeStatementCollection statColl = (System.CodeDom.CodeStatementCollection) rtn;
				// Every statement after index 0 is dropped, so the written code keeps only the
				// first base statement followed by the lines added below. A collection that is
				// empty after trimming is returned unchanged.
				while (statColl.Count > 1)
					statColl.RemoveAt(1);
				if (statColl.Count == 0)
					return rtn;
				string sComment = "Do not modify or remove this property.";
				System.CodeDom.CodeCommentStatement commentStat = new System.CodeDom.CodeCommentStatement(sComment);
				statColl.Add(commentStat);
				// For a channel sited as channel1 this yields this.channel1.Name = "channel1";.
				System.CodeDom.CodePropertyReferenceExpression pr = 
					new System.CodeDom.CodePropertyReferenceExpression( 
					new System.CodeDom.CodeFieldReferenceExpression(
					new System.CodeDom.CodeThisReferenceExpression(),
					((Channel)value).Site.Name),"Name");
				System.CodeDom.CodeExpression pe = new System.CodeDom.CodePrimitiveExpression(((Channel)value).Site.Name);
				System.CodeDom.CodeAssignStatement assignStat = new System.CodeDom.CodeAssignStatement(pr,pe);
				statColl.Add(assignStat);
				System.CodeDom.CodePropertyReferenceExpression pr2 = 
					new System.CodeDom.CodePropertyReferenceExpression( 
					new System.CodeDom.CodeFieldReferenceExpression(
					new System.CodeDom.CodeThisReferenceExpression(),
					((Channel)value).Site.Name),"UiToolbarManager");
				// The manager is written as a bare variable named after its site, e.g.
				// this.channel1.UiToolbarManager = uiToolbarManager1;, or as null when the channel
				// has no manager.
				System.CodeDom.CodeExpression pe2 = null;
				if (((Channel)value).UiToolbarManager == null)
				{
					pe2 = new System.CodeDom.CodePrimitiveExpression(null);
				}
				else
				{
					pe2 = new System.CodeDom.CodeVariableReferenceExpression((((Channel) value).UiToolbarManager as Component).Site.Name);
				}
				System.CodeDom.CodeAssignStatement assignStat2 = new System.CodeDom.CodeAssignStatement(pr2,pe2);
				statColl.Add(assignStat2);
				return statColl;

			}
			return rtn;
		}
	}
}
