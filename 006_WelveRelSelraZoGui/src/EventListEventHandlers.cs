namespace WelveRel.SelraZo.Gui
{
  /// <summary>
  /// Describes one event clearing an <code>EventList</code>.
  /// </summary>
  public delegate void ListClearedEventHandler(EventList sender, EventList originalContent);

  /// <summary>
  /// Describes one event inserting new item to an <code>EventList</code>.
  /// </summary>
  public delegate void ItemInsertedEventHandler(EventList sender, int index, object item);

  /// <summary>
  /// Describes one event removing one item from an <code>EventList</code>.
  /// </summary>
  public delegate void ItemRemovedEventHandler(EventList sender, int index, object removedItem);

  /// <summary>
  /// Describes one event replacin an item of an <code>EventList</code>.
  /// </summary>
  public delegate void ItemSetEventHandler(EventList sender, int index, object item, object oldItem);

}
