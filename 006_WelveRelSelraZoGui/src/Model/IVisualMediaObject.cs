namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// All MediaObjects that display something visual should implement this
	/// interface.
	/// </summary>
	public interface IVisualMediaObject
	{
		System.Drawing.Color Color {
			get; set;
		}

		/// <summary>
		/// Opacity and ZIndex are doubles, so ZIndex can sort between whole numbers.
		/// </summary>
		double Opacity {
			get; set;
		}

		double ZIndex
		{
			get; set;
		}
	}
}
