/*
 * Holds the client's runtime game data in one DataRun object with one container per feature. It
 * also answers which kind of battle a DungeonPlayType is, and carries pooled per-hit damage
 * records for multi-player battles. Several battle checks read category arrays from
 * Config.dungeonclassify, so their answers follow the loaded configuration; the rest compare
 * against fixed enum values. DataMultiBattleDamage objects come from a static pool through Create,
 * are turned into a realm message by ToMultiBattleDungeonRoleDamageData, and go back to the pool
 * when disposed.
 */
using System;
using LANRAREL;

namespace CALTAVIA
{
	/// <summary>
	/// Every container is created together with the object and the fields are readonly, so a
	/// reference taken from a field such as role stays valid for the object's lifetime while the
	/// container's contents change.
	/// </summary>
	[Serializable]
	public class DataRun : Singleton<DataRun>
	{
		public readonly DataServerRun server = new DataServerRun();
		public readonly DataUserRun user = new DataUserRun();
		public readonly DataRoleRun role = new DataRoleRun();
		public readonly DataItemsRun items = new DataItemsRun();
		public readonly DataHeroRun heroes = new DataHeroRun();
        public readonly DataHeroFashionRun heroFashion = new DataHeroFashionRun();
		public readonly DataDungeonsRun dungeons = new DataDungeonsRun();
		public readonly DataTasksRun tasks = new DataTasksRun();
		public readonly DataMailsRun mails = new DataMailsRun();
		public readonly DataEidolonsRun eidolons = new DataEidolonsRun();
		public readonly DataEquipmentRun equipments = new DataEquipmentRun();
		public readonly DataTreasureRun treasures = new DataTreasureRun();
		public readonly DataTrialRun trials = new DataTrialRun();
		public readonly DataPVPRun pvp = new DataPVPRun();
		public readonly DataShopRun shops = new DataShopRun();
		public readonly DataRankRun ranks = new DataRankRun();
		public readonly DataFriendRun friends = new DataFriendRun();
		public readonly DataAnnounceRun announcement = new DataAnnounceRun();
		public readonly DataDailyPlayRun dailyPlay = new DataDailyPlayRun();
		public readonly DataTeamDungeonRun teamDungeon = new DataTeamDungeonRun();
		public readonly DataCaptainRun captains = new DataCaptainRun();
		public readonly DataTreasurePlunderRun plunders = new DataTreasurePlunderRun();
		public readonly DataFarmRun farm = new DataFarmRun();
		public readonly DataChatRun chatDatas = new DataChatRun();
		public readonly DataGraphicsRun graphics = new DataGraphicsRun();
		
		public readonly DataHeroAwakenRun heroAwaken = new DataHeroAwakenRun();
		public readonly DataFactionResearchRun factionResearch = new DataFactionResearchRun();
        public readonly DataFactionRestaurantRun factionRestaurant = new DataFactionRestaurantRun();

		public readonly DataRoomItemRun roomData = new DataRoomItemRun();
		public readonly DataInviteRun inviteData = new DataInviteRun();
		
		public readonly DataCrystalTransportRun crystalTransportData = new DataCrystalTransportRun();
		public readonly DataHeroTrialRun heroTrialData = new DataHeroTrialRun();
		public readonly DataCardRun cardData = new DataCardRun();
		public readonly DataFactionGamblingRun factionGamblingData = new DataFactionGamblingRun();
		
		public readonly DataItemGemRun gem = new DataItemGemRun();
		public readonly DataTitleRun titles = new DataTitleRun();
		public readonly DataAlertMsgRun alertMsg = new DataAlertMsgRun();
		public readonly DataModuleUnlockRewardRun moduleUnlockReward = new DataModuleUnlockRewardRun();
        public readonly DataTournamentRun tournament = new DataTournamentRun();
        public readonly DataEndlessChallengeRun endlessChallenge = new DataEndlessChallengeRun();
	}
	
	/// <summary>
	/// Only IsCoopBattle, IsCoopBossBattle, IsPVP and IsStripped are extension methods; the other
	/// checks must be called as DungeonPlayTypeUtility.IsX(type).
	/// </summary>
	public static class DungeonPlayTypeUtility
	{
        /// <summary>
        /// Config-driven checks like this one return false while Config.dungeonclassify is null;
        /// once it is set, ContainsEx looks the type up in the configured array.
        /// </summary>
        public static bool IsCoopBattle(this DungeonPlayType type) { return null != Config.dungeonclassify  && ArrayExtension.ContainsEx(Config.dungeonclassify.coop_dungeons, type); }
        /// <summary>
        /// Both team-room modes count here, and each of them also has its own single-value check
        /// below.
        /// </summary>
        public static bool IsTeamRoomBattle(DungeonPlayType type) { return type == DungeonPlayType.TeamCoopBattle || type == DungeonPlayType.TeamRandomDungeon; }
        public static bool IsTeamCoopBattle(DungeonPlayType type) { return type == DungeonPlayType.TeamCoopBattle; }
        public static bool IsTeamRandomBattle(DungeonPlayType type) { return type == DungeonPlayType.TeamRandomDungeon; }
        public static bool IsCoopBossBattle(this DungeonPlayType type) { return null != Config.dungeonclassify && ArrayExtension.ContainsEx(Config.dungeonclassify.coop_boss_dungeons, type); }
        public static bool IsPVP(this DungeonPlayType type) { return null != Config.dungeonclassify && ArrayExtension.ContainsEx(Config.dungeonclassify.pvp_dungeons, type); }
        public static bool IsCrystalTransport(DungeonPlayType type) { return type == DungeonPlayType.CrystalTransport; }
        public static bool IsTower(DungeonPlayType type) { return type == DungeonPlayType.Tower; }
        public static bool IsTripleRoomFight(DungeonPlayType type) { return null != Config.dungeonclassify && ArrayExtension.ContainsEx(Config.dungeonclassify.triple_room_dungeons, type); }
        public static bool IsFarm(DungeonPlayType type) { return type == DungeonPlayType.FarmUnlock; }
        public static bool IsEnemyInvasion(DungeonPlayType type) { return type == DungeonPlayType.EnemyInvasion; }
        public static bool IsFactionRoutine(DungeonPlayType type) { return type == DungeonPlayType.FactionRoutineDungeon; }
        public static bool IsPeakPVP(DungeonPlayType type) { return type == DungeonPlayType.PeakArena; }
        public static bool IsFriendPeakFight(DungeonPlayType type) { return type == DungeonPlayType.FriendPeakFight; }
        public static bool IsPeakFight(DungeonPlayType type) { return null != Config.dungeonclassify && ArrayExtension.ContainsEx(Config.dungeonclassify.peak_dungeons, type); }
        public static bool IsAdaptiveAttributeStage(DungeonPlayType type) { return type == DungeonPlayType.TaskDungeon; }
        /// <summary>
        /// Matches only the single CoopBossBattle value, unlike IsCoopBossBattle, which uses the
        /// configured coop_boss_dungeons list.
        /// </summary>
        public static bool IsWorldBossBattle(DungeonPlayType type) { return type == DungeonPlayType.CoopBossBattle; }
        public static bool IsStripped(this DungeonPlayType type) { return null != Config.dungeonclassify && ArrayExtension.ContainsEx(Config.dungeonclassify.stripped_dungeons, type); }
        /// <summary>
        /// Matches PeakTournament and Tournament but not TopTournament, which has its own check.
        /// </summary>
        public static bool IsTournamentFight(DungeonPlayType type) { return type == DungeonPlayType.PeakTournament || type == DungeonPlayType.Tournament; }
        public static bool IsServerBattle(DungeonPlayType type) { return type == DungeonPlayType.ServerBattle; }
        public static bool IsTopTournament(DungeonPlayType type) { return type == DungeonPlayType.TopTournament; }
    }

    /// <summary>
    /// One damage event in a multi-player battle: who dealt it (casterID), to whom (monsterID), how
    /// much and with which skill. Instances are pooled, so after Dispose the same object can be
    /// handed out again by a later Create and should not be kept or read.
    /// </summary>
    public class DataMultiBattleDamage : Unique.IPoolItem, IDisposable
    {
        private static readonly Unique.Pool<DataMultiBattleDamage> _pool = new Unique.Pool<DataMultiBattleDamage>(() => new DataMultiBattleDamage());
        public PlayerId roleID;
        public PlayerId casterID;
        public PlayerId monsterID;
        public long damage;
        public int skillID;

        /// <summary>
        /// Private so that instances are made only by the pool factory that Create draws from.
        /// </summary>
        private DataMultiBattleDamage() { }

        /// <summary>
        /// Sets all five fields, so whatever a recycled instance held before is replaced.
        /// </summary>
        public static DataMultiBattleDamage Create(PlayerId roleID, PlayerId casterID, PlayerId monsterID, long damage, int skillID)
        {
            var data = _pool.Spawn();
            data.roleID = roleID;
            data.casterID = casterID;
            data.monsterID = monsterID;
            data.damage = damage;
            data.skillID = skillID;
            return data;
        }

        /// <summary>
        /// Builds a new realm message on each call, splitting the caster and target PlayerIds into
        /// their role and server parts.
        /// </summary>
        public LANRAREL.Realm.MultiBattleDungeonRoleDamageData ToMultiBattleDungeonRoleDamageData()
        {
            var data = new LANRAREL.Realm.MultiBattleDungeonRoleDamageData();
            data.casterId = casterID.roleId;
            data.serverId = casterID.serverId;
            data.damage = damage;
            data.skillId = skillID;
            data.targetId = monsterID.roleId;
            data.targetServerId = monsterID.serverId;
            return data;
        }

        /// <summary>
        /// Fields keep their last values while pooled; Create overwrites them on reuse.
        /// </summary>
        public void OnPreRecycle()
        {
            // do nothing
        }

        /// <summary>
        /// Returns the instance to the pool, so a using block around a damage record recycles it
        /// when the block ends.
        /// </summary>
        public void Dispose()
        {
            _pool.Recycle(this);
        }
    }
}
