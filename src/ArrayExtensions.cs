/*
 * Extension forms of Array.IndexOf and Array.ConvertAll; Contains uses the element type's default
 * equality.
 */
using System;

public static class ArrayExtensions
{
    public static bool Contains<T>(this T[] array, T item)
    {
        return Array.IndexOf(array, item) >= 0;
    }

    public static TOutput[] ConvertAll<TInput, TOutput>(this TInput[] array, Converter<TInput, TOutput> converter)
    {
        return Array.ConvertAll(array, converter);
    }
}
