/*
 * Carries a resource through a drag-and-drop, together with a flag for whether it is newly
 * created. The valid media object types are set separately and stay null until a caller assigns
 * them.
 */
using System;

using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	public class ResourceDragDropContainer
	{
		private Resource _resource;
		private bool _resourceIsNew;
		private Type[] _validMediaObjectTypes;

		public ResourceDragDropContainer(Resource resource, bool resourceIsNew)
		{
			_resource = resource;
			_resourceIsNew = resourceIsNew;
		}

		public Resource Resource
		{
			get { return _resource; }
		}

		public bool ResourceIsNew
		{
			get { return _resourceIsNew; }
		}

		public Type[] ValidMediaObjectTypes
		{
			get { return _validMediaObjectTypes; }
			set { _validMediaObjectTypes = value; }
		}
	}
}
