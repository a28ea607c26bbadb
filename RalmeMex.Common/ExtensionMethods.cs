using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RalmeMex
{
    /// <summary>
    /// Helpers used across the app: list emptiness checks, number parsing, nullable date checks,
    /// ForEach over any sequence, dictionary reads with a default and time zone names.
    /// </summary>
    public static class ExtensionMethods
    {
        public static bool IsNotNullAndCountNotZero<T>(this IEnumerable<T> items)
        {
            return items != null && items.Any();
        }

        public static bool IsNullOrCountZero<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }

        /// <summary>
        /// Reads the text as a number in the current culture; text that is no number gives 0.
        /// </summary>
        public static decimal ToDecimal(this string value)
        {
            return decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal result) ? result : 0m;
        }

        /// <summary>
        /// An int, or text of one; anything else gives defaultValue.
        /// </summary>
        public static int ToInt(this object value, int defaultValue = 0)
        {
            if (value is int number)
                return number;
            return value != null && int.TryParse(value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int result) ? result : defaultValue;
        }

        public static bool IsNullOrDefault(this DateTime? value)
        {
            return !value.HasValue || value.Value == default(DateTime);
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
            {
                action(item);
            }
        }

        /// <summary>
        /// The value under key, or defaultValue when the key is missing.
        /// </summary>
        public static TValue GetValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
        {
            return dictionary.TryGetValue(key, out TValue value) ? value : defaultValue;
        }

        /// <summary>
        /// The zone's standard offset and id, for example "(UTC-05:00) America/New_York".
        /// </summary>
        public static string UtcName(this TimeZoneInfo zone)
        {
            TimeSpan offset = zone.BaseUtcOffset;
            return $"(UTC{(offset < TimeSpan.Zero ? "-" : "+")}{offset:hh\\:mm}) {zone.Id}";
        }
    }
}
