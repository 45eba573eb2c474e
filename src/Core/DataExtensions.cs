using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MilaLia.Core.Extensions.Data
{
    public static class DataExtensions
    {
        /// <summary>
        /// The value as text; "" for NULL or a missing column.
        /// </summary>
        public static string Try(this DataRow row, string column)
        {
            return row.Try(column, "");
        }

        /// <summary>
        /// The value converted to the type of the default (int from bigint, double from decimal,
        /// bool from bit...); the default for NULL, a missing column or a value that does not
        /// convert.
        /// </summary>
        public static T Try<T>(this DataRow row, string column, T def)
        {
            if (!row.Table.Columns.Contains(column))
                return def;

            return ConvertTo(row[column], def);
        }

        /// <summary>
        /// The first column of the first row; the default for no row or NULL.
        /// </summary>
        public static T FirstCell<T>(this DataTable dt, T def)
        {
            if (dt.Rows.Count == 0 || dt.Columns.Count == 0)
                return def;

            return ConvertTo(dt.Rows[0][0], def);
        }

        public static Dictionary<K, V> ToDictionary<K, V>(this DataTable dt, string key, string value)
        {
            var result = new Dictionary<K, V>();
            foreach (DataRow row in dt.Rows)
                result[row.Try(key, default(K))] = row.Try(value, default(V));

            return result;
        }

        public static IDictionary<int, string> ToDictionary(this DataTable dt, string key, string value)
        {
            return dt.ToDictionary<int, string>(key, value);
        }

        /// <summary>
        /// The distinct ints of a column, read at once.
        /// </summary>
        public static IEnumerable<int> Distinct(this DataTable dt, string column)
        {
            return dt.Rows.Cast<DataRow>().Select(r => r.Try(column, 0)).Distinct().ToList();
        }

        public static List<string> ColumnNames(this DataTable dt)
        {
            return dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
        }

        static T ConvertTo<T>(object value, T def)
        {
            if (value == null || value == DBNull.Value)
                return def;

            if (value is T same)
                return same;

            try
            {
                return (T)Convert.ChangeType(value, typeof(T));
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException)
            {
                return def;
            }
        }
    }
}
