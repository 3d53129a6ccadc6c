// Host-facing language source for the I2 Localization stand-in: terms read from a CSV file shipped as game data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Stubs.Localization
{
    /// <summary>
    /// CSV with a header row "Key,&lt;Language&gt;[,&lt;Language&gt;…]" (optional "Type"/"Desc" columns are skipped). A
    /// language column is "English" (code looked up from the culture list) or "English [en]" (code given).
    /// Default file: 001_SellaroDeadliestCatch/data/Localization.csv, found by walking up from the program folder
    /// (then from Application.dataPath).
    /// </summary>
    public static class LanguageSource
    {
        private const string _GameFolder = "001_SellaroDeadliestCatch";
        private const string _RelativePath = "data/Localization.csv";

        private static string _Path;
        private static bool _Loaded;
        private static readonly List<string> _Languages = new List<string>();
        private static readonly List<string> _Codes = new List<string>();
        private static readonly Dictionary<string, string[]> _Terms = new Dictionary<string, string[]>(StringComparer.Ordinal);

        /// <summary>
        /// Setting the path drops the loaded terms; they are read again on next use.
        /// </summary>
        public static string Path
        {
            get => _Path ?? FindDefaultPath();
            set
            {
                _Path = value;
                _Loaded = false;
            }
        }

        public static void Reload()
        {
            _Loaded = false;
            EnsureLoaded();
        }

        internal static IReadOnlyList<string> Languages
        {
            get
            {
                EnsureLoaded();
                return _Languages;
            }
        }

        internal static IReadOnlyList<string> Codes
        {
            get
            {
                EnsureLoaded();
                return _Codes;
            }
        }

        internal static IEnumerable<string> Terms
        {
            get
            {
                EnsureLoaded();
                return _Terms.Keys;
            }
        }

        internal static bool HasTerm(string term)
        {
            EnsureLoaded();
            return term != null && _Terms.ContainsKey(term);
        }

        /// <summary>
        /// Null when the term is unknown; an empty cell falls back to the first language that has text.
        /// </summary>
        internal static string Lookup(string term, int languageIndex)
        {
            EnsureLoaded();
            if (term == null || !_Terms.TryGetValue(term, out var values))
                return null;
            if (languageIndex >= 0 && languageIndex < values.Length && !string.IsNullOrEmpty(values[languageIndex]))
                return values[languageIndex];
            foreach (var value in values)
            {
                if (!string.IsNullOrEmpty(value))
                    return value;
            }

            return null;
        }

        /// <summary>
        /// Terms come from a CSV file on disk, read at first use. I2 instead keeps them in a
        /// language source asset built into the game, the I2Languages resource.
        /// </summary>
        private static void EnsureLoaded()
        {
            if (_Loaded)
                return;
            _Loaded = true;
            _Languages.Clear();
            _Codes.Clear();
            _Terms.Clear();

            string path = Path;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                UnityEngine.Debug.LogWarning($"[I2] Language source not found: {path}");
                return;
            }

            var rows = ParseCsv(File.ReadAllText(path, Encoding.UTF8));
            if (rows.Count == 0)
                return;

            var header = rows[0];
            int keyColumn = -1;
            var languageColumns = new List<int>();
            for (int i = 0; i < header.Count; i++)
            {
                string name = header[i].Trim();
                if (string.Equals(name, "Key", StringComparison.OrdinalIgnoreCase))
                    keyColumn = i;
                else if (!string.Equals(name, "Type", StringComparison.OrdinalIgnoreCase)
                         && !string.Equals(name, "Desc", StringComparison.OrdinalIgnoreCase)
                         && !string.Equals(name, "Description", StringComparison.OrdinalIgnoreCase) && name.Length > 0)
                {
                    languageColumns.Add(i);
                    SplitLanguage(name, out string language, out string code);
                    _Languages.Add(language);
                    _Codes.Add(code);
                }
            }

            if (keyColumn < 0)
                return;

            for (int r = 1; r < rows.Count; r++)
            {
                var row = rows[r];
                if (row.Count <= keyColumn || string.IsNullOrEmpty(row[keyColumn]))
                    continue;
                var values = new string[languageColumns.Count];
                for (int l = 0; l < languageColumns.Count; l++)
                    values[l] = languageColumns[l] < row.Count ? row[languageColumns[l]] : null;
                _Terms[row[keyColumn]] = values;
            }
        }

        private static void SplitLanguage(string header, out string language, out string code)
        {
            int open = header.LastIndexOf('[');
            int close = header.LastIndexOf(']');
            if (open >= 0 && close > open)
            {
                language = header.Substring(0, open).Trim();
                code = header.Substring(open + 1, close - open - 1).Trim();
                return;
            }

            language = header;
            code = string.Empty;
            foreach (var culture in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
            {
                if (string.Equals(culture.EnglishName, header, StringComparison.OrdinalIgnoreCase) && culture.Name.Length > 0)
                {
                    code = culture.Name;
                    break;
                }
            }
        }

        private static List<List<string>> ParseCsv(string text)
        {
            var rows = new List<List<string>>();
            var row = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else if (c == '"')
                        quoted = false;
                    else
                        field.Append(c);
                }
                else if (c == '"')
                    quoted = true;
                else if (c == ',')
                {
                    row.Add(field.ToString());
                    field.Clear();
                }
                else if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                        i++;
                    row.Add(field.ToString());
                    field.Clear();
                    if (row.Count > 1 || row[0].Length > 0)
                        rows.Add(row);
                    row = new List<string>();
                }
                else
                    field.Append(c);
            }

            if (field.Length > 0 || row.Count > 0)
            {
                row.Add(field.ToString());
                rows.Add(row);
            }

            return rows;
        }

        private static string FindDefaultPath()
        {
            string found = FindUpwards(AppContext.BaseDirectory);
            if (found != null)
                return found;
            try
            {
                found = FindUpwards(UnityEngine.Application.dataPath);
            }
            catch (Exception)
            {
                found = null;
            }

            return found;
        }

        private static string FindUpwards(string start)
        {
            if (string.IsNullOrEmpty(start))
                return null;
            for (var directory = new DirectoryInfo(start); directory != null; directory = directory.Parent)
            {
                string candidate = System.IO.Path.Combine(directory.FullName, _GameFolder, _RelativePath);
                if (File.Exists(candidate))
                    return candidate;
            }

            return null;
        }
    }
}
