/*
 * Keeps three in-memory word lists behind a lazily created singleton: ReadData fills them, Clear
 * empties them, and the check and replace methods scan one list against a text. Matching is a
 * plain ordinal, case-insensitive substring search, entry by entry, with no tokenizing. General
 * replacement and chat replacement both use the words list.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CALTAVIA
{
    /// <summary>
    /// The forbidden word lists (words, names, barrage), read from the files ConfPath names, one
    /// entry a line. Checks find an entry anywhere in the text, ignoring case; replacing masks each
    /// character of a found entry with WordforbidenSymbol.
    /// </summary>
    public class SensitiveWords
    {
        public const string InputSpecialCharacter = "`_~_!_@_#_$_%_^_&_*_(_)_+_-_=_{_}_|_[_]_\\_:_\"_;_'_<_>_?_,_._/";
        public const string WordforbidenSymbol = "*";

        private static SensitiveWords instance;
        public static SensitiveWords Instance
        {
            get { return instance ?? (instance = new SensitiveWords()); }
        }

        private readonly List<string> words = new List<string>();
        private readonly List<string> names = new List<string>();
        private readonly List<string> barrages = new List<string>();

        public static void Clear()
        {
            Instance.words.Clear();
            Instance.names.Clear();
            Instance.barrages.Clear();
        }

        /// <summary>
        /// Appends to the lists without clearing them, so calling it twice without Clear in between
        /// doubles every entry.
        /// </summary>
        public static void ReadData()
        {
            ConfPath path = ConfPath.Instance;
            Read(path.SensitiveWordsFile, Instance.words);
            Read(path.SensitiveNamesFile, Instance.names);
            Read(path.SensitiveBarragesfile, Instance.barrages);
        }

        private static void Read(string file, List<string> list)
        {
            // A missing file leaves its list unchanged and only logs a warning.
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                LogMan.Warning("SensitiveWords: no file " + file);
                return;
            }
            foreach (string line in FileUtils.ReadAllLines(file))
            {
                string word = line.Trim();
                // Blank lines are dropped because an empty entry would be found at index 0 of
                // every text.
                if (word.Length > 0) list.Add(word);
            }
        }

        public bool CheckWordsForbidden(string text)
        {
            return Contains(text, words);
        }

        public bool CheckNamesForbidden(string text)
        {
            return Contains(text, names);
        }

        public bool CheckBarrageForbidden(string text)
        {
            return Contains(text, barrages);
        }

        public string ReplaceWordsForbidden(string text)
        {
            return Replace(text, words);
        }

        public string ReplaceChatWordsForbidden(string text)
        {
            return Replace(text, words);
        }

        public EnumCharType GetCharType(char c)
        {
            // Checked in this order: ASCII digits, ASCII letters, CJK ideographs U+4E00 to U+9FA5,
            // then the Cyrillic block U+0400 to U+04FF. Anything else, including spaces and
            // punctuation, is Unknow.
            if (c >= '0' && c <= '9') return EnumCharType.Number;
            if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z')) return EnumCharType.English;
            if (c >= '\u4e00' && c <= '\u9fa5') return EnumCharType.Chinese;
            if (c >= '\u0400' && c <= '\u04ff') return EnumCharType.Russian;
            return EnumCharType.Unknow;
        }

        private static bool Contains(string text, List<string> list)
        {
            // Null or empty text is never reported as forbidden.
            if (string.IsNullOrEmpty(text)) return false;
            for (int i = 0; i < list.Count; ++i)
            {
                // Any occurrence counts, even inside a longer word: the entry "bad" is found in
                // "Badge".
                if (text.IndexOf(list[i], StringComparison.OrdinalIgnoreCase) >= 0) return true;
            }
            return false;
        }

        private static string Replace(string text, List<string> list)
        {
            if (string.IsNullOrEmpty(text)) return text;
            // Searches run on the unmodified text while masks go into a copy, so earlier masks
            // never hide later entries. An ordinal ignore-case match has the entry's length, which
            // keeps at + k in range.
            char[] chars = text.ToCharArray();
            for (int i = 0; i < list.Count; ++i)
            {
                string word = list[i];
                int at = text.IndexOf(word, StringComparison.OrdinalIgnoreCase);
                while (at >= 0)
                {
                    for (int k = 0; k < word.Length; ++k) chars[at + k] = WordforbidenSymbol[0];
                    // Searching resumes after each match, so overlapping occurrences are masked
                    // once: the entry "aa" in "aaa" matches at 0, the next search from 2 finds
                    // nothing, and the result is "**a".
                    at = text.IndexOf(word, at + word.Length, StringComparison.OrdinalIgnoreCase);
                }
            }
            return new string(chars);
        }
    }
}
