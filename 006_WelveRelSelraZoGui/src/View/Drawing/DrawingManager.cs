using System;
using System.Drawing;
using System.Collections;

namespace WelveRel.SelraZo.Gui.View.Drawing
{
	/// <summary>
	/// Manages drawing of Drawable-Items
	/// </summary>
	/// <remarks>All items are need to be registered using the <see cref="RegisterItem"/> method.
	/// This class handles the actual paint process using its <see cref="Paint"/>, <see cref="PaintAllItems"/> or <see cref="PaintItem"/>
	/// method.</remarks>
	public class DrawingManager
	{
		
		/// <summary>
		/// Holds the Representations in Hashtable
		/// key = Milieu.Layer when the representation belongs to such
		/// value =  List containing its representations
		/// </summary>
		private Hashtable _constrainObjectitemMaps = new Hashtable();

		/// <summary>
		/// Registers an item to be drawn by this manager and signs it to a DrawConstrainObject
		/// </summary>
		/// <param name="item">The IDrawable item</param>
		/// <param name="drawConstrainObject">The DrawConstrainObject. if null the manager object itself is used as key.</param>
		public void RegisterItem(IDrawable item, object drawConstrainObject) 
		{
			// A null constraint object groups the item under the manager itself, so Paint with
			// null reaches the same list.
			if(drawConstrainObject == null)  
			{
				drawConstrainObject = this;
			}

			// Each constraint object gets its own list on first use; an empty list stays in the
			// map after its items are unregistered.
			if(!_constrainObjectitemMaps.ContainsKey(drawConstrainObject))
			{
				_constrainObjectitemMaps.Add(drawConstrainObject, new ArrayList());
			}

			//insert item (sort by Z-Index)
			IList representationList =_constrainObjectitemMaps[drawConstrainObject] as IList;			
			// Registering the same item twice is ignored, so an item can never appear twice in one
			// list.
			if(!representationList.Contains(item))
			{
				// Finds the first item with a strictly greater ZIndex. Equal ZIndex values keep
				// registration order, so with existing indexes 1,2,2,3 a new 2 goes before the 3,
				// at position 3.
				int c = 0;
				for(; c<representationList.Count;c++)
				{
					if(((representationList[c] as IDrawable).ZIndex) > item.ZIndex)
					{
						break;
					}
				}
				// Lists stay sorted by ascending ZIndex, so lower items are painted first and
				// higher ones end up on top.
				representationList.Insert(c, item);
			}
		}

		/// <summary>
		/// Removes this item from the item list.
		/// </summary>
		/// <param name="item">The item to be removed</param>
		public void UnregisterItem(IDrawable item) 
		{
			// Removes the item from every list it is in, since it may have been registered under
			// several constraint objects.
			foreach(IList list in _constrainObjectitemMaps.Values)
			{
				if(list.Contains(item))
				{
					list.Remove(item);
				}
			}
		}
		/// <summary>
		/// True if the item is registered under any constraint object.
		/// </summary>
		public bool Contains(IDrawable item)
		{
			foreach(IList list in _constrainObjectitemMaps.Values)
			{
				if(list.Contains(item))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Paints all items registered with a specific drawConstrainObject
		/// </summary>
		/// <param name="g">The Graphics object the items should be drawn on.</param>
		/// <param name="drawConstrainObject">the DrawConstrainObject. If null the manager itself is used as key (e.g. PlayCursor) </param>
		public void Paint(Graphics g, object drawConstrainObject) 
		{
			if(drawConstrainObject == null) 
			{
				drawConstrainObject = this;
			}
			
			// An unknown constraint object yields null from the Hashtable, which simply paints
			// nothing.
			IList representations = 
				_constrainObjectitemMaps[drawConstrainObject] as IList;
			if(representations != null)
			{
				PaintItems(representations, g);
			}

		}

		/// <summary>
		///  Paints all items registered with this manager.
		/// </summary>
		/// <param name="g">The Graphics object the items should be drawn on.</param>
		public void PaintAllItems(Graphics g)
		{
			// Lists are painted in Hashtable order, which is undefined, so stacking holds only
			// within one list and not across constraint objects.
			foreach(IList representations in _constrainObjectitemMaps.Values)
			{
				PaintItems(representations as IList, g);
			}
		}

		/// <summary>
		/// Paints only the given item
		/// </summary>
		/// <param name="g">The Graphics object the items should be drawn on.</param>
		/// <param name="item">The item to be drawn</param>
		public void PaintItem(Graphics g, IDrawable item)
		{
			// Items that are hidden or lie entirely outside the current clip region are skipped
			// without calling Draw.
			RectangleF clipRect = g.ClipBounds;
			if(item.Visible && clipRect.IntersectsWith(item.DestRect))
			{
				item.Draw(g);
			}
			
		}

		/// <summary>
		/// Paints in list order, which is ascending ZIndex for lists filled by RegisterItem.
		/// </summary>
		private void PaintItems(IList items, Graphics g)
		{
			foreach(IDrawable item in items)
			{
				PaintItem(g, item);
			}
		}
	}
}
