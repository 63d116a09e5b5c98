/*
 * Moves one list element to index 0 and keeps the order of the rest, so [a, b, c] with index 2
 * becomes [c, a, b].
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public static class ListExtensions
{

    public static void MoveItemAtIndexToFront<T>(this List<T> list, int index)
    {
        // An index outside the list throws before anything is removed.
        T item = list[index];
        list.RemoveAt(index);
        list.Insert(0, item);
    }
}
