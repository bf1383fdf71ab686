/*
 * Represents reversible edits to a show. Each Undo applies the inverse of its change and returns a
 * new change that reverses that undo. Undo and redo can therefore alternate by calling Undo on
 * whatever the previous call returned. The child changes reach the parent's collection by invoking
 * MethodInfo objects through reflection: an inserter taking an index and a child, a remover taking
 * an index, and, for replacement, a getter and a setter on an index.
 */
using System.Reflection;

using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.Control
{
    public abstract class UndoableChange
    {
        public abstract UndoableChange Undo();
    }

    public class ChapterSwapChange : UndoableChange
    {
        private Show _show;
        private int _oldIndex1;
        private int _oldIndex2;

        public ChapterSwapChange(Show show, int oldIndex1, int oldIndex2)
        {
            _show = show;
            _oldIndex1 = oldIndex1;
            _oldIndex2 = oldIndex2;
        }

        public override UndoableChange Undo()
        {
            // Swapping the same two indices again restores the order, so the returned change is
            // built from identical indices.
            ChapterSwapChange result = new ChapterSwapChange(_show, _oldIndex1, _oldIndex2);
            _show.SwapChapters(_oldIndex1, _oldIndex2);
            return result;
        }
    }

    public class ChildAddedChange : UndoableChange
    {
        private ShowObjectBase _parent;
        private MethodInfo _inserter;
        private MethodInfo _remover;
        private int _idx;
        private ShowObjectBase _child;

        public ChildAddedChange(ShowObjectBase parent, MethodInfo inserter, 
            MethodInfo remover, int idx, ShowObjectBase child)
        {
            _parent = parent;
            _inserter = inserter;
            _remover = remover;
            _idx = idx;
            _child = child;
        }

        public override UndoableChange Undo()
        {
            // Removes at the stored index, which must still hold the added child; the returned
            // change reinserts that child at the same index.
            _remover.Invoke(_parent, new object[] {_idx} );
            return new ChildRemovedChange(_parent, _inserter, _remover, _idx, _child);
        }
    }

    public class ChildRemovedChange : UndoableChange
    {
        private ShowObjectBase _parent;
        private MethodInfo _inserter;
        private MethodInfo _remover;
        private int _idx;
        private ShowObjectBase _child;

        public ChildRemovedChange(ShowObjectBase parent, MethodInfo inserter, 
            MethodInfo remover, int idx, ShowObjectBase child)
        {
            _parent = parent;
            _inserter = inserter;
            _remover = remover;
            _idx = idx;
            _child = child;
        }

        public override UndoableChange Undo()
        {
            // Reinserts the stored child at its old index; the returned change removes it from
            // there again.
            _inserter.Invoke(_parent, new object[] {_idx, _child} );
            return new ChildAddedChange(_parent, _inserter, _remover, _idx, _child);
        }
    }

    public class ChildSetChange : UndoableChange
    {
        private ShowObjectBase _parent;
        private MethodInfo _getter;
        private MethodInfo _setter;
        private int _idx;
        private ShowObjectBase _oldChild;

        public ChildSetChange(ShowObjectBase parent, MethodInfo getter, MethodInfo setter,
            int idx, ShowObjectBase oldChild)
        {
            _parent = parent;
            _getter = getter;
            _setter = setter;
            _idx = idx;
            _oldChild = oldChild;
        }

        public override UndoableChange Undo()
        {
            // The current child at the index is read before the setter restores the old one.
            // Reversing these steps would capture the restored child and make the returned change
            // a no-op.
            ShowObjectBase oldChild = _getter.
                Invoke(_parent, new object[] {_idx}) as ShowObjectBase;

            ChildSetChange result = new ChildSetChange(_parent, _getter, _setter, _idx, oldChild);

            _setter.Invoke(_parent, new object[] {_idx, _oldChild} );

            return result;
        }
    }

}
