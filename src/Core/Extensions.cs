using System;
using System.Collections.Generic;
using System.Text.Json;

namespace MilaLia.Core.Extensions
{
    public static class StringExtensions
    {
        // Fixed arities, as string.Format has: they bind before a params FormatWith that another
        // imported namespace may hold.
        public static string FormatWith(this string format, object arg0)
        {
            return string.Format(format, arg0);
        }

        public static string FormatWith(this string format, object arg0, object arg1)
        {
            return string.Format(format, arg0, arg1);
        }

        public static string FormatWith(this string format, object arg0, object arg1, object arg2)
        {
            return string.Format(format, arg0, arg1, arg2);
        }

        public static string FormatWith(this string format, object arg0, object arg1, object arg2, object arg3)
        {
            return string.Format(format, arg0, arg1, arg2, arg3);
        }

        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// Doubles single quotes so the text can sit inside a SQL literal.
        /// </summary>
        public static string EscapeToSql(this string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Cuts the text to at most length characters.
        /// </summary>
        public static string TrimEnd(this string value, int length)
        {
            if (value == null || value.Length <= length)
                return value;

            return value.Substring(0, length);
        }

        /// <summary>
        /// A date and time that SQL Server reads the same under every language setting.
        /// </summary>
        public static string ToSqlDate(this DateTime value)
        {
            return value.ToString("yyyy-MM-ddTHH:mm:ss");
        }

        public static string Serialize(this object value)
        {
            return JsonSerializer.Serialize(value);
        }

        /// <summary>
        /// Empty or unreadable text gives null.
        /// </summary>
        public static T Deserialize<T>(this string json) where T : class
        {
            if (string.IsNullOrWhiteSpace(json))
                return null;

            try
            {
                return JsonSerializer.Deserialize<T>(json);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }

    public static class ValueExtensions
    {
        public static bool IsIn<T>(this T value, params T[] values)
        {
            return Array.IndexOf(values, value) >= 0;
        }

        /// <summary>
        /// Inclusive at both ends.
        /// </summary>
        public static bool Between(this int value, int min, int max)
        {
            return value >= min && value <= max;
        }

        /// <summary>
        /// Disposes each item, going on past any that fails.
        /// </summary>
        public static void TryDispose(this IEnumerable<IDisposable> items)
        {
            foreach (var item in items)
            {
                try { item?.Dispose(); } catch { }
            }
        }
    }
}
