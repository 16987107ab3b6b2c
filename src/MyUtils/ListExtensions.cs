using System.Collections.Generic;

public static class ListExtensions
{
    /// <summary>
    /// Creates a new CastedList out of an existing List
    /// </summary>
    public static IList<TTo> CastList<TFrom, TTo>(this IList<TFrom> list)
    {
        // The type arguments swap order here, because CastedList takes TTo first.
        return new CastedList<TTo, TFrom>(list);
    }
}
