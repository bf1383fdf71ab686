// Example host for 007 (the toolbar design-time library): does the Windows Forms designer's part and no
// more. A DesignSurface loads a Form; a UiToolbarManager, a Menubar with one tool and a Command are
// created through the IDesignerHost, so 007's designers (TbmDesigner, BandDesigner) initialise; the form is
// then serialised through the CodeDom serializers (007's TbmCodeDomSerializer and BandCodeDomSerializer and
// the framework's component serializer) and the generated code is printed, with 007's ShortcutKeyConverter.
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Windows.Forms;
using Microsoft.CSharp;
using DataDynamics.SharpUI.Toolbars;

namespace DataDynamics.SharpUI.Toolbars.Design.Example
{
	/// <summary>Runs the designer host example.</summary>
	public class DesignerHostExample
	{
		/// <summary>Prints the designer and its verbs, then the form's generated code.</summary>
		[STAThread]
		public static int Main(string[] args)
		{
			DesignSurface surface = new DesignSurface();
			surface.BeginLoad(typeof(Form));
			IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));

			UiToolbarManager manager = CreateToolbar(host);

			IDesigner designer = host.GetDesigner(manager);
			Console.WriteLine("Designer of " + manager.Site.Name + ": " + (designer == null ? "(none)" : designer.GetType().FullName));
			if (designer != null)
			{
				foreach (DesignerVerb verb in designer.Verbs)
				{
					Console.WriteLine("  verb: " + verb.Text);
				}
			}
			Console.WriteLine("Parent of " + manager.Site.Name + ": " + (manager.Parent == null ? "(none)" : manager.Parent.GetType().FullName));
			Console.WriteLine();

			Console.Write(Serialize(host));
			Console.WriteLine();

			// Mono's CodeDom serializer recurses without end on an incomplete InstanceDescriptor, which is
			// what 007's ShortcutKeyConverter gives (new ShortcutKey(), properties to follow), so the
			// shortcut is shown through the converter here rather than on the serialized command.
			ShortcutKey key = new ShortcutKey("F4", "Alt+F4", true, false, false);
			InstanceDescriptor descriptor = (InstanceDescriptor)TypeDescriptor.GetConverter(key).ConvertTo(key, typeof(InstanceDescriptor));
			Console.WriteLine("ShortcutKeyConverter: " + key.DisplayText + " -> new " + descriptor.MemberInfo.DeclaringType.Name + "(), complete: " + descriptor.IsComplete);
			surface.Dispose();
			return 0;
		}

		/// <summary>
		/// Creates, through the host, a toolbar manager holding a menubar with an Exit tool and its
		/// command.
		/// </summary>
		public static UiToolbarManager CreateToolbar(IDesignerHost host)
		{
			UiToolbarManager manager = (UiToolbarManager)host.CreateComponent(typeof(UiToolbarManager), "toolbarManager");
			Menubar menubar = (Menubar)host.CreateComponent(typeof(Menubar), "mainMenubar");
			Command command = (Command)host.CreateComponent(typeof(Command), "cmdExit");
			ButtonTool tool = (ButtonTool)host.CreateComponent(typeof(ButtonTool), "menuItemExit");

			command.Text = "E&xit";
			tool.Command = command;
			menubar.Text = "Menu";
			menubar.Tools.Add(tool);
			manager.Bands.Add(menubar);
			manager.Commands.Add(command);
			return manager;
		}

		/// <summary>
		/// The statements the CodeDom serializers write for each component of the host (the body of
		/// InitializeComponent), as C# code.
		/// </summary>
		public static string Serialize(IDesignerHost host)
		{
			DesignerSerializationManager serializationManager = new DesignerSerializationManager(host);
			// The designer's loader (CodeDomDesignerLoader) registers the framework's CodeDom serialization
			// provider; a bare DesignerSerializationManager under Mono has none, so the host adds it here.
			Type providerType = typeof(CodeDomSerializer).Assembly.GetType("System.ComponentModel.Design.Serialization.CodeDomSerializationProvider");
			if (providerType != null)
			{
				((IDesignerSerializationManager)serializationManager).AddSerializationProvider((IDesignerSerializationProvider)Activator.CreateInstance(providerType, true));
			}
			StringWriter writer = new StringWriter();
			CodeDomProvider provider = new CSharpCodeProvider();
			CodeGeneratorOptions options = new CodeGeneratorOptions();
			options.BracingStyle = "C";
			using (serializationManager.CreateSession())
			{
				((IDesignerSerializationManager)serializationManager).Context.Push(new RootContext(new CodeThisReferenceExpression(), host.RootComponent));
				foreach (IComponent component in host.Container.Components)
				{
					if (component == host.RootComponent)
					{
						continue;
					}
					CodeDomSerializer serializer = (CodeDomSerializer)serializationManager.GetSerializer(component.GetType(), typeof(CodeDomSerializer));
					writer.WriteLine("// " + component.Site.Name + " (" + serializer.GetType().Name + ")");
					CodeStatementCollection statements = serializer.Serialize(serializationManager, component) as CodeStatementCollection;
					if (statements != null)
					{
						foreach (CodeStatement statement in statements)
						{
							provider.GenerateCodeFromStatement(statement, writer, options);
						}
					}
				}
				foreach (object error in serializationManager.Errors)
				{
					writer.WriteLine("// serialization error: " + error);
				}
			}
			return writer.ToString();
		}
	}
}
