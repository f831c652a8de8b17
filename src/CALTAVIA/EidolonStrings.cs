/*
 * Exposes the text for the eidolon couple screens as read-only static properties, each passing a
 * fixed key to Locale.L on every read, so nothing is cached here. The keys fall into action
 * labels, dialog titles, info-list captions, skill description variants, condition labels and
 * matching unmet-condition messages. GetElementName is the only member that builds a key at run
 * time, and it falls back to the ElementUnknown text when the built key is not in the table.
 */
namespace CALTAVIA
{
    public static class EidolonStrings
    {
        public static string ActivateCouple
        {
            get
            {
                return Locale.L("ui.eidolon.couple.activate");
            }
        }

        /// <summary>
        /// The four CoupleCond labels below pair by key suffix with the four UnmetCondMessage texts
        /// further down: eidolon level, level sum, pocession and element prestige.
        /// </summary>
        public static string CoupleCondEidolonLevel
        {
            get
            {
                return Locale.L("ui.eidolon.couple.cond.eidolon_level");
            }
        }

        public static string CoupleCondEidolonLevelSum
        {
            get
            {
                return Locale.L("ui.eidolon.couple.cond.eidolon_level_sum");
            }
        }

        public static string CoupleCondEidolonPocession
        {
            get
            {
                return Locale.L("ui.eidolon.couple.cond.eidolon_pocession");
            }
        }

        public static string CoupleCondHeroElementPrestige
        {
            get
            {
                return Locale.L("ui.eidolon.couple.cond.hero_element_prestige");
            }
        }

        public static string CoupleName
        {
            get
            {
                return Locale.L("ui.eidolon.couple.name");
            }
        }

        public static string CoupleNameUnlocked
        {
            get
            {
                return Locale.L("ui.eidolon.couple.name.unlocked");
            }
        }

        /// <summary>
        /// Activation and level-up have separate dialog titles, matching the ActivateCouple and
        /// LevelupCouple labels above.
        /// </summary>
        public static string DialogTitleActivation
        {
            get
            {
                return Locale.L("ui.eidolon.couple.dialog.title.activation");
            }
        }

        public static string DialogTitleLevelup
        {
            get
            {
                return Locale.L("ui.eidolon.couple.dialog.title.levelup");
            }
        }

        public static string EidolonLocked
        {
            get
            {
                return Locale.L("ui.eidolon.couple.eidolon.locked");
            }
        }

        public static string ElementUnknown
        {
            get
            {
                return Locale.L("ui.eidolon.couple.element.unknown");
            }
        }

        public static string InfoListCaptionAttr
        {
            get
            {
                return Locale.L("ui.eidolon.couple.info_list.caption.attr");
            }
        }

        public static string InfoListCaptionIntro
        {
            get
            {
                return Locale.L("ui.eidolon.couple.info_list.caption.intro");
            }
        }

        public static string InfoListCaptionActiveSkill
        {
            get
            {
                return Locale.L("ui.eidolon.couple.info_list.caption.skill.active");
            }
        }

        public static string InfoListCaptionPassiveSkill
        {
            get
            {
                return Locale.L("ui.eidolon.couple.info_list.caption.skill.passive");
            }
        }

        public static string LevelupCouple
        {
            get
            {
                return Locale.L("ui.eidolon.couple.levelup");
            }
        }

        /// <summary>
        /// Three skill description variants, keyed ungained, inactive and normal; the caller picks
        /// one per skill state.
        /// </summary>
        public static string SkillDescUnGained
        {
            get
            {
                return Locale.L("ui.eidolon.couple.skill.desc.ungained");
            }
        }

        public static string SkillDescInactive
        {
            get
            {
                return Locale.L("ui.eidolon.couple.skill.desc.inactive");
            }
        }

        public static string SkillDescNormal
        {
            get
            {
                return Locale.L("ui.eidolon.couple.skill.desc.normal");
            }
        }

        public static string UnmetCondMessageEidolonLevel
        {
            get
            {
                return Locale.L("ui.eidolon.couple.cond.message.eidolon_level");
            }
        }

        public static string UnmetCondMessageEidolonLevelSum
        {
            get
            {
                return Locale.L("ui.eidolon.couple.cond.message.eidolon_level_sum");
            }
        }

        public static string UnmetCondMessageEidolonPocession
        {
            get
            {
                return Locale.L("ui.eidolon.couple.cond.message.eidolon_pocession");
            }
        }

        public static string UnmetCondMessageElementPrestige
        {
            get
            {
                return Locale.L("ui.eidolon.couple.cond.message.element_prestige");
            }
        }

        /// <summary>
        /// Text for a condition type that has none of the four specific messages above.
        /// </summary>
        public static string UnmetCondMessageUnknown
        {
            get
            {
                return Locale.L("ui.eidolon.couple.cond.message.unknow");
            }
        }

        /// <summary>
        /// Private key template with a {0} slot for the element number; GetElementName uses it to
        /// build one key per element.
        /// </summary>
        private static string ElementName
        {
            get
            {
                return "ui.eidolon.couple.element.name.{0}";
            }
        }

        /// <summary>
        /// Returns the localised name of an element number by building its key from the ElementName
        /// template, so element 3 gives a key ending in name.3.
        /// </summary>
        public static string GetElementName(int element)
        {
            string result;
            // The key is built and kept in result inside the condition, so the same string is
            // checked with Locale.ContainsKey and then looked up.
            if (!Locale.ContainsKey(result = StringConstants.Format(ElementName, (object)element)))
            {
                // Element numbers with no entry in the table fall back to the shared
                // unknown-element text.
                return ElementUnknown;
            }
            return Locale.L(result);
        }
    }
}
