/*
 * Answers whether double rewards are active by calling static functions of one Lua module through
 * LuaMan, and maps dungeon play types and game modules onto double-award types. Each Lua call
 * reads only the first returned value and yields false unless that value is a bool, so a null or
 * non-bool result means no double award. GetDoubleType and the module overload of
 * CheckDoubleAwardStatus are built on the per-type status check.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    public static class DoubleAwardTool
    {
        /// <summary>
        /// Name of the Lua module whose static functions every query in this class calls.
        /// </summary>
        private const string luaDoubleAwardMan = "CALTAVIA.FortuneDoubleAwardModule";   

        /// <summary>
        /// 检查翻倍奖励状态
        /// </summary>
        public static bool CheckDoubleAwardStatus(ConfFortuneDoubleAward.DoubleAwardType type)
        {
            // NONE never has a double award, so no Lua call is made for it.
            if (type == ConfFortuneDoubleAward.DoubleAwardType.NONE)
                return false;

            object[] rst = Bean<LuaMan>.Instance.CallStaticLuaFunc(luaDoubleAwardMan, "CheckDoubleAwardStatus", (int)type);
            if (rst != null && rst.Length > 0 && rst[0] is bool)
            {
                return (bool)rst[0];
            }
            return false;
        }

        /// <summary>
        /// 检查翻倍奖励商品类型
        /// </summary>
        public static bool CheckDoubleAwardGoodsType(ConfFortuneDoubleAward.DoubleAwardType type, EGoodsType goodsType, int itemId)
        {
            // ITEM_TYPE_ALL is sent whenever goodsType is not an item or the item id has no
            // config, so the Lua call always receives an item type.
            ConfItem.Type itemType = ConfItem.Type.ITEM_TYPE_ALL;
            if (goodsType == EGoodsType.GOODS_ITEM)
            {
                ConfItem confItem = Config.Get<ConfItem>(itemId);
                if (confItem != null)
                {
                    itemType = confItem.type;
                }
            }

            // The enums are passed to Lua as ints.
            object[] rst = Bean<LuaMan>.Instance.CallStaticLuaFunc(luaDoubleAwardMan, "CheckDoubleAwardGoodsType", (int)type, (int)goodsType, (int)itemType);
            if (rst != null && rst.Length > 0 && rst[0] is bool)
            {
                return (bool)rst[0];
            }
            return false;
        }

        /// <summary>
        /// 检查翻倍奖励商品类型
        /// </summary>
        public static bool CheckDoubleAwardGoodsType(ConfFortuneDoubleAward.DoubleAwardType type, EGoodsType goodsType, ConfItem.Type itemType = ConfItem.Type.ITEM_TYPE_ALL)
        {
            // Works like the item-id overload, but the caller supplies the item type directly,
            // with ITEM_TYPE_ALL as the default.
            object[] rst = Bean<LuaMan>.Instance.CallStaticLuaFunc(luaDoubleAwardMan, "CheckDoubleAwardGoodsType", (int)type, (int)goodsType, (int)itemType);
            if (rst != null && rst.Length > 0 && rst[0] is bool)
            {
                return (bool)rst[0];
            }
            return false;
        }

        /// <summary>
        /// 关卡类型对应的翻倍奖励
        /// </summary>
        public static ConfFortuneDoubleAward.DoubleAwardType GetDoubleType(DungeonPlayType playType, int dungeonId)
        {
            // Standard dungeons are split by difficulty: normal maps to NORMAL_DUNGEON, hard maps
            // to SPECIAL_DUNGEON, and anything else maps to NONE. Play types without a case also
            // give NONE, which CheckDoubleAwardStatus rejects without calling Lua.
            switch (playType)
            {
                case DungeonPlayType.Standard:
                    {
                        if (Bean<DungeonMan>.Instance.IsNormalDungeon(dungeonId))
                        {
                            return ConfFortuneDoubleAward.DoubleAwardType.NORMAL_DUNGEON;
                        }
                        else if (Bean<DungeonMan>.Instance.IsHardDungeon(dungeonId))
                        {
                            return ConfFortuneDoubleAward.DoubleAwardType.SPECIAL_DUNGEON;
                        }

                        return ConfFortuneDoubleAward.DoubleAwardType.NONE;
                    }
                case DungeonPlayType.Arena:
                    {
                        return ConfFortuneDoubleAward.DoubleAwardType.ARENA;
                    }
                case DungeonPlayType.Tower:
                    {
                        return ConfFortuneDoubleAward.DoubleAwardType.PLAYTOWER;
                    }
                case DungeonPlayType.BountyMission:
                    {
                        return ConfFortuneDoubleAward.DoubleAwardType.BOUNTY_MISSION;
                    }
                case DungeonPlayType.TeamCoopBattle:
                    {
                        return ConfFortuneDoubleAward.DoubleAwardType.TEAM_DUNGEOM;
                    }
                case DungeonPlayType.HeroTrial:
                    {
                        return ConfFortuneDoubleAward.DoubleAwardType.HEROTRIAL;
                    }
            }

            return ConfFortuneDoubleAward.DoubleAwardType.NONE;
        }

        /// <summary>
        /// 检查模块是否翻倍状态
        /// </summary>
        public static bool CheckDoubleAwardStatus(ModuleName module)
        {
            switch (module)
            {
                case ModuleName.MODULE_NAME_DUNGEON:
                    {
                        // True when either dungeon kind is both unlocked and active. An active
                        // hard-dungeon award counts even when the normal one is not active.
                        return (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_DUNGEON)
                            && CheckDoubleAwardStatus(ConfFortuneDoubleAward.DoubleAwardType.NORMAL_DUNGEON))
                         || (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_HARD_DUNGEON)
                            && CheckDoubleAwardStatus(ConfFortuneDoubleAward.DoubleAwardType.SPECIAL_DUNGEON));
                    }                    
                case ModuleName.MODULE_NAME_DAILYPLAY:
                    {
                        // Because && binds tighter than ||, each daily play is paired with its own
                        // award check, and the whole group also needs the daily play module to be
                        // unlocked. Example: Tower unlocked with PLAYTOWER active is enough even
                        // when Arena is locked, and Lua is not called for locked plays.
                        return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_DAILYPLAY)
                               && (
                                    Bean<DailyPlayMan>.Instance.IsDailyPlayUnlocked(DailyPlayType.Arena)
                                    && (CheckDoubleAwardStatus(ConfFortuneDoubleAward.DoubleAwardType.ARENA))
                                || Bean<DailyPlayMan>.Instance.IsDailyPlayUnlocked(DailyPlayType.Tower)
                                    && (CheckDoubleAwardStatus(ConfFortuneDoubleAward.DoubleAwardType.PLAYTOWER))
                                || Bean<DailyPlayMan>.Instance.IsDailyPlayUnlocked(DailyPlayType.TeamDungeon)
                                    && (CheckDoubleAwardStatus(ConfFortuneDoubleAward.DoubleAwardType.TEAM_DUNGEOM))
                                || Bean<DailyPlayMan>.Instance.IsDailyPlayUnlocked(DailyPlayType.HeroTrial)
                                    && (CheckDoubleAwardStatus(ConfFortuneDoubleAward.DoubleAwardType.HEROTRIAL))
                                || Bean<DailyPlayMan>.Instance.IsDailyPlayUnlocked(DailyPlayType.BountyMission)
                                    && (CheckDoubleAwardStatus(ConfFortuneDoubleAward.DoubleAwardType.BOUNTY_MISSION)));
                    }

            }

            // Modules without a case report no double award.
            return false;
        }
    }
}
