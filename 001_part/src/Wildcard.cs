using System;
using System.Linq;
using System.Web;
using System.Text.RegularExpressions;

    /// <summary>
    /// Wildcard provides a regular expression built from a
    /// wildcard expression.
    /// </summary>
    public class Wildcard : Regex
    {
        /// <summary>
        /// Construct a Wildcard.  Use * to match multiple characters with the expression
        /// provided in the constructor.  Use ? to match a single character.
        /// Additional Regex options may also be specified.
        /// </summary>
        public Wildcard(string pattern)
            :base(WildcardToRegex(pattern))
        {
        }

        /// <summary>
        /// Same as the single-argument constructor, with the given options passed to Regex.
        /// </summary>
        public Wildcard(string pattern, RegexOptions options)
            :base(WildcardToRegex(pattern), options)
        {
        }
        /// <summary>
        /// Escapes the pattern, then turns the escaped "*" and "?" back into ".*" and ".". The
        /// result is anchored with ^ and $, so the whole input must match. For example, "a*.t?t"
        /// becomes "^a.*\.t.t$".
        /// </summary>
        public static String WildcardToRegex(String pattern)
        {
                String result = "^" + Regex.Escape(pattern).
                    Replace("\\*", ".*").
                    Replace("\\?", ".") + "$";

                return result;
        }
    }
