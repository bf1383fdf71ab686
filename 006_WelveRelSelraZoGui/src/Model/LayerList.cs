using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model {

	/// <summary>
	/// A list of layers
	/// </summary>
	[Serializable]
	[ClonableType]
	public class LayerList : ShowObjectWithId {

		/// <summary>
		/// Set only through SetShow.
		/// </summary>
		private Show _show;
		private IList _layers = new ArrayList();

		/// <summary>
		/// XmlSerializer fills this list directly and bypasses AddLayer, so parents and ids are
		/// only set once Initialize runs.
		/// </summary>
		[XmlElement("Layer", typeof(Layer))]
		public IList Layers {
			get { return _layers; }
		}

		[XmlIgnore]
		[Browsable(false)]
		public override Show ShowObj {
			get { return _show; }
		}

		/// <summary>
		/// Sets the reference to the show containing this list
		/// </summary>
		public void SetShow(Show show) {
			_show = show;
		}

		/// <summary>
		/// Assign new ids to layers without ids
		/// </summary>
		/// <remarks>
		/// Triggers AddLayer handlers for each new object added.
		/// </remarks>
		public override void Initialize() {
			if (this.Id == null || this.Id == String.Empty) {
				IdFactory.AssignNewId(this);
			}

			// Copies, clears and re-adds through AddLayer, so each layer gets its parent, an id
			// and a LayerAdded event at its own index. The order is kept.
			IList movedLayers = new ArrayList(_layers);
			_layers.Clear();
			foreach (Layer layer in movedLayers) {
				AddLayer(layer);
				layer.Initialize();
			}			
		}

		/// <summary>
		/// Returns number of layers contained in this list
		/// </summary>
		public int NumLayers() {
			return _layers.Count;
		}

		/// <summary>
		/// Returns a layer of this list at a given index
		/// </summary>
		/// <param name="idx">Index of layer (0 - NumLayers()-1)</param>
		/// <returns>The layer at the given index</returns>
		public Layer GetLayer(int idx) {
			// An index outside 0..NumLayers()-1 makes ArrayList throw ArgumentOutOfRangeException.
			return (Layer)_layers[idx];
		}

		/// <summary>
		/// Returns a layer with the given id
		/// </summary>
		/// <param name="id">Id of the layer to return</param>
		/// <returns>The layer or null, if no layer is assigned to this id</returns>
		public Layer GetLayer(String id) {
			// Linear search that returns the first match.
			foreach (Layer layer in _layers) {
				if (layer.Id == id) {
					return layer;
				}
			}					
			return null;			
		}

		/// <summary>
		/// Adds a layer to the end of this list
		/// </summary>
		/// <param name="layer">Layer to add</param>
		/// <remarks>Triggers the LayerAdded handler.</remarks>
		/// <seealso cref="LayerAdded"/>
		/// <seealso cref="LayerAddedDelegate" />
		public void AddLayer(Layer layer) {
			// A null layer is ignored without an event.
			if (layer == null) {
        return;
			}
			
			// set parent
			layer.LayerList = this;

			// assign id if not set yet
			if (layer.Id == null || layer.Id.Length == 0) {
				IdFactory.AssignNewId(layer);
			}
            
			// add layer
			this._layers.Add(layer);
			if (LayerAdded != null) {
				// The index reported is the new last position.
				LayerAdded(this, this._layers.Count - 1, layer);
			}
		}

		/// <summary>
		/// Inserts a layer into the list
		/// </summary>
		/// <param name="idx">Index to insert layer</param>
		/// <param name="layer">Layer to insert</param>
		/// <remarks>Triggers the LayerAdded handler.</remarks>
		/// <seealso cref="LayerAdded"/>
		/// <seealso cref="LayerAddedDelegate" />
		public void InsertLayer(int idx, Layer layer) {			
			// Unlike AddLayer, there is no null check here.
			layer.LayerList = this;

			// assign id if not set yet
			if (layer.Id == null || layer.Id.Length == 0) {
				IdFactory.AssignNewId(layer);
			}

			// add layer
			this._layers.Insert(idx, layer);

			if (LayerAdded != null) {
				LayerAdded(this, idx, layer);
			}
		}

		/// <summary>
		/// Replaces a layer in the layer list
		/// </summary>
		/// <param name="idx">Index of the layer to replace</param>
		/// <param name="layer">New layer at this position</param>
		/// <remarks>Triggers the LayerReplaced handler.</remarks>
		/// <seealso cref="LayerReplaced"/>
		/// <seealso cref="LayerReplacedDelegate" />		
		public void SetLayer(int idx, Layer layer) {
			Layer oldLayer = (Layer)_layers[idx];
			// Passing the layer already at idx changes nothing. Cleanup runs while the old layer
			// is still attached, because it reaches the show through its parent. The parent is
			// cleared only after the event, so handlers still see the old layer's list.
			if (!oldLayer.Equals(layer)) {
				oldLayer.Cleanup();
				
				layer.LayerList = this;
				_layers[idx] = layer;
				if (LayerReplaced != null) {
					LayerReplaced(this, idx, oldLayer, layer);
				}
				
				oldLayer.LayerList = null;
			}
		}

		/// <summary>
		/// Removes a layer at a given position
		/// </summary>
		/// <param name="idx">Index of layer to remove</param>
		/// <remarks>Triggers the LayerRemoved handler.</remarks>
		/// <seealso cref="LayerRemoved"/>
		/// <seealso cref="LayerRemovedDelegate" />		
		public void RemoveLayer(int idx) {
			Layer removed = (Layer)_layers[idx];
			// Cleanup must run before the parent is cleared, since it reads ShowObj through
			// LayerList.
			removed.Cleanup();

			_layers.RemoveAt(idx);
			if (LayerRemoved != null) {
				LayerRemoved(this, idx, removed);
			}
			
			removed.LayerList = null;
		}

		/// <summary>
		/// Removes a given layer
		/// </summary>
		/// <param name="layer">Layer to remove</param>
		/// <remarks>Triggers the LayerRemoved handler.</remarks>
		/// <seealso cref="LayerRemoved" />
		/// <seealso cref="LayerRemovedDelegate"/>
		public void RemoveLayer(Layer layer) {
			// A layer that is not in the list is ignored without an event.
			int idx = _layers.IndexOf(layer);
			if (idx >= 0) {
				RemoveLayer(idx);
			}
		}

		/// <summary>
		/// Handler for adding a layer
		/// </summary>
		public event LayerAddedDelegate LayerAdded;
		public event LayerReplacedDelegate LayerReplaced;
		public event LayerRemovedDelegate LayerRemoved;

		public delegate void LayerAddedDelegate(LayerList sender, int idx, Layer newLayer);
		public delegate void LayerReplacedDelegate(LayerList sender, int idx, Layer oldLayer, Layer newLayer);
		public delegate void LayerRemovedDelegate(LayerList sender, int originalIdx, Layer removedLayer);

		public const string PROPERTY_LAYERS = "Layers";
		public const string METHOD_ADD_LAYER = "AddLayer";
	}
}
