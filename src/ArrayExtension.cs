/*
 * Adds a Foreach extension to arrays that runs an action on each element in index order.
 */
using System;

public static class ArrayExtension
{
    public static void Foreach<T>(this T[] array, Action<T> action)
    {
        for (int i = 0; i < array.Length; i++)
            action(array[i]);
    }
}
