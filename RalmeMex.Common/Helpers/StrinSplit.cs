/*
 * Cuts a string into pieces of n characters. Null, empty or an n below 1 throws, and a string
 * shorter than n comes back whole. Otherwise only full pieces are returned, so "abcde" with 2
 * gives "ab" and "cd".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RalmeMex.Common.Helpers
{
    public static class StrinSplit
    {
        public static IEnumerable<string> SplitStringData(string str, int n)
        {
            if (String.IsNullOrEmpty(str) || n < 1)
            {
                throw new ArgumentException();
            }
            if (str.Length < n)
            {
                return new List<string> { str };
            }
            return Enumerable.Range(0, str.Length / n).Select<int, string>(i => str.Substring(i * n, n));
        }
    }
}
