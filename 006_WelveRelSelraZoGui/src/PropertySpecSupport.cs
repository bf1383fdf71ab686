namespace WelveRel.SelraZo.Gui
{
  using System.ComponentModel.Design;
  using System.Drawing.Design;

	/// <summary>
  /// Erweiterung fuer die Property Grid Funktionalität
	/// </summary>
  public delegate void PropertySpecEventHandler(object sender, PropertySpecEventArgs e);
}
