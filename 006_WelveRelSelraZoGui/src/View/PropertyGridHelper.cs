/*
 * Maps a property's type to the editor type and the type-converter type used for it in a property
 * grid. Each table is built on the first call of its getter and kept in a static field. A type
 * with no entry yields null.
 */
using System;
using System.Collections;

using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.TimelineEditor;

namespace WelveRel.SelraZo.Gui.View {
	public abstract class PropertyGridHelper {

		private static Hashtable _typeEditorMap		= null;
		private static Hashtable _typeConverterMap	= null;
		
		public static Type GetEditorForType(Type typeOfTheProperty) {
			
			if (_typeEditorMap == null) {
				_typeEditorMap = new Hashtable();
				// Every string property is given the multiline text editor.
				_typeEditorMap.Add(typeof(string), typeof(MultilineTextPropertyEditor));
				_typeEditorMap.Add(typeof(Position), typeof(PositionPropertyEditor));
				_typeEditorMap.Add(typeof(Translation), typeof(TranslationPropertyEditor));
				_typeEditorMap.Add(typeof(TimeSpan), typeof(TimeSpanTypeConverter));
                _typeEditorMap.Add(typeof(ExternalDeviceParameterEnumType), typeof(ExternalDeviceParameterEnumPropertyEditor));
			}
			
			// Lookup is by exact type, so a subclass of a mapped type gets null.
			return _typeEditorMap[typeOfTheProperty] as Type;
		}
		
		public static Type GetConverterForType(Type typeOfTheProperty) {
			
			if (_typeConverterMap == null) {
				_typeConverterMap = new Hashtable();
				_typeConverterMap.Add(typeof(Position), typeof(PositionTypeConverter));
				_typeConverterMap.Add(typeof(Translation), typeof(TranslationTypeConverter));
				_typeConverterMap.Add(typeof(TimeSpan), typeof(TimeSpanTypeConverter));
				_typeConverterMap.Add(typeof(ExternalDeviceParameterEnumType), typeof(ExternalDeviceParameterEnumTypeConverter));
			}
			
			return _typeConverterMap[typeOfTheProperty] as Type;
		}

	}
}
