/*
 * Splits a sequence lazily into groups of a given positive size, with the last group holding the
 * remainder; five items in groups of two give two pairs and one single.
 */
using System.Collections.Generic;
using System.Linq;

namespace RalmeMex.Common.LinqHelpers
{
    public static class LinqExtensions
    {
        public static IEnumerable<IEnumerable<T>> Batch<T>(this IEnumerable<T> source, int size)
        {
            T[] bucket = null;
            var count = 0;

            if (source == null)
            {
                // A null source yields one null group rather than nothing.
                yield return null;
                yield break;
            }
            foreach (var item in source)
            {
                if (bucket == null)
                    bucket = new T[size];

                bucket[count++] = item;
                if (count != size)
                    continue;

                yield return bucket.Select(x => x);
                // Dropping the reference makes the next item start a new array, so groups already
                // yielded, which still read from the old array, keep their contents.
                bucket = null;
                count = 0;
            }
            // Return the last bucket with all remaining elements
            if (bucket != null && count > 0)
                yield return bucket.Take(count);
        }
    }
}
