/*
 * Validates names in two ways. NameValidationTools rejects a name that holds any listed control or
 * punctuation character, or any character outside the locale's configured code-point ranges. It
 * then weighs each character as 1 (half-width) or 2 (full-width) and checks the total against the
 * role name bounds, showing an error message on each failure. NameValidator separately rejects
 * empty names and names hit by the sensitive word or sensitive name lists.
 */
namespace CALTAVIA.Game
{
    using System;
    using System.Globalization;
    public class NameValidationTools
    {
        /// <summary>
        /// The Vietnamese list differs only in allowing the space character.
        /// </summary>
        static readonly char[] invalidateChar = new char[]{'\'', '\"', '%', '\t', '\n', '\r', '\\', ' ', '\a', '\b', '\f', '\v', '\0', '#'};
        static readonly char[] invalidateCharViet = new char[]{'\'', '\"', '%', '\t', '\n', '\r', '\\', '\a', '\b', '\f', '\v', '\0', '#'};


        public static bool IsRoleNameValid(string text)
        {
            // Forbidden characters are checked before length, so a name failing both shows only
            // the sensitive-word message.
            if (IsNameContainForbiddenChar(text))
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.name.containsensitiveword"));
                return false;
            }

            // The bounds are in half-width units. For example, "ab" plus one full-width character
            // weighs 1+1+2 = 4.
            int nameLength = GetUnicodeLengthByConfig(text);
            if (Config.roleconst.max_name_half_length < nameLength)
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.name.long"));
                return false;
            }
            if (Config.roleconst.min_name_half_length > nameLength)
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.name.short"));
                return false;
            }

            return true;
        }


        public static bool IsNameContainForbiddenChar(string text)
        {
            // Splitting yields more than one piece only if a listed character occurs. For example,
            // "a#b" splits into 2 pieces.
            if (AppConfig.path_context.locale == "viet")
                return text.Split(NameValidationTools.invalidateCharViet).Length > 1 || !NameValidationTools.IsNameValid(text);
            else
                return text.Split(NameValidationTools.invalidateChar).Length > 1 || !NameValidationTools.IsNameValid(text);
        }

        public static int GetUnicodeLengthByConfig(string text)
        {
            return GetUnicodeLengthByConfigCore(text);
        }

        /// <summary>
        /// With no language entry or no validation config, every character passes. Otherwise each
        /// UTF-16 unit must fall in some half-width or full-width range.
        /// </summary>
        public static bool IsNameValid(string name)
        {
            ConfLanguage conf_lang;
            if (!Config.languages.TryGetValue(AppConfig.path_context.locale,out conf_lang)) return true;

            ConfNameValidate conf_nv = Config.Get<ConfNameValidate>(conf_lang.nameValidateId);
            if (conf_nv == null) return true;
            int i = 0; int length = name.Length;
            while (i < length)
            {
                if (!IsCharValid(name[i], conf_nv)) return false;
                ++i;
            }
            return true;
        }

        private static bool IsCharValid(char ch, ConfNameValidate conf)
        {
            return IsCharValid(ch, conf.halfwidthfields) || IsCharValid(ch, conf.fullwidthfields);
        }

        /// <summary>
        /// The range bounds are hex strings. Any range that fails to parse is skipped, and
        /// comparisons are made on UTF-16 code units.
        /// </summary>
        private static bool IsCharValid(char ch, ConfNameValidate.CharWidth[] width)
        {
            int i = 0;
            int length = width.Length;
            while (i < length)
            {
                int start = 0, end = 0;
                bool canConvert = Int32.TryParse(width[i].start, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out start)
                     && Int32.TryParse(width[i].end, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out end);
                if (!canConvert) { ++i; continue; };

                if (start <= ch && ch <= end) return true;

                ++i;
            }

            return false;
        }

        private static int GetUnicodeLengthByConfigCore(string text)
        {
            int length = 0;
            int i = 0;
            int strLen = text.Length;
            while (i < strLen)
            {
                length += GetLength(text[i]);
                ++i;
            }

            return length;
        }

        /// <summary>
        /// With no language entry, the built-in default weights are used. With a language entry but
        /// no validation config, the character weighs 0.
        /// </summary>
        private static int GetLength(char ch)
        {
            ConfLanguage conf_lang;
            if (!Config.languages.TryGetValue(AppConfig.path_context.locale, out conf_lang)) return GetLengthDefault(ch);

            ConfNameValidate conf_nv = Config.Get<ConfNameValidate>(conf_lang.nameValidateId);
            // 对special进行判断什么的就不必了
            int length = 0;
            if (conf_nv == null) return 0;  // 不确定啊。。

            // Half-width ranges are tried first. Any other result, including 2 when no range
            // matched or 0 when the ranges are null, falls through to the full-width ranges, so an
            // unmatched character weighs 2.
            length = GetLengthCore(ch, conf_nv.halfwidthfields, 1);
            if (1 != length)
                length = GetLengthCore(ch, conf_nv.fullwidthfields, 2);

            return length;
        }


        private static int GetLengthCore(char ch, ConfNameValidate.CharWidth[] width, int correnspond_len)
        {
            if (width == null) return 0;
            int i = 0;
            int length = width.Length;
            while (i < length)
            {
                int start = 0, end = 0;
                bool canConvert = Int32.TryParse(width[i].start, NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out start)
                     && Int32.TryParse(width[i].end, NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out end);
                if (!canConvert) { ++i; continue; };

                if (start <= ch && ch <= end) return correnspond_len;

                ++i;
            }

            // Any character outside every listed range weighs 2.
            return 2; // 默认是2
        }

        // 实际上没必要。这个其实是设计上的错误。。。
        private static int GetLengthDefault(char ch)
        {
            // 中文什么的比较特殊
            if ((0x4E00 <= ch && ch <= 0x9FFF) || (0x3000 <= ch && ch <= 0x303F))
            {
                // CJK unified ideographs (0x4E00–0x9FFF) and CJK symbols and punctuation
                // (0x3000–0x303F) weigh 2, and every other character weighs 1.
                return 2;
            }

            return 1;
        }
    }
    /// <summary>
    /// The checks run in order: empty, sensitive words, then sensitive names. The first failure
    /// returns false, and the message is shown only when prompt is true; both sensitive checks
    /// share one message.
    /// </summary>
    public static class NameValidator
    {
        // 名字是否可用
        public static bool validate(string name, bool prompt = true)
        {
            if (string.IsNullOrEmpty(name))
            {
                if (prompt)
                {
                    Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L("ui.name.empty"));
                }
                return false;
            }

            if (SensitiveWords.Instance.CheckWordsForbidden(name))
            {
                if (prompt)
                {
                    Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L("ui.name.containsensitiveword"));
                }
                return false;
            }

            if (SensitiveWords.Instance.CheckNamesForbidden(name))
            {
                if (prompt)
                {
                    Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L("ui.name.containsensitiveword"));
                }
                return false;
            }

            return true;
        }
    }
}
