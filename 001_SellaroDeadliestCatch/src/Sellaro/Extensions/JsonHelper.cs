/*
 * Pretty-prints a JSON string in one pass over its characters. A newline and indent follow each
 * opening bracket or comma outside quotes. A newline and reduced indent come before each closing
 * bracket, and a space follows each colon. Characters inside strings, and any whitespace already
 * present, are copied as they are. The ForEach extension below drives the repeated indent appends.
 */
using System;
using System.Linq;
using System.Text;

namespace Sellaro.Extensions
{
    public class JsonHelper
    {
        public static string FormatJson(string str, string indentString = "    ")
        {
            int indent = 0;
            bool quoted = false;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                char ch = str[i];
                switch (ch)
                {
                    case '{':
                    case '[':
                        sb.Append(ch);
                        if (!quoted)
                        {
                            sb.AppendLine();
                            // The indent depth rises before it is used, so content goes one level
                            // deeper; an empty "{}" becomes "{", a line with one indent, then "}".
                            Enumerable.Range(0, ++indent).ForEach(
                                item => sb.Append(indentString));
                        }
                        break;
                    case '}':
                    case ']':
                        if (!quoted)
                        {
                            sb.AppendLine();
                            // With more closers than openers the depth goes negative, and
                            // Enumerable.Range throws ArgumentOutOfRangeException.
                            Enumerable.Range(0, --indent).ForEach(
                                item => sb.Append(indentString));
                        }

                        sb.Append(ch);
                        break;
                    case '"':
                        sb.Append(ch);
                        bool escaped = false;
                        int index = i;
                        // Counts the backslashes right before the quote: an odd count means the
                        // quote is escaped and does not toggle the string state. For example, \"
                        // is escaped but \\" is not.
                        while (index > 0 && str[--index] == '\\')
                        {
                            escaped = !escaped;
                        }

                        if (!escaped)
                        {
                            quoted = !quoted;
                        }

                        break;
                    case ',':
                        sb.Append(ch);
                        if (!quoted)
                        {
                            sb.AppendLine();
                            Enumerable.Range(0, indent).ForEach(
                                item => sb.Append(indentString));
                        }

                        break;
                    case ':':
                        sb.Append(ch);
                        if (!quoted)
                        {
                            sb.Append(" ");
                        }

                        break;
                    default:
                        sb.Append(ch);
                        break;
                }
            }

            return sb.ToString();
        }
    }

    internal static class Extensions
    {
        public static void ForEach<T>(this System.Collections.Generic.IEnumerable<T> ie, Action<T> action)
        {
            foreach (var i in ie)
            {
                action.Invoke(i);
            }
        }
    }
}
