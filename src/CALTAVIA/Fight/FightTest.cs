/*
 * Static switches read by fight code during testing: target priority for monsters and assistant
 * heroes, plus automatic ultimate-skill and eidolon casting. By default, monsters prefer distance
 * and assistant heroes prefer avatars.
 */
using UnityEngine;
using Client;

namespace CALTAVIA.Fight
{
    public static class FightTest
    {
        public enum MonsterAttackType
        {
            AvatarFirst,
            DistanceFirst
        }

        public enum AssistantHeroAttackType
        {
            AvatarFirst,
            DistanceFirst
        }

        public static MonsterAttackType monster = MonsterAttackType.DistanceFirst;

        public static AssistantHeroAttackType assistantHero = AssistantHeroAttackType.AvatarFirst;

        // 自动开始大招
        public static bool autoCastUltraSkill = false;
        // 自动开启背后的百鬼夜宴效果
        public static bool autoCastEidolon = false;
    }
}
