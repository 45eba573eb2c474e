using System;
using System.Collections.Generic;
using System.Linq;

namespace MilaLia.Core.Extensions.Collections
{
    public static class CollectionExtensions
    {
        public static V Try<K, V>(this IDictionary<K, V> dictionary, K key)
        {
            return dictionary.Try(key, default(V));
        }

        /// <summary>
        /// The value of the key, or the default when the key is missing.
        /// </summary>
        public static V Try<K, V>(this IDictionary<K, V> dictionary, K key, V def)
        {
            return dictionary.TryGetValue(key, out V value) ? value : def;
        }

        /// <summary>
        /// The distinct values that the selector picks, read at once.
        /// </summary>
        public static IEnumerable<TKey> Distinct<T, TKey>(this IEnumerable<T> source, Func<T, TKey> selector)
        {
            return source.Select(selector).Distinct().ToList();
        }
    }
}
