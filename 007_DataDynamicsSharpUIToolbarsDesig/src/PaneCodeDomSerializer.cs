/*
 * Generates designer code for a Pane. It takes the standard component serializer's statements,
 * keeps only the first, and appends a comment plus assignments of the pane's Name and
 * UiToolbarManager. Deserialization is handed entirely to the component serializer.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;
using DataDynamics.SharpUI.Toolbars.Design;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	// PaneCodeDomSerializer
	public class PaneCodeDomSerializer : CodeDomSerializer
	{
		public PaneCodeDomSerializer()
		{
		}

		public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
		{
			CodeDomSerializer baseClassSerializer = GetBaseComponentCodeDomSerializer(manager);
			return baseClassSerializer.Deserialize(manager, codeObject);
		}

		private CodeDomSerializer GetBaseComponentCodeDomSerializer(IDesignerSerializationManager manager)
		{
			// Asks the manager for the serializer registered for Component, so both directions use
			// generic component handling.
			return (CodeDomSerializer)manager.GetSerializer(typeof(Component), typeof(CodeDomSerializer));
		}

		public override object Serialize(IDesignerSerializationManager dsmSerializationManager, object value)
		{
			object codeObject = GetBaseComponentCodeDomSerializer(dsmSerializationManager).Serialize(dsmSerializationManager, value);

			if (codeObject is CodeStatementCollection)
			{
				CodeStatementCollection statements = (CodeStatementCollection)codeObject;
				// Drops every statement after the first; five statements from the base serializer
				// leave one.
				while (statements.Count > 1)
				{
					statements.RemoveAt(1);
				}

				string s = "Do not modify or remove this property.";
				CodeCommentStatement comment = new CodeCommentStatement(s);

				statements.Add(comment);

				// Builds this.<site name>.Name = "<site name>", using the site name for both the
				// field and the value, so the pane must be sited.
				CodePropertyReferenceExpression nameProp = new CodePropertyReferenceExpression(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), ((Pane)value).Site.Name), "Name");
				CodeExpression nameVal = new CodePrimitiveExpression(((Pane)value).Site.Name);

				CodeAssignStatement assign = new CodeAssignStatement(nameProp, nameVal);
				statements.Add(assign);

				CodePropertyReferenceExpression tmProp = new CodePropertyReferenceExpression(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), ((Pane)value).Site.Name), "UiToolbarManager");
				CodeExpression tmVal;
				// A null manager emits an assignment of null; otherwise the manager is referenced
				// by its site name.
				if (((Pane)value).UiToolbarManager == null)
				{
					tmVal = new CodePrimitiveExpression(null);
				}
				else
				{
					tmVal = new CodeVariableReferenceExpression(((Pane)value).UiToolbarManager.Site.Name);
				}

				CodeAssignStatement assign1 = new CodeAssignStatement(tmProp, tmVal);
				statements.Add(assign1);

				return statements;
			}
			else
			{
				return codeObject;
			}
		}
	}
}
