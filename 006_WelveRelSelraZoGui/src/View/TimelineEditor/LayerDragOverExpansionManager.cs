/*
 * Expands a collapsed layer, or gives an empty layer a new track, when a drag hovers over it on
 * the chapter panel for a set time. One timer at a time is kept, paired with the hovered layer.
 * Drag-over starts it, and moving to another layer or off all layers, dropping, or leaving the
 * panel stops it. The tick handler acts only if the tick comes from the current timer.
 */
using System;
using System.Windows.Forms;

using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	public class LayerDragOverExpansionManager
	{	
		#region lokale Klasse TimerLayerMap

		/// <summary>
		/// Pairs the running hover timer with the layer it was started for.
		/// </summary>
		private class TimerLayerMap
		{	
			#region Membervariablen	
		
			private Timer _timer;
			private LayerRepresentation _layer;		

			#endregion
			#region interface	
		
			public Timer Timer
			{
				get{return _timer;}
				set{_timer=value;}
			}

			public LayerRepresentation Layer
			{
				get{return _layer;}
				set{_layer=value;}
			}

		#endregion
	}


		#endregion

		#region Membervariablen
		
		private EditableChapterPanel _parentPanel;
		/// <summary>
		/// Null while no hover timer runs; at most one exists at a time.
		/// </summary>
		private TimerLayerMap _timerLayerExpansionMap=null;

		#endregion
		#region Konstruktoren

		public LayerDragOverExpansionManager(EditableChapterPanel parentPanel)
		{
			this._parentPanel=parentPanel;
			_parentPanel.DragOver+=new DragEventHandler(OnDragOver);
			_parentPanel.DragDrop+=new DragEventHandler(OnDragDrop);
			_parentPanel.DragLeave+=new EventHandler(OnDragLeave);
		}

		#endregion
		#region EventHandler	

		protected void OnDragOver(object sender, DragEventArgs drgevent)
		{		
			// Drag coordinates arrive in screen space and must be converted to client space before
			// picking.
			System.Drawing.Point p=_parentPanel.PointToClient(new System.Drawing.Point(drgevent.X,drgevent.Y));
			IPickable hit=_parentPanel.ShowRepresentation.PickObject(p,EditableChapterPanel.PERMITTED_PICKING_TYPES_DRAG_DROP);
			if(hit is LayerRepresentation)
			{
				LayerRepresentation hitLayer=(LayerRepresentation)hit;
				// Collapsed or empty layers start a timer; hovering an expanded, non-empty layer
				// leaves any running timer as it is.
				if(!hitLayer.Expanded||_parentPanel.IsLayerEmpty(hitLayer))
				{
					// Moving onto a different layer discards the old timer, so the delay restarts
					// and the full timeout must pass over one layer.
					if(_timerLayerExpansionMap!=null&&_timerLayerExpansionMap.Layer!=hitLayer)
					{
						_timerLayerExpansionMap.Timer.Stop();
						_timerLayerExpansionMap.Timer.Dispose();
						_timerLayerExpansionMap=null;
					}
					// Repeated drag-over events on the same layer keep the existing timer rather
					// than restarting it.
					if(_timerLayerExpansionMap==null)
					{
						_timerLayerExpansionMap=new TimerLayerMap();						
						Timer timer=new Timer();
						timer.Interval=EditableChapterPanel.LAYER_EXPANSION_TIMEOUT_DRAG_DROP_HOVER;
						timer.Tick+=new EventHandler(OnTimeoutLayerExpansionDragDrop);
						_timerLayerExpansionMap.Timer=timer;
						_timerLayerExpansionMap.Layer=hitLayer;
						timer.Start();
					}
				}
			}
			else
			{
				if(_timerLayerExpansionMap!=null)
				{
					_timerLayerExpansionMap.Timer.Stop();
					_timerLayerExpansionMap.Timer.Dispose();
					_timerLayerExpansionMap=null;
				}
			}
		}


		private void OnDragDrop(object sender, DragEventArgs drgevent)
		{
			if(_timerLayerExpansionMap!=null)
			{
				_timerLayerExpansionMap.Timer.Stop();
				_timerLayerExpansionMap=null;
			}
		}

		private void OnDragLeave(object sender, EventArgs e)
		{
			if(_timerLayerExpansionMap!=null)
			{
				_timerLayerExpansionMap.Timer.Stop();
				_timerLayerExpansionMap=null;
			}
		}

		#endregion
		#region Hilfsmethoden

		private void OnTimeoutLayerExpansionDragDrop(object sender, EventArgs e)
		{
			Timer timer=sender as Timer;			
			// Ignores ticks from a timer that is no longer current; stopping it first makes the
			// action run once.
			if(_timerLayerExpansionMap!=null&&timer==_timerLayerExpansionMap.Timer)
			{
				timer.Stop();
				timer.Dispose();
				// An empty layer gets a new track in the represented chapter instead of being
				// expanded.
				if(_parentPanel.IsLayerEmpty(_timerLayerExpansionMap.Layer))
				{
					Track track = new Track();
					track.Layer = _timerLayerExpansionMap.Layer.RepresentedLayer;
						_parentPanel.ChapterRepresentation.RepresentedChapter.AddTrack(track);
				}
				else
				{
					_timerLayerExpansionMap.Layer.Expanded=true;
				}
				// Cleared so a later hover can start a new timer.
				_timerLayerExpansionMap=null;				
			}	
		}	

		#endregion
	}
}
