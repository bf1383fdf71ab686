/*
 * Wraps an ArrayList behind IList and raises an event after each change made through the indexer
 * setter, Insert, RemoveAt or Clear. Add and Remove go through Insert and RemoveAt, so they raise
 * the same events. Members that only read pass straight to the inner list. An out-of-range index
 * on a changing member is ignored, with no exception and no event.
 */
using System;
using System.Collections;

namespace WelveRel.SelraZo.Gui
{
  public class EventList : IList
  {
    #region events
    public event ItemSetEventHandler ItemSet;
    public event ItemRemovedEventHandler ItemRemoved;
    public event ItemInsertedEventHandler ItemInserted;
    public event ListClearedEventHandler ListCleared;
    #endregion events

    /// <summary>
    /// Backing store; each change is applied here before its event fires, so handlers see the list
    /// already changed.
    /// </summary>
    private IList _list;

    public EventList()
    {
      _list = new ArrayList();
    }

    public EventList(ICollection c)
    {
      _list = new ArrayList(c);
    }

    // interface IList
    public bool IsReadOnly
    {
      get { return _list.IsReadOnly; }
    }

    public object this[int index]
    {
      get
      {
        return _list[index];
      }
      set
      {
        if (CheckIndex(index))
        {
          object _oldValue = _list[index]; // get old value
          _list[index] = value; // set new value
          if (ItemSet != null) ItemSet(this, index, value, _oldValue);
        }
      }
    }

    public void RemoveAt(int index)
    {
      if (CheckIndex(index))
      {
        object _value = _list[index]; // get item
        _list.RemoveAt(index); // remove it
        if (ItemRemoved != null) ItemRemoved(this, index, _value);
      }
    }

    public void Insert(int index, object value)
    {
      if (CheckIndex(index, true))
      {
        _list.Insert(index, value);
        if (ItemInserted != null) ItemInserted(this, index, value);
      }
    }

    public void Remove(object value)
    {
      // A missing value makes IndexOf return -1, which CheckIndex rejects, so nothing is removed
      // and no event fires.
      RemoveAt(IndexOf(value));
    }

    public bool Contains(object value)
    {
      return _list.Contains(value);
    }

    public void Clear()
    {
      // The items are copied before clearing so the ListCleared handler still receives what was
      // removed.
      EventList _items = new EventList(this);
      _list.Clear();
      if (ListCleared != null) ListCleared(this, _items);
    }

    public int IndexOf(object value)
    {
      return _list.IndexOf(value);
    }

    public int Add(object value)
    {
      // Appends at the current count and returns it as the new index; with Count 3 it inserts at 3
      // and returns 3.
      int count = Count;
      Insert(count, value);
      return count;
    }

    public bool IsFixedSize
    {
      get { return _list.IsFixedSize; }
    }

    // interface ICollection
    public bool IsSynchronized
    {
      get { return _list.IsSynchronized; }
    }

    public int Count
    {
      get { return _list.Count; }
    }

    public void CopyTo(Array array, int index)
    {
      _list.CopyTo(array, index);
    }

    public object SyncRoot
    {
      get { return _list.SyncRoot; }
    }

    // interface IEnumerable
    public IEnumerator GetEnumerator()
    {
      return _list.GetEnumerator();
    }

    // private functions
    private bool CheckIndex(int index, bool listCountValid)
    {
      // listCountValid lets index equal Count so Insert can append; with Count 3, Insert accepts 0
      // to 3, while set and RemoveAt accept 0 to 2.
      if (listCountValid)
        return (index >= 0) && (index <= _list.Count);
      else
        return (index >= 0) && (index < _list.Count);
    }

    private bool CheckIndex(int index)
    {
      return CheckIndex(index, false);
    }
  }
}
