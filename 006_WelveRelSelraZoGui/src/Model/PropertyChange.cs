/*
 * Records one property edit so it can be undone: Undo writes the saved old value back through the
 * property descriptor and returns a new change holding the value it replaced, so that change acts
 * as redo.
 */
using System.ComponentModel;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.Control;

namespace WelveRel.SelraZo.Gui.Model
{
	public class PropertyChange : UndoableChange
	{
		public PropertyChange(ShowObjectBase obj, PropertyDescriptor propDesc, object oldValue)
		{
			_obj = obj;
			_propDesc = propDesc;
			_oldValue = oldValue;
		}
		
		public override UndoableChange Undo()
		{
			// store current value
			PropertyChange op = new PropertyChange(_obj, _propDesc, _propDesc.GetValue(_obj));
			
			// and set old value
			_propDesc.SetValue(_obj, _oldValue);
			
			return op;
		}
			
		private ShowObjectBase _obj;
		private PropertyDescriptor _propDesc;
		private object _oldValue;
	}
}
