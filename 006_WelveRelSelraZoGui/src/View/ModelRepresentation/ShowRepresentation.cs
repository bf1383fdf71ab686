/*
 * Mirrors a Show model as view objects: one ChapterRepresentation per chapter and one
 * LayerRepresentation per layer. The lists are kept in step by handlers on the show's and layer
 * list's events, and each handler then raises a matching event of its own. The constructor
 * subscribes first and then fills both lists by calling the add handlers for every existing layer
 * and chapter. Lookup and picking search layers before chapters and stop at the first match.
 * StartTimeRepresentation is a narrow pickable strip that takes its position and height from its
 * owning media object view.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.Drawing;


namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	#region SHOW REPRESENTATION
	/// <summary>
	/// Summary description for ShowRepresentation.
	/// </summary>
	public class ShowRepresentation : ShowObjectBaseRepresentation
	{
        /// <summary>
        /// Each of these events is raised after the internal list has been changed, so subscribers
        /// already see the new order when the index arrives.
        /// </summary>
        public delegate void ChapterRepresentationAddedDelegate(ShowRepresentation sender, int idx, ChapterRepresentation newChapter);
		public event ChapterRepresentationAddedDelegate ChapterRepresentationAdded;

		public delegate void ChapterRepresentationReplacedDelegate(ShowRepresentation sender, int idx, ChapterRepresentation oldChapter, ChapterRepresentation newChapter);
		public event ChapterRepresentationReplacedDelegate ChapterRepresentationReplaced;

		public delegate void ChapterRepresentationSwappedDelegate(ShowRepresentation sender, ChapterRepresentation chapterRepresenation1, ChapterRepresentation chapterRepresenation2, int oldIndex1, int oldIndex2);
		public event ChapterRepresentationSwappedDelegate ChapterRepresentationSwapped;

		public delegate void ChapterRepresentationRemovedDelegate(ShowRepresentation sender, int originalIdx, ChapterRepresentation removedChapter);
		public event ChapterRepresentationRemovedDelegate ChapterRepresentationRemoved;
		
        public delegate void LayerRepresentationAddedDelegate(ShowRepresentation sender, int idx, LayerRepresentation newLayer);
        public event LayerRepresentationAddedDelegate LayerRepresentationAdded;

		public delegate void LayerRepresentationReplacedDelegate(ShowRepresentation sender, int idx, LayerRepresentation oldLayer, LayerRepresentation newLayer);
        public event LayerRepresentationReplacedDelegate LayerRepresentationReplaced;
        
		public delegate void LayerRepresentationRemovedDelegate(ShowRepresentation sender, int originalIdx, LayerRepresentation removedLayer);
		public event LayerRepresentationRemovedDelegate LayerRepresentationRemoved;
		
        /// <summary>
        /// The handlers insert, set and remove at the index the model reports, so positions in
        /// _layers and _chapters follow the model's layer list and chapter order.
        /// </summary>
        Show _representedShow = null;
        LayerRepresentationList 	_layers = new LayerRepresentationList();
		IList 						_chapters = new ArrayList();
		
		public ShowRepresentation(Show representedShow)
		{
			_representedShow = representedShow;
			
			// With a null show nothing is subscribed and both lists stay empty.
			if(_representedShow != null)
            {
				//Events of show
				_representedShow.ChapterAdded 	+= new Show.ChapterAddedDelegate(OnChapterAdded);
				_representedShow.ChapterRemoved 	+= new Show.ChapterRemovedDelegate(OnChapterRemoved);
				_representedShow.ChapterReplaced 		+= new Show.ChapterReplacedDelegate(OnChapterReplaced);
				_representedShow.ChapterSwapped 	+= new Show.ChapterSwappedDelegate(OnChapterSwapped);
                _representedShow.PropertyChanged 	+= new ShowObjectBase.PropertyChangedDelegate(OnPropertyChanged);
                
                //Events of layer list
                _representedShow.LayerList.LayerAdded 	+= new LayerList.LayerAddedDelegate(OnLayerAdded);
                _representedShow.LayerList.LayerRemoved 	+= new LayerList.LayerRemovedDelegate(OnLayerRemoved);
                _representedShow.LayerList.LayerReplaced 		+= new LayerList.LayerReplacedDelegate(OnLayerReplaced);
                _representedShow.LayerList.PropertyChanged 	+= new ShowObjectBase.PropertyChangedDelegate(OnPropertyChanged);
				
				//Fill the representattion list initially with all layers
                for(int i = 0; i < _representedShow.LayerList.NumLayers(); ++i)
                    OnLayerAdded(_representedShow.LayerList, i, _representedShow.LayerList.GetLayer(i));

				//Fill the representation list initially with all chapters
				int idx=0;
				// Indices run 0, 1, 2… over the show's chapters, so each Insert lands at the
				// current end and the order matches the show.
				foreach(Chapter c in _representedShow.Chapters)
				    OnChapterAdded(_representedShow, idx++, c);
			}
		}
		
		/// <summary>
		/// Detaches from the model when finalized; Dispose does the same explicitly.
		/// </summary>
		~ShowRepresentation()
		{
			UnregisterEventHandlers();
		}

		/// <summary>
		/// Detaches the handlers attached to the represented model object.
		/// </summary>
		private void UnregisterEventHandlers()
		{
			// Removing a newly built delegate works because delegate equality compares target and
			// method. The constructor forms and the method-group forms below both detach the
			// handlers attached in the constructor.
			if(_representedShow != null)
			{
				//Events of show
                _representedShow.ChapterAdded 	-= new Show.ChapterAddedDelegate(OnChapterAdded);
                _representedShow.ChapterRemoved 	-= new Show.ChapterRemovedDelegate(OnChapterRemoved);
                _representedShow.ChapterReplaced 		-= new Show.ChapterReplacedDelegate(OnChapterReplaced);
                _representedShow.ChapterSwapped 	-= new Show.ChapterSwappedDelegate(OnChapterSwapped);
                _representedShow.PropertyChanged 	-= OnPropertyChanged;
				
				//Events of layer list
                _representedShow.LayerList.LayerAdded 	-= OnLayerAdded;
                _representedShow.LayerList.LayerRemoved 	-= OnLayerRemoved;
                _representedShow.LayerList.LayerReplaced 		-= OnLayerReplaced;
                _representedShow.LayerList.PropertyChanged 	-= OnPropertyChanged;
			}
		}
    
		public Show RepresentedShow
		{
			get{return _representedShow;}
		}
		
		public override ShowObjectBase RepresentedObject
		{
			get{return _representedShow;}
		}
		
		public LayerRepresentationList LayerRepresentationList
		{
			get{return _layers;}
		}
		
		public IList Chapters
		{
			get{return _chapters;}
		}
		
		/// <summary>
		/// Returns the first view, at any depth, that represents obj: each layer view is asked
		/// first, then each chapter view, and null if none answers. The remove, swap and replace
		/// handlers use this to find views by model object rather than by index.
		/// </summary>
		public override ShowObjectBaseRepresentation GetRepresentation(ShowObjectBase obj)
		{
			//Search layers
            for(int i = 0; i < _layers.NumLayerRepresentations(); ++i)
            {
                ShowObjectBaseRepresentation result = _layers.GetLayerRepresentation(i).GetRepresentation(obj);
				if(result != null)
				    return result;
			}
			
			//Search chapters
			foreach(ChapterRepresentation cr in _chapters)
			{
				ShowObjectBaseRepresentation result = cr.GetRepresentation(obj);
				if(result != null)
					return result;
			}
			return null;
		}
		
		#region IPickable Members

        /// <summary>
        /// Same order as GetRepresentation, so where a layer object and a chapter object both cover
        /// the point, the layer object is returned, and a lower layer index wins over a higher one.
        /// </summary>
        public IPickable PickObject(Point coordinates, Type[] permittedTypes)
		{
			IPickable pickedObject = null;
			
			//Pick objects of layers
            for(int i = 0; i < _layers.NumLayerRepresentations(); ++i)
            {
                pickedObject = _layers.GetLayerRepresentation(i).PickObject(coordinates, permittedTypes);
				if(pickedObject != null)
					return pickedObject;
			}
			
			//Pick objects of chapters
			foreach(ChapterRepresentation cr in _chapters)
			{
				pickedObject = cr.PickObject(coordinates, permittedTypes);
				if(pickedObject != null)
					return pickedObject;
			}
			return null;		
		}

        /// <summary>
        /// Handlers are detached before the child views are disposed.
        /// </summary>
        public override void Dispose()
        {
            // The child representations are disposed and the model event handlers are detached.
            UnregisterEventHandlers();

            foreach(ChapterRepresentation chapterRepresentation in Chapters)
                chapterRepresentation.Dispose();

            foreach(LayerRepresentation layerRepresentation in _layers.LayerRepresentations)
                layerRepresentation.Dispose();
        }

		#endregion
		
		#region EVENT HANDLER (MODEL->VIEW) CHAPTERS
		/// <summary>
		/// idx must lie between 0 and the current count, since ArrayList.Insert throws
		/// ArgumentOutOfRangeException otherwise; idx equal to the count appends.
		/// </summary>
		void OnChapterAdded			(Show sender, int idx, Chapter newChapter)
		{
			ChapterRepresentation cr = new ChapterRepresentation(newChapter, this);
			_chapters.Insert(idx, cr);
			if(ChapterRepresentationAdded != null)
				ChapterRepresentationAdded(this, idx, cr);
		}

		void OnChapterRemoved		(Show sender, int originalIdx, Chapter removedChapter)
		{
			// The view is found by its model chapter, not by originalIdx. It is handed to
			// subscribers without being disposed here.
			ChapterRepresentation cr = GetRepresentation(removedChapter) as ChapterRepresentation;
			_chapters.Remove(cr);
			if(ChapterRepresentationRemoved != null)
				ChapterRepresentationRemoved(this, originalIdx, cr);
		}

        /// <summary>
        /// The two views trade places in _chapters as their chapters did in the show. Subscribers
        /// receive the old indices.
        /// </summary>
        void OnChapterSwapped(Show sender, Chapter chapter1, Chapter chapter2, int oldIndex1, int oldIndex2)
		{
			ChapterRepresentation cRepresentation1 = GetRepresentation(chapter1) as ChapterRepresentation;
			ChapterRepresentation cRepresentation2 = GetRepresentation(chapter2) as ChapterRepresentation;
			// Example: with chapter A at 1 and B at 3, oldIndex1 1 and oldIndex2 3, slot 1
			// receives B's view and slot 3 receives A's. Both views are looked up before either
			// slot is written.
			_chapters[oldIndex1] = cRepresentation2;
			_chapters[oldIndex2] = cRepresentation1;

            if (ChapterRepresentationSwapped != null)
                ChapterRepresentationSwapped(this, cRepresentation1, cRepresentation2, oldIndex1, oldIndex2);
		}

		void OnChapterReplaced	(Show sender, int idx, Chapter oldChapter, Chapter newChapter)
		{
			// The replacement happens only when the view at idx represents oldChapter; otherwise
			// the list is left alone and no event is raised.
			ChapterRepresentation cr = _chapters[idx] as ChapterRepresentation;
			if(cr.RepresentedChapter.Equals(oldChapter))
			{
				// If newChapter already has a view elsewhere in the list, that view is moved here
				// instead of creating a duplicate. Removing it first can shift the entries after
				// it, so idx is adjusted when that view sat before it.
				ChapterRepresentation newChapterRep = GetRepresentation(newChapter) as ChapterRepresentation;
				if(newChapterRep != null)
				{
					int oldPos = _chapters.IndexOf(newChapterRep);
					_chapters.Remove(newChapterRep);
					// Example: list [A, B, C], C at idx 2 replaced by B whose view sits at 1.
					// Removing it gives [A, C], idx drops to 1, and slot 1 takes B's view, giving
					// [A, B].
					if(oldPos >= 0 && oldPos < idx)
						--idx;
				}
				else
					newChapterRep = new ChapterRepresentation(newChapter, this);

				_chapters[idx] = newChapterRep;
				if(ChapterRepresentationReplaced != null)
					ChapterRepresentationReplaced(this, idx, cr, newChapterRep);
			}
		}
		#endregion

        void OnPropertyChanged(ShowObjectBase sender, PropertyDescriptor propDesc)
        {
            // The same handler is attached to the show and to its layer list, so the sender is
            // compared by reference to tell which one changed.
            if(sender == _representedShow)
            {
                // A whole-list property change rebuilds everything. Old chapter views are removed
                // and disposed with Removed events, then re-added one by one, so
                // ChapterRepresentationAdded fires for each chapter.
                if(propDesc.Name == "Chapters")
                {
                    // Counting down lets RemoveAt(i) leave the lower indices valid, so each
                    // Removed event reports the slot the view held; with three chapters the events
                    // carry 2, 1, 0.
                    for(int i = _chapters.Count - 1; i >= 0; --i)
                    {
                        ChapterRepresentation oldRep = _chapters[i] as ChapterRepresentation;
                        _chapters.RemoveAt(i);
                        if(ChapterRepresentationRemoved != null)
                            ChapterRepresentationRemoved(this, i, oldRep);
                        if(oldRep != null)
                            oldRep.Dispose();
                    }
                    int idx = 0;
                    foreach(Chapter c in _representedShow.Chapters)
                        OnChapterAdded(_representedShow, idx++, c);
                }
                else if(propDesc.Name == "LayerList")
                {
                    // Layer views are rebuilt raising LayerRepresentation events, like
                    // the chapter rebuild above.
                    while(_layers.NumLayerRepresentations() > 0)
                    {
                        // Always taking slot 0 empties the list front to back, so every Removed
                        // event reports index 0; three layers give three events, each with 0.
                        LayerRepresentation oldLayerRep = _layers.GetLayerRepresentation(0);
                        _layers.RemoveLayerRepresentation(0);
                        if(LayerRepresentationRemoved != null)
                            LayerRepresentationRemoved(this, 0, oldLayerRep);
                        oldLayerRep.Dispose();
                    }

                    // Rebuilt through OnLayerAdded in model order, so LayerRepresentationAdded
                    // fires once per layer with indices 0, 1, 2…
                    for(int i=0; i<_representedShow.LayerList.NumLayers(); ++i)
                    {
                        Layer layer = _representedShow.LayerList.GetLayer(i);
                        OnLayerAdded(_representedShow.LayerList, i, layer);
                    }
                }
            }
            else if(sender == _representedShow.LayerList)
                if(propDesc.Name == "Layers")
                {
                    // A "Layers" change on the layer list itself runs the same rebuild as a
                    // "LayerList" change on the show.
                    while(_layers.NumLayerRepresentations() > 0)
                    {
                        LayerRepresentation oldLayerRep = _layers.GetLayerRepresentation(0);
                        _layers.RemoveLayerRepresentation(0);
                        if(LayerRepresentationRemoved != null)
                            LayerRepresentationRemoved(this, 0, oldLayerRep);
                        oldLayerRep.Dispose();
                    }

                    for(int i=0; i<_representedShow.LayerList.NumLayers(); ++i)
                    {
                        Layer layer = _representedShow.LayerList.GetLayer(i);
                        OnLayerAdded(_representedShow.LayerList, i, layer);
                    }
                }
        }

        #region EVENT HANDLER (MODEL->VIEW) LAYERS
        void OnLayerAdded(LayerList sender, int idx, Layer newLayer)
        {
            // Unlike chapter views, a layer view is built from the layer alone, with no reference
            // back to this show view.
            LayerRepresentation lr = new LayerRepresentation(newLayer);
            _layers.InsertLayerRepresentation(idx, lr);
            if(LayerRepresentationAdded != null)
                LayerRepresentationAdded(this, idx, lr);
        }
        
        void OnLayerRemoved		(LayerList sender, int originalIdx, Layer removedLayer)
        {
            // Like the chapter case, the view is found through GetRepresentation and removed by
            // reference; originalIdx is only passed on to subscribers.
            LayerRepresentation lr = GetRepresentation(removedLayer) as LayerRepresentation;
            _layers.RemoveLayerRepresentation(lr);
            if(LayerRepresentationRemoved != null)
				LayerRepresentationRemoved(this, originalIdx, lr);
        }
        
        void OnLayerReplaced	(LayerList sender, int idx, Layer oldLayer, Layer newLayer)
        {
            // The old view is looked up before slot idx is overwritten, so it can still be handed
            // to subscribers. A new view is always created here, unlike chapter replacement, which
            // reuses an existing view of the new chapter.
            LayerRepresentation lr = GetRepresentation(oldLayer) as LayerRepresentation;
            LayerRepresentation newLayerRep= new LayerRepresentation(newLayer);
			
			_layers.SetLayerRepresentation(idx, newLayerRep);
			if(LayerRepresentationReplaced != null)
				LayerRepresentationReplaced(this, idx, lr, newLayerRep);
        }
        #endregion
    }
	#endregion

	/// <summary>
	/// Represents no model object of its own: RepresentedObject and GetRepresentation both return
	/// null, so it is reached only through picking.
	/// </summary>
	public class StartTimeRepresentation : ShowObjectBaseRepresentation, IPickable, IOwnedByMediaObjectRepresentation
	{
		public const int WIDTH = 2;
		MediaObjectRepresentation _owner;

		int _width = WIDTH;
		
		public StartTimeRepresentation(MediaObjectRepresentation owner)
		{
			this._owner = owner;
		}

		public MediaObjectRepresentation Owner
		{
			get{return _owner;}
		}

		public override ShowObjectBase RepresentedObject
		{
			get{return null;}
		}
		
		public int Width
		{
			get{return _width;}
			// Caps the width at WIDTH: 5 becomes 2, while 1 stays 1; smaller values, including
			// negative ones, pass through unchanged.
			set{_width = (value < WIDTH) ? value : WIDTH;}
		}
		
		public int Height
		{
			get{return _owner.Height;}
		}
		
		public Point Position
		{
			get{return _owner.Position;}
		}
		
		public Rectangle Rect
		{
			// Built from the owner on every call, so the strip follows the owner's current
			// position and height at its left edge.
			get{return new Rectangle(Position, new Size(Width, Height));}
		}
		
		public override ShowObjectBaseRepresentation GetRepresentation(ShowObjectBase obj)
		{
			return null;
		}

		public override void Dispose()
		{
		}

		#region IPickable Members

		public IPickable PickObject(Point coordinates, Type[] permittedTypes)
		{
			// Returns itself only when its own type is among the permitted types and the point
			// lies in Rect; otherwise null.
			if(Permitted(permittedTypes, this.GetType()) && DrawingUtils.LaysInRect(coordinates, Rect, true))
				return this;
			return null;
		}
	
		public System.Drawing.Drawing2D.GraphicsPath GetBorderPath(Pen drawingPen)
		{
			// No border path is supplied, so callers get null for this strip.
			return null;
		}

		#endregion
	}
}
