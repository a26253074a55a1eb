/*
 * Wraps one pooled item with a Used flag that only Consume sets and Release clears; the item
 * itself can be replaced freely.
 */
using UnityEngine;

public class ObjectPoolContainer<T>
{
    private T item;

    public bool Used
    {
        get;
        private set;
    }

    #region Region_Methods

    public void Consume()
    {
        Used = true;
    }

    public T Item
    {
        get
        {
            return item;
        }
        set
        {
            item = value;
        }
    }

    public void Release()
    {
        Used = false;
    }
    #endregion Region_Methods
}
