/*
 * String helpers: a formatter that fills "{name}" placeholders from lambda parameter names, and a
 * helper that replaces only the last occurrence of a substring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace CheckDrive.Helpers
{
    public static class StringExtensions
    {
        public static string Format(this string template, params Expression<Func<string, object>>[] args)
        {
            // Each lambda's parameter name is both the key and its input, so count => 3 replaces
            // "{count}" with "3". Two lambdas with the same parameter name make ToDictionary
            // throw.
            var map = args.ToDictionary(e => "{" + e.Parameters[0].Name + "}",
                                        e => e.Compile().Invoke(e.Parameters[0].Name));

            var builder = new StringBuilder(template);

            foreach (var pair in map)
            {
                builder.Replace(pair.Key, pair.Value != null ? pair.Value.ToString() : string.Empty);
            }

            return builder.ToString();
        }

        public static string ReplaceLast(this string input, string search, string replacement, StringComparison comparison = StringComparison.Ordinal)
        {
            var position = input.LastIndexOf(search, comparison);
            if (position < 0)
            {
                return input;
            }

            // Example: "a.b.c".ReplaceLast(".", "-") gives "a.b-c".
            return input.Remove(position, search.Length).Insert(position, replacement);
        }
    }
}
