using System.Linq;

namespace System
{
    public static class StringExtensions
    {
        /// <summary>
        /// 不区分大小写比较
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static bool EqualsIgnoreCase(this string source, string target) => string.Equals(source, target, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// 是否在集合中
        /// </summary>
        /// <param name="source"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"><paramref name="source"/> 或 <paramref name="list"/> 为 null.</exception>
        public static bool IsIn(this string source, params string[] list)
        {
            if (source is null)
                throw new ArgumentNullException(nameof(source));

            if (list is null)
                throw new ArgumentNullException(nameof(list));

            // Ordinal case-sensitive. Elements must not be null, because Equals is called on each
            // element.
            return list.Any(x => x.Equals(source));

        }


        /// <summary>
        /// 忽略大小写是否在集合中
        /// </summary>
        /// <param name="source"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"><paramref name="source"/> 或 <paramref name="list"/> 为 null.</exception>
        public static bool IsInIgnoreCase(this string source, params string[] list)
        {
            // Unlike IsIn, null elements in list return false instead of throwing.
            if (source is null)
                throw new ArgumentNullException(nameof(source));

            if (list is null)
                throw new ArgumentNullException(nameof(list));

            // An empty list always returns false.
            return list.Any(x => x.EqualsIgnoreCase(source));
        }

    }

}
