/*
 * Extension methods that convert between HeroElement values and compact indices 0 to 4, and map
 * task types to localized names. ToIndex and ToElement are inverses for the five listed elements;
 * any other input collapses to index 0 or HERO_ELEMENT_NONE.
 */
namespace CALTAVIA {
    public static class HeroElementExtension {
        /// <summary>
        /// Any unlisted element logs a warning and returns 0, the same index as NONE, so callers
        /// cannot tell it apart from NONE.
        /// </summary>
        public static int ToIndex (this HeroElement element) {
            switch (element) {
                case HeroElement.HERO_ELEMENT_NONE: return 0;
                case HeroElement.HERO_ELEMENT_ICE: return 1;
                case HeroElement.HERO_ELEMENT_FIRE: return 2;
                case HeroElement.HERO_ELEMENT_DEMON: return 3;
                case HeroElement.HERO_ELEMENT_NATURE: return 4;
            }

            LogMan.Warning ("无法识别的元素类别:{0}", element);
            return 0;

        }

        /// <summary>
        /// Index 0 and any out-of-range value, such as 5 or -1, map to HERO_ELEMENT_NONE with no
        /// warning, unlike ToIndex.
        /// </summary>
        public static HeroElement ToElement (this int index) {
            switch (index) {
                case 1: return HeroElement.HERO_ELEMENT_ICE;
                case 2: return HeroElement.HERO_ELEMENT_FIRE;
                case 3: return HeroElement.HERO_ELEMENT_DEMON;
                case 4: return HeroElement.HERO_ELEMENT_NATURE;
                default: return HeroElement.HERO_ELEMENT_NONE;
            }
        }

        /// <summary>
        /// Returns the enum's underlying int, not the index. For example, 2 yields
        /// (int)HERO_ELEMENT_FIRE, whatever number that enum assigns.
        /// </summary>
        public static int ToElementInt (this int index) {
            switch (index) {
                case 1: return (int)HeroElement.HERO_ELEMENT_ICE;
                case 2: return (int)HeroElement.HERO_ELEMENT_FIRE;
                case 3: return (int)HeroElement.HERO_ELEMENT_DEMON;
                case 4: return (int)HeroElement.HERO_ELEMENT_NATURE;
                default: return (int)HeroElement.HERO_ELEMENT_NONE;
            }
        }
    }

    public static class TaskTypeExtension {
        /// <summary>
        /// Each listed type returns its string from Locale.L. Any other type returns a fixed
        /// English placeholder that is not localized.
        /// </summary>
        public static string LocaleName (this TaskType taskType) {
            switch (taskType) {
                case TaskType.TASK_TYPE_MAIN_LINE: return Locale.L ("ui.task.type.name.main.line");
                case TaskType.TASK_TYPE_BRANCH_LINE: return Locale.L ("ui.task.type.name.branch.line");
                case TaskType.TASK_TYPE_DAILY: return Locale.L ("ui.task.type.name.daily");
                case TaskType.TASK_TYPE_ACHIEVEMENT: return Locale.L ("ui.task.type.name.achievement");
                case TaskType.TASK_TYPE_CYCLE: return Locale.L ("ui.task.type.name.cycle");
                case TaskType.TASK_TYPE_SUB_CYCLE: return Locale.L ("ui.task.type.name.sub.cycle");
            }

            return "LocaleName No Implementation";
        }
    }
}
