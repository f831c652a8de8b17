/*
 * Data holders for a dungeon battle: its stage and loot, rewards split by outcome, battle monsters
 * with their drops, per-dungeon progress and records of players who passed it.
 */
using System.Collections.Generic;
using System;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// Marked Serializable so .NET serialization can handle it, as are the drop money and status
    /// types below.
    /// </summary>
    [Serializable]
    public class DataBattleMonster
    {
        public int spawnid;
        public int monsterid;
        public DataItem[] drop_items;
        public DataDungeonDropMoney[] drop_money;
    }

    public class DataDungeonAwardItem
    {
        public EGoodsType type;
        public DataItem item;
        public int value;
    }

    [Serializable]
    public class DataDungeonDropMoney
    {
        public int id;
        public int count;
    }

    [Serializable]
    public class DataDungeonStatus
    {
        public int star;
        public int challengeCount;
        public int todayCount;
        public int todayPurchased;
        public List<DataPassDungeonRole> ranks;
    }

    /// <summary>
    /// Which player field applies depends on recommend_player_spawn, as its own comment states;
    /// opponent_player and is_client_battle are separate settings.
    /// </summary>
    public class DataDungeon
    {
        public int id;
        public DataStage stage;
        public DataDungeonAward award;
        /// <summary>
        /// true pve or false pvp
        /// </summary>
        public bool recommend_player_spawn;
        /// <summary>
        /// recommend_player_spawn = true
        /// </summary>
        public GRoleInfo recommend_player;
        /// <summary>
        /// recommend_player_spawn = false
        /// </summary>
        public FightRoleInfo hiree_player;
        public FightRoleInfo opponent_player;
        public bool is_client_battle = false;
        public DungeonPlayType playType;
        /// <summary>
        /// 是否允许跳过战斗
        /// </summary>
        public bool allow_skip;
    }

    /// <summary>
    /// Separate lists hold the general, win and lose bonuses; money, exp and ether default to 0.
    /// </summary>
    public class DataDungeonAward
    {
        public List<GBonus> award_bonuses;
        public List<GBonus> win_bonuses;
        public List<GBonus> lose_bonuses;
        public long money = 0;
        public long exp = 0;
        public int ether = 0;
    }

    public class DataStage
    {
        public int stageId;
        public List<LootData> loots;
    }

    public class DataChapterHistory
    {
        public int dungeonChapterId;
        public List<int> obtained_record;
    }

    /// <summary>
    /// Both times default to 0 until they are set.
    /// </summary>
    public class DataPassDungeonRole
    {
        public DataArenaEnemyItem info;
        public long create_time = 0;
        public long expend_time = 0;
    }
}
