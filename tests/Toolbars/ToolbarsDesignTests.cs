/*
 * Exercises the toolbar library's design-time support inside a real DesignSurface loaded with a
 * Form as its root component. Each test gets a fresh surface and its IDesignerHost from the
 * constructor, and xUnit's call to Dispose tears it down. DesignerHostExample builds a toolbar
 * manager through the host and serializes the host's components to code, which the tests search
 * for expected statements. The shortcut-key and sub-band tests call the converters directly, the
 * latter through a minimal ITypeDescriptorContext that supplies the tool and its SubBand
 * descriptor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using DataDynamics.SharpUI.Toolbars;
using DataDynamics.SharpUI.Toolbars.Design;
using DataDynamics.SharpUI.Toolbars.Design.Example;
using Xunit;

namespace WelveRel.SelraZo.Tests.Toolbars
{
	/// <summary>007's designers, serializers and converters, run through a designer host.</summary>
	public class ToolbarsDesignTests : IDisposable
	{
		private DesignSurface _surface;
		private IDesignerHost _host;

		public ToolbarsDesignTests()
		{
			// xUnit creates a new instance of the class for each test, so no surface or host is
			// shared between tests.
			_surface = new DesignSurface();
			_surface.BeginLoad(typeof(Form));
			_host = (IDesignerHost)_surface.GetService(typeof(IDesignerHost));
		}

		public void Dispose()
		{
			_surface.Dispose();
		}

		[Fact]
		public void ToolbarsHostCreatingManagerGetsTbmDesignerWhichParentsItToTheForm()
		{
			UiToolbarManager manager = DesignerHostExample.CreateToolbar(_host);

			// Asking the host for the manager's designer yields a TbmDesigner whose first verb
			// opens the layout designer. Creating the manager also parents it to the root form.
			TbmDesigner designer = Assert.IsType<TbmDesigner>(_host.GetDesigner(manager));
			Assert.Equal("Layout Designer", designer.Verbs[0].Text);
			Assert.Same(_host.RootComponent, manager.Parent);
		}

		[Fact]
		public void ToolbarsShortcutKeyConverterGivesDescriptorThatRebuildsAnEqualKey()
		{
			ShortcutKey key = new ShortcutKey("n", "Ctrl+N", false, true, true);

			InstanceDescriptor descriptor = (InstanceDescriptor)TypeDescriptor.GetConverter(key).ConvertTo(key, typeof(InstanceDescriptor));
			ShortcutKey copy = (ShortcutKey)descriptor.Invoke();
			// The descriptor is incomplete, so the serializer writes the key's properties after it.
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(key))
			{
				if (!property.IsReadOnly)
				{
					// Only writable properties can be copied; read-only ones must already match
					// from the constructor call for Equals to hold.
					property.SetValue(copy, property.GetValue(key));
				}
			}

			Assert.False(descriptor.IsComplete);
			Assert.Equal(key, copy);
			Assert.Equal("Ctrl+Shift+N", copy.DisplayText);
		}

		[Fact]
		public void ToolbarsBandSerializerWritesTheBandNameFromItsSite()
		{
			DesignerHostExample.CreateToolbar(_host);

			string code = DesignerHostExample.Serialize(_host);

			// The names come from the components' sites: mainMenubar and menuItemExit are the
			// names DesignerHostExample gives its components.
			Assert.Contains("this.mainMenubar.Name = \"mainMenubar\";", code);
			Assert.Contains("this.mainMenubar.Tools.Add(this.menuItemExit);", code);
		}

		[Fact]
		public void ToolbarsToolWindowSerializerDocksAllButHiddenFloatingWindows()
		{
			UiToolbarManager manager = DesignerHostExample.CreateToolbar(_host);
			// Created through the host, the window gets a site named resourcesToolWindow, and the
			// serializer writes that name as the field.
			ToolWindow window = (ToolWindow)_host.CreateComponent(typeof(ToolWindow), "resourcesToolWindow");
			manager.ToolWindows.Add(window);

			Assert.Contains("this.resourcesToolWindow.Dock(", DesignerHostExample.Serialize(_host));

			// A window that is both floating and hidden is serialized without a Dock call, while
			// the same window visible and not floating gets one.
			window.Floating = true;
			window.Visible = false;
			Assert.DoesNotContain("this.resourcesToolWindow.Dock(", DesignerHostExample.Serialize(_host));
		}

		[Fact]
		public void ToolbarsSubBandConverterOffersNeitherDockableNorOwnNorAncestorBands()
		{
			UiToolbarManager manager = new UiToolbarManager();
			Menubar menubar = new Menubar();
			PopupMenu outer = new PopupMenu();
			PopupMenu inner = new PopupMenu();
			PopupMenu free = new PopupMenu();
			PopupTool openOuter = new PopupTool();
			PopupTool openInner = new PopupTool();
			ButtonTool tool = new ButtonTool();
			manager.Bands.AddRange(new Band[] { menubar, outer, inner, free });
			menubar.Tools.Add(openOuter);
			openOuter.SubBand = outer;
			outer.Tools.Add(openInner);
			openInner.SubBand = inner;
			inner.Tools.Add(tool);

			// The bands form a chain: the menubar opens outer, and outer opens inner, which holds
			// the tool. The menubar is ruled out as dockable, inner as the tool's own band and
			// outer as its ancestor. That leaves free after the (none) entry.
			ICollection offered = new SubBandConverter().GetStandardValues(new ToolContext(tool));

			Assert.Equal(new object[] { "(none)", free }, new ArrayList(offered).ToArray());
		}

		/// <summary>The property-grid context of a tool.</summary>
		private class ToolContext : ITypeDescriptorContext
		{
			private Tool _tool;

			public ToolContext(Tool tool)
			{
				_tool = tool;
			}

			public IContainer Container
			{
				// No container and no services are offered, so the converter has only Instance and
				// PropertyDescriptor to work from.
				get { return null; }
			}

			public object Instance
			{
				get { return _tool; }
			}

			public PropertyDescriptor PropertyDescriptor
			{
				get { return TypeDescriptor.GetProperties(_tool)["SubBand"]; }
			}

			public object GetService(Type serviceType)
			{
				return null;
			}

			public void OnComponentChanged()
			{
			}

			public bool OnComponentChanging()
			{
				// Returning true lets any component change go ahead.
				return true;
			}
		}
	}
}
