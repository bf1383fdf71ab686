/*
 * Generates designer code for a ToolWindow with the serializer registered for its base type, then
 * appends a call to the window's Dock method with arguments from DockParameters. Deserialization
 * goes through the Component serializer.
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
	// ToolWindowCodeDomSerializer
	public class ToolWindowCodeDomSerializer : CodeDomSerializer
	{
		public ToolWindowCodeDomSerializer()
		{
		}

		public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
		{
			CodeDomSerializer baseClassSerializer = GetBaseComponentCodeDomSerializer(manager);
			return baseClassSerializer.Deserialize(manager, codeObject);
		}

		private CodeDomSerializer GetBaseComponentCodeDomSerializer(IDesignerSerializationManager manager)
		{
			return (CodeDomSerializer)manager.GetSerializer(typeof(Component), typeof(CodeDomSerializer));
		}

		public override object Serialize(IDesignerSerializationManager manager, object value)
		{
			// The serializer is looked up for ToolWindow's base type here, whereas Deserialize
			// uses the one for Component.
			CodeDomSerializer baseClassSerializer = (CodeDomSerializer)manager.GetSerializer(typeof(ToolWindow).BaseType, typeof(CodeDomSerializer));
			object codeObject = baseClassSerializer.Serialize(manager, value);

			if (codeObject is CodeStatementCollection)
			{
				CodeStatementCollection statements = (CodeStatementCollection)codeObject;

				if (value is ToolWindow)
				{
					ToolWindow toolWindow = value as ToolWindow;

					// The Dock call is skipped only for a window that is both floating and hidden;
					// every other state, including a hidden docked window, gets one.
					if (!(toolWindow.Floating && !toolWindow.Visible))
					{
						CodeExpression toolWindowExpression = base.SerializeToReferenceExpression(manager, value);
						
						// With no reference expression for the window, no Dock call is added.
						if (toolWindowExpression != null)
						{
							CodeMethodInvokeExpression methodInvoke = new CodeMethodInvokeExpression(toolWindowExpression, "Dock", toolWindow.DockParameters());
							statements.Add(methodInvoke);
						}
					}
				}
			}
			return codeObject;
		}
	}
}
