using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GeapCommon.Extensions
{
    /// <summary>
    /// A selector that may reject its source: it returns whether <paramref name="result"/> was set.
    /// </summary>
    public delegate bool SelectWhereOutSelector<in TSource, TResult>(TSource source, out TResult result);

    /// <summary>
    /// Helpers on sequences, lists and dictionaries.
    /// </summary>
    public static class Collections
    {
        /// <summary>
        /// The <paramref name="count"/> integers that start at <paramref name="start"/>.
        /// </summary>
        public static IEnumerable<int> Range(int start, int count) => Enumerable.Range(start, count);

        /// <summary>
        /// Finds the least and greatest items; false (and default values) when the sequence is empty.
        /// </summary>
        public static bool MinMax<T>(IEnumerable<T> source, out T min, out T max) where T : IComparable<T>
        {
            min = max = default;
            bool any = false;
            foreach (var item in source)
            {
                if (!any || item.CompareTo(min) < 0)
                    min = item;
                if (!any || item.CompareTo(max) > 0)
                    max = item;
                any = true;
            }

            return any;
        }

        /// <summary>Indexes of the elements in the order that sorts them (stable; ascending unless <paramref name="descending"/>).</summary>
        public static IEnumerable<int> GetOrderByIndexes<T>(this IEnumerable<T> source, bool descending = false)
        {
            var indexed = source.Select((value, index) => (value, index));
            return (descending ? indexed.OrderByDescending(p => p.value) : indexed.OrderBy(p => p.value)).Select(p => p.index);
        }

        /// <summary>
        /// Returns <paramref name="name"/> if none of <paramref name="existingNames"/> equals it (ignoring case);
        /// otherwise the name followed by "_" and the first free number from 1 ("file" → "file_1").
        /// </summary>
        public static string RenameNextIfExists(this string name, IEnumerable<string> existingNames)
            => RenameNextIfExists(name, existingNames, StringComparison.OrdinalIgnoreCase, 1, false, "_");

        /// <summary>
        /// Returns <paramref name="name"/> if none of <paramref name="existingNames"/> equals it (ignoring case);
        /// otherwise the next free name: a number that ends the name counts on with its width ("Group 01" →
        /// "Group 02"), else " " and the first free number from <paramref name="startNumber"/> is appended.
        /// </summary>
        public static string RenameNextIfExists(this string name, IEnumerable<string> existingNames, int startNumber)
            => RenameNextIfExists(name, existingNames, StringComparison.OrdinalIgnoreCase, startNumber, true, " ");

        /// <summary>
        /// Returns <paramref name="name"/> if none of <paramref name="existingNames"/> equals it; otherwise the
        /// first free name made by numbering it.
        /// </summary>
        /// <param name="name">The wanted name.</param>
        /// <param name="existingNames">The names already taken.</param>
        /// <param name="comparison">How names are compared.</param>
        /// <param name="startNumber">The first number appended to the name.</param>
        /// <param name="continueEndNumber">Whether a number that ends the name is counted on (keeping its
        /// width, "Step 09" → "Step 10") instead of appending a new number.</param>
        /// <param name="separator">The text between the name and an appended number.</param>
        public static string RenameNextIfExists(this string name, IEnumerable<string> existingNames, StringComparison comparison,
            int startNumber, bool continueEndNumber, string separator)
        {
            var taken = new HashSet<string>(existingNames, comparison.ToComparer());
            if (!taken.Contains(name))
                return name;

            string stem = name + separator;
            int number = startNumber, width = 1;
            if (continueEndNumber)
            {
                int digitsStart = name.Length;
                while (digitsStart > 0 && char.IsDigit(name[digitsStart - 1]))
                    digitsStart--;

                if (digitsStart < name.Length && int.TryParse(name.Substring(digitsStart), out int endNumber))
                {
                    stem = name.Substring(0, digitsStart);
                    width = name.Length - digitsStart;
                    number = endNumber + 1;
                }
            }

            string candidate;
            while (taken.Contains(candidate = stem + number.ToString().PadLeft(width, '0')))
                number++;

            return candidate;
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source) => source == null || !source.Any();

        public static bool HasIndex(this ICollection collection, int index) => index >= 0 && index < collection.Count;

        /// <summary>
        /// Whether the sequence has an item at the index, found by iterating it.
        /// </summary>
        public static bool HasIteratedIndex<T>(this IEnumerable<T> source, int index) => index >= 0 && source.Skip(index).Any();

        public static bool HasAtLeast<T>(this IEnumerable<T> source, int count) => source.Take(count).Count() == count;

        /// <summary>
        /// Whether the items, each counted as many times as <paramref name="countSelector"/> says, reach <paramref name="count"/>.
        /// </summary>
        public static bool HasAtLeast<T>(this IEnumerable<T> source, Func<T, int> countSelector, int count)
        {
            int total = 0;
            foreach (var item in source)
            {
                if (total >= count)
                    return true;
                total += countSelector(item);
            }

            return total >= count;
        }

        public static bool HasAtMost<T>(this IEnumerable<T> source, int count) => source.Take(count + 1).Count() <= count;

        public static bool ContainsAll<T>(this IEnumerable<T> source, params T[] items) => !items.Except(source).Any();

        /// <summary>
        /// Whether at least <paramref name="count"/> items of the sequence are in <paramref name="other"/>.
        /// </summary>
        public static bool TestIntersectCount<T>(this IEnumerable<T> source, ISet<T> other, int count)
        {
            int found = 0;
            foreach (var item in source)
            {
                if (found >= count)
                    return true;
                if (other.Contains(item))
                    found++;
            }

            return found >= count;
        }

        /// <summary>
        /// Whether the key of every item is the same.
        /// </summary>
        public static bool AllEqual<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
            => source.Select(keySelector).Distinct().Take(2).Count() <= 1;

        public static int FirstIndexOf<T>(this IEnumerable<T> source, T item)
            => source.FirstIndexOf(x => EqualityComparer<T>.Default.Equals(x, item));

        /// <summary>
        /// The index of the first item that matches, or -1.
        /// </summary>
        public static int FirstIndexOf<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            int index = 0;
            foreach (var item in source)
            {
                if (predicate(item))
                    return index;
                index++;
            }

            return -1;
        }

        public static bool TryGetIndexOf<T>(this IEnumerable<T> source, T item, out int index, IEqualityComparer<T> comparer)
        {
            index = source.FirstIndexOf(x => comparer.Equals(x, item));
            return index != -1;
        }

        public static bool TryGetFirst<T>(this IEnumerable<T> source, out T first) => source.TryGetFirst(_ => true, out first);

        public static bool TryGetFirst<T>(this IEnumerable<T> source, Func<T, bool> predicate, out T first)
        {
            foreach (var item in source)
            {
                if (predicate(item))
                {
                    first = item;
                    return true;
                }
            }

            first = default;
            return false;
        }

        public static T FirstOrDefaultValue<T>(this IEnumerable<T> source, T defaultValue) => source.FirstOrDefaultValue(_ => true, defaultValue);

        public static T FirstOrDefaultValue<T>(this IEnumerable<T> source, Func<T, bool> predicate, T defaultValue)
            => source.TryGetFirst(predicate, out var first) ? first : defaultValue;

        public static IEnumerable<T> Exclude<T>(this IEnumerable<T> source, params T[] items) => source.Where(x => !items.Contains(x));

        /// <summary>
        /// The sequence followed by the items.
        /// </summary>
        public static IEnumerable<T> Include<T>(this IEnumerable<T> source, params T[] items) => source.Concat(items);

        /// <summary>
        /// The items followed by the sequence.
        /// </summary>
        public static IEnumerable<T> IncludeBefore<T>(this IEnumerable<T> source, params T[] items) => items.Concat(source);

        public static IEnumerable<T> ExceptNull<T>(this IEnumerable<T> source) where T : class => source.Where(x => x != null);

        public static IEnumerable<string> ExceptNullOrEmpty(this IEnumerable<string> source) => source.Where(s => !string.IsNullOrEmpty(s));

        /// <summary>
        /// Splits the sequence: returns the items that are not <typeparamref name="TSub"/> and puts those that are in
        /// <paramref name="separated"/>.
        /// </summary>
        public static IEnumerable<T> SeparateSubtype<T, TSub>(this IEnumerable<T> source, out IEnumerable<TSub> separated)
        {
            var items = source.ToList();
            separated = items.OfType<TSub>().ToList();
            return items.Where(x => !(x is TSub)).ToList();
        }

        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            var seen = new HashSet<TKey>();
            foreach (var item in source)
                if (seen.Add(keySelector(item)))
                    yield return item;
        }

        /// <summary>
        /// Groups the items by a key computed from each item and its index.
        /// </summary>
        public static IEnumerable<IGrouping<TKey, T>> GroupBy<T, TKey>(this IEnumerable<T> source, Func<T, int, TKey> keySelector)
            => source.Select((x, i) => (x, i)).GroupBy(p => keySelector(p.x, p.i), p => p.x);

        /// <summary>
        /// The sequence repeated <paramref name="count"/> times, and at least once.
        /// </summary>
        public static IEnumerable<T> RepeatSequence<T>(this IEnumerable<T> source, int count)
        {
            var items = source.ToList();
            for (int r = 0; r < System.Math.Max(1, count); r++)
                foreach (var item in items)
                    yield return item;
        }

        /// <summary>
        /// Selects the results of the items the selector accepts.
        /// </summary>
        public static IEnumerable<TResult> SelectWhereOut<TSource, TResult>(this IEnumerable<TSource> source, SelectWhereOutSelector<TSource, TResult> selector)
        {
            foreach (var item in source)
                if (selector(item, out var result))
                    yield return result;
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
                action(item);
        }

        /// <summary>
        /// How many times each distinct item occurs.
        /// </summary>
        public static Dictionary<T, int> SummarizeByFrequency<T>(this IEnumerable<T> source)
        {
            var counts = new Dictionary<T, int>();
            foreach (var item in source)
                counts[item] = counts.TryGetValue(item, out int count) ? count + 1 : 1;
            return counts;
        }

        /// <summary>
        /// A dictionary from each key to the list of the items that have it, in their order.
        /// </summary>
        public static Dictionary<TKey, List<T>> ToKeyListDictionary<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector, IEqualityComparer<TKey> comparer)
        {
            var dict = new Dictionary<TKey, List<T>>(comparer);
            foreach (var item in source)
            {
                var key = keySelector(item);
                if (!dict.TryGetValue(key, out var list))
                    dict[key] = list = new List<T>();
                list.Add(item);
            }

            return dict;
        }

        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
            => dictionary.TryGetValue(key, out var value) ? value : defaultValue;

        /// <summary>
        /// Orders the items that satisfy the first predicate first, then, among equals, those that satisfy the second, and so on.
        /// </summary>
        public static IOrderedEnumerable<T> OrderByPredicates<T>(this IEnumerable<T> source, params Func<T, bool>[] predicates)
            => source.OrderBy(_ => 0).ThenByPredicates(predicates);

        public static IOrderedEnumerable<T> ThenByPredicates<T>(this IOrderedEnumerable<T> source, params Func<T, bool>[] predicates)
        {
            foreach (var predicate in predicates)
                source = source.ThenBy(x => predicate(x) ? 0 : 1);
            return source;
        }

        /// <summary>
        /// Orders the items by the position of their key among <paramref name="parameters"/>; items whose key is not
        /// there come last.
        /// </summary>
        public static IOrderedEnumerable<T> OrderByParameters<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector, params TKey[] parameters)
            => source.OrderBy(_ => 0).ThenByParameters(keySelector, parameters);

        public static IOrderedEnumerable<T> ThenByParameters<T, TKey>(this IOrderedEnumerable<T> source, Func<T, TKey> keySelector, params TKey[] parameters)
        {
            int position(T item)
            {
                int index = Array.IndexOf(parameters, keySelector(item));
                return index == -1 ? parameters.Length : index;
            }

            return source.ThenBy(position);
        }

        /// <summary>
        /// Maps each item of the collection by the first case that matches its type (see <see cref="TypeSwitch{TResult}"/>).
        /// </summary>
        public static TypeSwitch<TResult> SwitchType<TResult>(this IEnumerable source) => new TypeSwitch<TResult>(source);
    }

    /// <summary>
    /// The items of a collection mapped by the first <see cref="Case{T}"/> whose type they have; items no case
    /// matches give the default value.
    /// </summary>
    public sealed class TypeSwitch<TResult> : IEnumerable<TResult>
    {
        private readonly IEnumerable _source;
        private readonly List<Func<object, (bool Matched, TResult Result)>> _cases = new List<Func<object, (bool, TResult)>>();

        internal TypeSwitch(IEnumerable source)
        {
            _source = source;
        }

        public TypeSwitch<TResult> Case<T>(Func<T, TResult> selector)
        {
            _cases.Add(item => item is T typed ? (true, selector(typed)) : (false, default));
            return this;
        }

        public IEnumerator<TResult> GetEnumerator()
        {
            foreach (var item in _source)
                yield return _cases.Select(c => c(item)).FirstOrDefault(r => r.Matched).Result;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
