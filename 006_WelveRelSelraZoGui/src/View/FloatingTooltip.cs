using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Gui.View
{
	/// <summary>
	/// Behaves as a tooltip that does not steal the focus on Windows
	/// </summary>
	public class FloatingTooltip : FloatControl
	{
		#region Private fields
		/// <summary>
		/// Brush used to draw text
		/// </summary>
		private Brush _brushText = SystemBrushes.InfoText;
		/// <summary>
		/// Padding around text
		/// </summary>
		private int _padding = 2;
		/// <summary>
		/// Maximum size of the control
		/// </summary>
		Size _maxSize = new Size(300, 30);
		/// <summary>
		/// Indicates whether to clamp to max size
		/// </summary>
		bool _clampToMaxSize = true;
		#endregion

		#region Public properties

		/// <summary>
		/// Maximum size of the tooltip
		/// </summary>
		public Size MaxSize
		{
			get
			{
				return _maxSize;
			}
			set
			{
				// Only a real change re-measures and repaints, since each measurement creates a
				// Graphics.
				if (_maxSize != value)
				{
					_maxSize = value;
					UpdateClamping();
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Indicates whether to clamp to max size
		/// </summary>
		public bool ClampToMaxSize
		{
			get
			{
				return _clampToMaxSize;
			}
			set
			{
				if (_clampToMaxSize != value)
				{
					_clampToMaxSize = value;
					UpdateClamping();
					Invalidate();
				}
			}
		}
		#endregion

		#region Protected methods
		/// <summary>
		/// Renders the tooltip
		/// Overriden
		/// </summary>
		/// <param name="e">Paint arguments</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.FillRectangle(SystemBrushes.Info, ClientRectangle);
			if (this.Text.Length > 0)
			{
				e.Graphics.DrawString(Text, Font, _brushText, new PointF(_padding, _padding));
			}
			// Width - 1 and Height - 1 because DrawRectangle draws one pixel past the right and
			// bottom edges, which would fall outside the client area.
			e.Graphics.DrawRectangle(SystemPens.InfoText, 0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
		}

		/// <summary>
		/// Reacts if the text changed
		/// Overriden
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnTextChanged(EventArgs e)
		{
			// Resizing before the base call means TextChanged handlers already see the new size.
			UpdateClamping();
			Invalidate();

			base.OnTextChanged (e);
		}

		#endregion

		#region Private methods
		/// <summary>
		/// Based on the size of the last string, resized the window
		/// </summary>
		private void UpdateClamping()
		{
			// Empty or null text keeps the previous size; the tooltip does not shrink when
			// cleared.
			if (Text == null || Text == String.Empty)
			{
				return;
			}

			try
			{
				using (Graphics g = this.CreateGraphics())
				{
					// Size in pixel of the string
					SizeF textSize = g.MeasureString(Text, Font);
					// New size of the tooltip
					int width = (int) textSize.Width + 2 * _padding;
					// The measured size is truncated, then padding is added on both sides. A 120.6
					// x 13.4 text with padding 2 gives 124 x 17.
					int height = (int) textSize.Height + 2 * _padding;
					// Handle maximum size
					if (_clampToMaxSize)
					{
						// Clamping limits the window, not the text. Longer text is cut off at the
						// edge, 300 x 30 by default.
						if (width > _maxSize.Width)
						{
							width = _maxSize.Width;
						}
						if (height > _maxSize.Height)
						{
							height = _maxSize.Height;
						}
					}

					// Update the size of the control
					this.Size = new Size(width, height);
				}
			}
			catch (System.Exception e)
			{
				log4net.LogManager.GetLogger(typeof(FloatingTooltip)).Error("Error while updating the tooltip", e);
				// The error is logged and passed on, so the Text or MaxSize setter that triggered
				// it throws.
				throw e;
			}
		}
		#endregion
	}
}
