/*
 * Generates designer code for a Dock by cutting the Component serializer's output down to its
 * first statement. It then appends a comment, a Name assignment and a UiToolbarManager assignment
 * built from site names. Deserialization goes straight to that serializer.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	/// <summary>
	/// Custom CodeDom Serializer for the Dock control.
	/// </summary>
	public class DockCodeDomSerializer : System.ComponentModel.Design.Serialization.CodeDomSerializer 
	{
		public DockCodeDomSerializer()
		{
		}

		public override object Deserialize(IDesignerSerializationManager manager, Object codeObject)
		{
			return GetClassSerializer(manager).Deserialize(manager, codeObject);
		}

		/// <summary>
		/// Gets the serializer registered for Component, which does the base work both ways.
		/// </summary>
		private CodeDomSerializer GetClassSerializer(IDesignerSerializationManager manager)
		{
			CodeDomSerializer retval = (CodeDomSerializer) manager.GetSerializer(typeof(System.ComponentModel.Component), typeof(CodeDomSerializer));
			return retval;
		}

		public override object Serialize(IDesignerSerializationManager dsmSerializationManager, object value)
		{
			object rtn = GetClassSerializer(dsmSerializationManager).Serialize(dsmSerializationManager, value);
			if (rtn is System.CodeDom.CodeStatementCollection)
			{
				System.CodeDom.CodeStatementCollection statColl = (System.CodeDom.CodeStatementCollection) rtn;
				// A collection with no statements is returned untouched, with nothing added.
				// Otherwise every statement after the first is removed before the extra lines go
				// in.
				while (statColl.Count == 0)
					return rtn;
				while (statColl.Count > 1)
					statColl.RemoveAt(1);
				string sComment = "Do not modify or remove this property.";
				System.CodeDom.CodeCommentStatement commentStat = new System.CodeDom.CodeCommentStatement(sComment);
				statColl.Add(commentStat);
				// For a dock sited as dock1 this yields this.dock1.Name = "dock1";.
				System.CodeDom.CodePropertyReferenceExpression pr = 
					new System.CodeDom.CodePropertyReferenceExpression( 
					new System.CodeDom.CodeFieldReferenceExpression(
					new System.CodeDom.CodeThisReferenceExpression(),
					((Dock)value).Site.Name),"Name");
				System.CodeDom.CodeExpression pe = new System.CodeDom.CodePrimitiveExpression(((Dock)value).Site.Name);
				System.CodeDom.CodeAssignStatement assignStat = new System.CodeDom.CodeAssignStatement(pr,pe);
				statColl.Add(assignStat);

				System.CodeDom.CodePropertyReferenceExpression pr2 = 
					new System.CodeDom.CodePropertyReferenceExpression( 
					new System.CodeDom.CodeFieldReferenceExpression(
					new System.CodeDom.CodeThisReferenceExpression(),
					((Dock)value).Site.Name),"UiToolbarManager");
				// A dock without a manager gets this.dock1.UiToolbarManager = null;. Otherwise it
				// gets a bare reference to the manager's site name, such as uiToolbarManager1.
				System.CodeDom.CodeExpression pe2 = null;
				if (((Dock)value).UiToolbarManager == null)
				{
					pe2 = new System.CodeDom.CodePrimitiveExpression(null);
				}
				else
				{
					pe2 = new System.CodeDom.CodeVariableReferenceExpression(
						(((Dock) value).UiToolbarManager as Component).Site.Name);
				}
				System.CodeDom.CodeAssignStatement assignStat2 = new System.CodeDom.CodeAssignStatement(pr2,pe2);
				statColl.Add(assignStat2);
				return statColl;

			}

			return rtn;
		}
	}
}
