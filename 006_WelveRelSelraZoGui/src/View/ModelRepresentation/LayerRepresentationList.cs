/*
 * Keeps layer representations in an ordered list and looks them up by position, by reference or by
 * the Id of the represented layer.
 */
using System.Collections;

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	/// <summary>
	/// Manages layer representations.
	/// </summary>
	public class LayerRepresentationList
	{
		public IList LayerRepresentations {
			get { return _layers; }
			// Replaces the backing list. Every item must be a LayerRepresentation, or the casting
			// getters and the foreach loop throw InvalidCastException.
			set { _layers = value; }
		}

		public int NumLayerRepresentations() {
			return _layers.Count;
		}

		public LayerRepresentation GetLayerRepresentation(int idx) {
			return (LayerRepresentation) _layers[idx];
		}

		public LayerRepresentation GetLayerRepresentation(string id) {
			// A linear scan that returns the first layer whose Id matches, or null when none
			// matches or the list is empty.
			foreach (LayerRepresentation layer in _layers) {
				if (layer.RepresentedLayer.Id == id) {
					return layer;
				}
			}
			return null;
		}

		public void AddLayerRepresentation(LayerRepresentation layer) {
			_layers.Add(layer);
		}

		public void InsertLayerRepresentation(int index, LayerRepresentation layer) {
			_layers.Insert(index, layer);
		}

		public void SetLayerRepresentation(int idx, LayerRepresentation layer) {
			LayerRepresentation old = (LayerRepresentation) _layers[idx];
			// The slot is reassigned only when the new item does not Equal the current one.
			if (!old.Equals(layer)) {
				_layers[idx] = layer;
			}
		}

		public void RemoveLayerRepresentation(int idx) {
			_layers.RemoveAt(idx);
		}

		public void RemoveLayerRepresentation(LayerRepresentation layer) {
			// IndexOf matches by Equals, and a layer that is not in the list is ignored.
			int idx = _layers.IndexOf(layer);
			if (idx >= 0) {
				RemoveLayerRepresentation(idx);
			}
		}

		public int IndexOf(LayerRepresentation layer) {
			return _layers.IndexOf(layer);
		}

		private IList _layers = new ArrayList();
	}
}
