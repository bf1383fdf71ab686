using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.Drawing;

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	/// <summary>
	/// Animationsrepräsentation die in die ChapterRepresentation passt.
	/// </summary>
	public class AnimationRepresentation : ShowObjectBaseRepresentation, IPickable
	{
		public delegate void KeyFrameRepresentationAddedDelegate(AnimationRepresentation sender, int idx, KeyFrameRepresentation newKeyFrame);
		public event KeyFrameRepresentationAddedDelegate KeyFrameRepresentationAdded;
		
		public delegate void KeyFrameRepresentationRemovedDelegate(AnimationRepresentation sender, int originalIdx, KeyFrameRepresentation removedKeyFrame);
		public event KeyFrameRepresentationRemovedDelegate KeyFrameRepresentationRemoved;

		public delegate void KeyFrameRepresentationReplacedDelegate(AnimationRepresentation sender, int idx, KeyFrameRepresentation oldKeyFrame, KeyFrameRepresentation newKeyFrame);
		public event KeyFrameRepresentationReplacedDelegate KeyFrameRepresentationReplaced;
	
		/// <summary>Die repräsentierte Animation</summary>
		private Animation _representedAnimation;

		/// <summary>Repräsentation des animierten Medienobjektes</summary>
		private AnimatableMediaObjectRepresentation _owner;

		/// <summary>Liste der repäsentierten Keyframes.</summary>
		private IList _keyFrames = new ArrayList();

		/// <summary>Border-Rect der Animation in Pixelkoordinaten (Vaterkoordinaten).</summary>
		private Rectangle _rect;

		/// <summary>Zeitrepräsentation der Animationsstartzeit</summary>
		private AnimationStartTimeRepresentation _startTime;

		/// <summary>Zeitrepräsentation der Animationsendzeit</summary>
		private AnimationEndTimeRepresentation _endTime;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="representedAnimation">Repräsentierte Animation</param>
		/// <param name="owner">Repräsentation des Medienobjektes</param>
		public AnimationRepresentation(Animation representedAnimation, AnimatableMediaObjectRepresentation owner)
		{
			_representedAnimation = representedAnimation;
			_owner = owner;

			// Erstellen der Start- und Endlinie
			_startTime = new AnimationStartTimeRepresentation(this);
			_endTime   = new AnimationEndTimeRepresentation(this);

			// With a null animation the representation has no keyframes and subscribes to no model
			// events.
			if (_representedAnimation != null)
			{
				// Existing keyframes are added through the same handler used for live insertions,
				// so the list order matches the model indices.
				for (int idx = 0; idx < _representedAnimation.NumKeyFrames(); idx++)
					OnKeyFrameAdded(_representedAnimation, idx, _representedAnimation.GetKeyFrame(idx));

				// Beobachter für Model-Änderungen anmelden
				_representedAnimation.KeyFrameAdded += new Animation.KeyFrameAddedDelegate(this.OnKeyFrameAdded);
				// Subscriptions are made only after the initial copy, so no keyframe is added
				// twice.
				_representedAnimation.KeyFrameRemoved += new Animation.KeyFrameRemovedDelegate(this.OnKeyFrameRemoved);
				_representedAnimation.KeyFrameReplaced += new Animation.KeyFrameReplacedDelegate(this.OnKeyFrameReplaced);
			}
		}

		/// <summary>
		/// The finalizer runs only once the model no longer references this object through these
		/// handlers, so unsubscribing here cannot end the subscriptions earlier.
		/// </summary>
		~AnimationRepresentation()
		{
			// abmelden da sonst Representation trotz Loeschung auf der View erhalten bleibt.
			UnregisterEventHandlers();
		}

		/// <summary>
		/// Detaches the handlers attached to the represented model object.
		/// </summary>
		private void UnregisterEventHandlers()
		{
			if (_representedAnimation != null)
			{
				_representedAnimation.KeyFrameAdded -= new Animation.KeyFrameAddedDelegate(this.OnKeyFrameAdded);
				_representedAnimation.KeyFrameRemoved -= new Animation.KeyFrameRemovedDelegate(this.OnKeyFrameRemoved);
				_representedAnimation.KeyFrameReplaced -= new Animation.KeyFrameReplacedDelegate(this.OnKeyFrameReplaced);
			}
		}

		/// <summary>Die repräsentierte Animation</summary>
		public Animation RepresentedAnimation
		{
			get{return _representedAnimation;}
		}

		/// <summary>
		/// Zugriff auf das repräsentierte Objekt
		/// </summary>
		public override ShowObjectBase RepresentedObject
		{
			get {return _representedAnimation;}
		}

		/// <summary>
		/// Zugriff auf die Repräsentation des animierten Medienobjektes (Owner der Animation).
		/// </summary>
		public AnimatableMediaObjectRepresentation Owner
		{
			get{return _owner;}
		}

		/// <summary>
		/// Liste der owned KeyFrameRepresentation-Elemente.
		/// </summary>
		public IList KeyFrameRepresentationList
		{
			get{return _keyFrames;}
		}

		/// <summary>
		/// Border-Rect der Animation in Pixelkoordinaten (Vaterkoordinaten).
		/// </summary>
		public Rectangle Rect
		{
			get {return _rect;}
			set {_rect = value;}
		}

		/// <summary>
		/// Repräsentation der Animationsstartzeit.
		/// </summary>
		public AnimationStartTimeRepresentation StartTimeRepresentation
		{
			get{return _startTime;}
		}
		
		/// <summary>
		/// Repräsentation der Animationsendzeit.
		/// </summary>
		public AnimationEndTimeRepresentation EndTimeRepresentation
		{
			get{return _endTime;}
		}

		public override ShowObjectBaseRepresentation GetRepresentation(ShowObjectBase obj)
		{
			if (obj == _representedAnimation)
				return this;

			// A keyframe representation is searched only through its own GetRepresentation; the
			// start and end markers are not matched here.
			foreach (KeyFrameRepresentation rep in _keyFrames)
			{
				ShowObjectBaseRepresentation keyFrameRep = rep.GetRepresentation(obj);
				if (keyFrameRep != null)
					return keyFrameRep;
			}

			return null;
		}

		/// <summary>
		/// Prüft, ob der Mauscursor (angegeben als Vaterkoordinaten) einen KeyFrame innerhalb der Animation schneidet.
		/// </summary>
		/// <param name="coordinates">Pixel-Koordinaten als Vaterkoordinanten (bzg. Animationssmedienrepräsentierung)</param>
		/// <returns>Liefert die vorgefundene KeyFrameRepresentation oder null im Fehlerfall</returns>
		public KeyFrameRepresentation PickKeyFrame(Point coordinates)
		{
			// cover keyframe
			foreach (KeyFrameRepresentation rep in _keyFrames)
			{
				// The first keyframe in list order whose rectangle holds the point wins.
				if (DrawingUtils.LaysInRect(coordinates, rep.DestRect, true))
					return rep;
			}

			return null;
		}

		/// <summary>
		/// Dispose.
		/// </summary>
		public override void Dispose()
		{
			// Keyframes are disposed but stay in the list; the model handlers are detached.
			UnregisterEventHandlers();

			foreach (KeyFrameRepresentation rep in _keyFrames)
				rep.Dispose();

			if (_startTime != null)
				_startTime.Dispose();
		
			if (_endTime != null)
				_endTime.Dispose();
		}

		/// <summary>
		/// Wird aufgerufen wenn ein neues KeyFrame-Objekt in das zugrundeliegende Animations-Objekt eingefügt wird.
		/// Die Method erzeugt eine passende Repräsentation des KeyFrame-Objektes und registriert sich
		/// in der Repräsentationsliste. Die Repräsentation wird durch Aufruf von KeyFrameRepresentationAdded
		/// signalisiert.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="idx">Einfügeindex</param>
		/// <param name="newKeyFrame">KeyFrame-Objekt</param>
		private void OnKeyFrameAdded(Animation sender, int idx, KeyFrame newKeyFrame)
		{
			KeyFrameRepresentation newKeyFrameRep = new KeyFrameRepresentation(newKeyFrame, this);
			// Insert at the model index keeps _keyFrames parallel to the animation's keyframe
			// indices; an index past Count throws.
			_keyFrames.Insert(idx,newKeyFrameRep);
			
			if (this.KeyFrameRepresentationAdded != null)
				this.KeyFrameRepresentationAdded(this, idx, newKeyFrameRep);
		}

		/// <summary>
		/// Wird aufgerufen wenn ein neues KeyFrame-Objekt aus dem zugrundeliegenden Animations-Objekt entfernt wird.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="originalIdx">Idx des entfernten Objektes</param>
		/// <param name="removedKeyFrame">Entferntes KeyFrame-Objekt</param>
		private void OnKeyFrameRemoved(Animation sender, int originalIdx, KeyFrame removedKeyFrame)
		{
			// The representation is found by object rather than by originalIdx. If it is not
			// found, Remove(null) changes nothing and the event still fires with null.
			KeyFrameRepresentation removedRep = GetRepresentation(removedKeyFrame) as KeyFrameRepresentation;
			_keyFrames.Remove(removedRep);
			
			if (this.KeyFrameRepresentationRemoved != null)
				this.KeyFrameRepresentationRemoved(this, originalIdx, removedRep);
		}

		/// <summary>
		/// Wird aufgerufen wenn ein neues KeyFrame-Objekt das ein anderes zugrundeliegendes Animations-Objekt ersetzt.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="idx">Idx des Ersetzungsobjektes</param>
		/// <param name="oldKeyFrame">Ursprüngliches KeyFrame-Objekt</param>
		/// <param name="newKeyFrame">Neues KeyFrame-Objekt</param>
		private void OnKeyFrameReplaced(Animation sender, int idx, KeyFrame oldKeyFrame, KeyFrame newKeyFrame)
		{
			// This assumes _keyFrames[idx] matches the model index; a null entry or a
			// non-KeyFrameRepresentation makes kf null and the next line throws.
			var kf = _keyFrames[idx] as KeyFrameRepresentation;
      var kfr = kf.RepresentedKeyFrame;
			if (kfr.Equals(oldKeyFrame))
			{
				// If the new keyframe already has a representation at another index, it is moved
				// here rather than duplicated.
				KeyFrameRepresentation newKeyFrameRep = GetRepresentation(newKeyFrame) as KeyFrameRepresentation;
				int slot = idx;
				if (newKeyFrameRep != null)
				{
					int pos = _keyFrames.IndexOf(newKeyFrameRep);
					if (pos >= 0 && pos < idx)
						slot--;
					_keyFrames.Remove(newKeyFrameRep);
				}
				else
					newKeyFrameRep = new KeyFrameRepresentation(newKeyFrame, this);

				// Removing the existing representation above can shift entries before idx. When it
				// sat earlier in the list, the old representation moved down by one, so slot follows it.
				_keyFrames[slot] = newKeyFrameRep;
				if (this.KeyFrameRepresentationReplaced != null)
					this.KeyFrameRepresentationReplaced(this, idx, kf, newKeyFrameRep);
			}
		}

		#region IPickable Members

		/// <summary>
		/// Pickt die owned Keyframes.
		/// </summary>
		public IPickable  PickObject(Point coordinates, Type[] permittedTypes)
		{
			// Keyframes are tried first, then the start marker, then the end marker, then the
			// animation body, so the smaller markers win over the body rectangle that contains
			// them.
			IPickable picked = null;

			/* cover keyframes */
			foreach (KeyFrameRepresentation kfRep in _keyFrames)
			{
				picked = kfRep.PickObject(coordinates, permittedTypes);
				if (picked != null)
					return picked;
			}

			/* cover anionation start time */
			picked = _startTime.PickObject(coordinates, permittedTypes);
			if (picked != null)
				return picked;

			/* cover animation end time */
			picked = _endTime.PickObject(coordinates, permittedTypes);
			if (picked != null)
				return picked;

			if (Permitted(permittedTypes, GetType()) && DrawingUtils.LaysInRect(coordinates, Rect, true))
				return this;

			return null;
		}

		public GraphicsPath GetBorderPath(Pen drawingPen)
		{
			GraphicsPath path = new GraphicsPath();
			// The negative half pen width shrinks Rect, so a highlight drawn with that pen stays
			// inside Rect instead of spilling out by half its width.
			path.AddRectangle(DrawingUtils.GetExpandedRect(Rect,-DrawingUtils.HalfWidth(drawingPen)));
			return path;
		}

		#endregion
	}
}
