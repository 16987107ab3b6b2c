using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A live view over BaseList, not a copy, so writes go straight through to it. Each element is cast
/// through object when accessed, so only reference conversions, boxing and unboxing succeed. A bad
/// element throws InvalidCastException at that access, not at construction.
/// </summary>
public class CastedList<TTo, TFrom> : IList<TTo>
{
    /// <summary>
    /// Reassigning this field points the whole view, including Count, at another list.
    /// </summary>
    public IList<TFrom> BaseList;

    public CastedList(IList<TFrom> baseList)
    {
        this.BaseList = baseList;
    }

    #region IEnumerator

    IEnumerator IEnumerable.GetEnumerator()
    {
        // The non-generic path yields the base elements uncast.
        return BaseList.GetEnumerator();
    }

    public IEnumerator<TTo> GetEnumerator()
    {
        // Generic enumeration casts each element lazily, once per read of Current.
        return new CastedEnumerator<TTo, TFrom>(BaseList.GetEnumerator());
    }

    #endregion

    #region ICollection<TTo>

    /// <summary>Forwards to BaseList.Count</summary>
    public int Count { get { return this.BaseList.Count; } }
    /// <summary>Forwards to BaseList.IsReadOnly</summary>
    public bool IsReadOnly { get { return this.BaseList.IsReadOnly; } }
    /// <summary>Casts the argument <paramref name="item"/> to TFrom and forwards it to BaseList.Add</summary>
    /// <param name="item">Casted to type TFrom</param>
    public void Add(TTo item) { this.BaseList.Add((TFrom) (object) item); }
    /// <summary>Forwards to BaseList.Clear</summary>
    public void Clear() { this.BaseList.Clear(); }
    /// <summary>Casts the argument <paramref name="item"/> to TFrom and forwards it to BaseList.Contains</summary>
    /// <param name="item">Casted to type TFrom</param>
    public bool Contains(TTo item) { return this.BaseList.Contains((TFrom) (object) item); }
    /// <summary>Casts each element of BaseList to TTo and copies it into <paramref name="array"/></summary>
    /// <param name="array">Receives the elements casted to type TTo</param>
    public void CopyTo(TTo[] array, int arrayIndex) { for (int i = 0; i < this.BaseList.Count; i++) array[arrayIndex + i] = (TTo) (object) this.BaseList[i]; }
    /// <summary>Casts the argument <paramref name="item"/> to TFrom and forwards it to BaseList.Remove</summary>
    /// <param name="item">Casted to type TFrom</param>
    public bool Remove(TTo item) { return this.BaseList.Remove((TFrom) (object) item); }

    #endregion

    #region IList<TTo>

    /// <summary>Casts the argument <paramref name="value"/> to an object of type TFrom and forwards it to BaseList.this[int].set</summary>
    /// <param name="value">Casted to type TFrom</param>
    public TTo this[int index] { get { return (TTo) (Object) this.BaseList[index]; } set { this.BaseList[index] = (TFrom) (object) value; } }
    /// <summary>Casts the argument <paramref name="item"/> to TFrom and forwards it to BaseList.IndexOf</summary>
    /// <param name="item">Casted to type TFrom</param>
    public int IndexOf(TTo item) { return this.BaseList.IndexOf((TFrom) (object) item); }
    /// <summary>Casts the argument <paramref name="item"/> to TFrom and forwards it to BaseList.Insert</summary>
    /// <param name="item">Casted to type TFrom</param>
    public void Insert(int index, TTo item) { this.BaseList.Insert(index, (TFrom) (object) item); }
    /// <summary>Forwards to BaseList.RemoveAt</summary>
    public void RemoveAt(int index) { this.BaseList.RemoveAt(index); }

    #endregion
}

/// <summary>
/// Wraps the base enumerator and forwards Dispose and Reset to it.
/// </summary>
public class CastedEnumerator<TTo, TFrom> : IEnumerator<TTo>
{
    public IEnumerator<TFrom> BaseEnumerator;

    public CastedEnumerator(IEnumerator<TFrom> baseEnumerator)
    {
        this.BaseEnumerator = baseEnumerator;
    }

    /// <summary>Forwards to BaseEnumerator.Dispose</summary>
    public void Dispose() { this.BaseEnumerator.Dispose(); }

    /// <summary>
    /// Returns the element uncast, unlike the generic Current.
    /// </summary>
    Object IEnumerator.Current { get { return this.BaseEnumerator.Current; } }
    /// <summary>Forwards to BaseEnumerator.MoveNext</summary>
    public bool MoveNext() { return this.BaseEnumerator.MoveNext(); }
    /// <summary>Forwards to BaseEnumerator.Reset</summary>
    public void Reset() { this.BaseEnumerator.Reset(); }
    /// <summary>
    /// Casts the result from BaseEnumerator to TTo and returns it
    /// </summary>
    /// <value>The current.</value>
    public TTo Current { get { return (TTo) (Object) this.BaseEnumerator.Current; } }
}
