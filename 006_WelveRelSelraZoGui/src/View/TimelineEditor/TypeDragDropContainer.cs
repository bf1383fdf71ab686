/*
 * Holds one Type set at construction and exposes it read-only through the Type property.
 */
using System;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
    public class TypeDragDropContainer
    {
        private Type _type;

        public TypeDragDropContainer(Type type)
        {
            _type = type;
        }

        public Type Type
        {
            get { return _type; }
        }
    }
}
