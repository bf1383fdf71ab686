/*
 * Stores property values in one Hashtable keyed by property name. The string indexer and the
 * OnGetValue/OnSetValue overrides share that table, so a value written one way is read back the
 * other. The base handlers run only after the table has been read or updated.
 */
namespace WelveRel.SelraZo.Gui
{
  using System.Collections;

  /// <summary>
  /// PropertyBag, der die Werte seiner Properties in einer Hashtable ablegt.
  /// </summary>
  public class PropertyTable : PropertyBag
  {
    #region private Sachen
    private Hashtable propValues;
    #endregion

    public PropertyTable()
      : base()
    {
      propValues = new Hashtable();
    }

    public object this[string key]
    {
      get
      {
         return propValues[key];
      }
      set
      {
         propValues[key] = value;
      }
    }

    protected override void OnGetValue(PropertySpecEventArgs e)
    {
      e.Value = propValues[e.Property.Name];
      base.OnGetValue(e);
    }

    protected override void OnSetValue(PropertySpecEventArgs e)
    {
      propValues[e.Property.Name] = e.Value;
      base.OnSetValue(e);
    }
  }
}
