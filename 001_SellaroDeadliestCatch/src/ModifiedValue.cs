/*
 * Holds a start value plus added values without duplicates, and reports their minimum or maximum.
 * The start value cannot be removed: Remove returns true for it without touching the list. Reset
 * drops every other value.
 */
using System.Collections.Generic;

public class ModifiedValue<T> where T : System.IComparable
{
    protected T startValue;
    protected List<T> values = new List<T>();

    public ModifiedValue(T startValue)
    {
        this.startValue = startValue;
        values.Add(startValue);
    }

    public virtual bool Add(T t)
    {
        if (values.Contains(t))
        {
            return false;
        }

        values.Add(t);
        return true;
    }

    public virtual bool Remove(T t)
    {
        if (startValue.CompareTo(t) == 0)
        {
            return true;
        }

        return values.Remove(t);
    }

    public void Reset()
    {
        values.Clear();
        values.Add(startValue);
    }

    public T GetMin()
    {
        // Because the search starts from startValue, a start of 1 with 0.5 and 2 added gives
        // GetMin 0.5 and GetMax 2.
        var result = startValue;

        foreach (T val in values)
        {
            if (val.CompareTo(result) < 0)
            {
                result = val;
            }
        }

        return result;
    }

    public T GetMax()
    {
        var result = startValue;

        foreach (T val in values)
        {
            if (val.CompareTo(result) > 0)
            {
                result = val;
            }
        }

        return result;
    }
}
