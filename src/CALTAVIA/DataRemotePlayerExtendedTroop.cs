using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// The full troop of another player (NetDataUtil.ToDataRemotePlayerExtendedTroop): heroes
    /// with their real attributes, assists, and the wearables keyed by their equip index.
    /// </summary>
    public class DataRemotePlayerExtendedTroop : DataRemotePlayer
    {
        public DataRemotePlayerExtendedTroop(PlayerId playerId) : base(playerId)
        {
        }

        public long FactionId { get; set; }
        public RemotePlayerDataHero[] Heroes { get; set; }
        public DataHero[] AssistHeroes { get; set; }
        public int MainHeroIndex { get; set; }
        public Dictionary<int, DataItemEquipment> Equipments { get; set; }
        public Dictionary<int, DataItemTreasure> Treasures { get; set; }
        public Dictionary<int, DataItemGem> Gems { get; set; }
        /// <summary>
        /// The player's active eidolon (GRoleInfo.eidolon_id) and its level (eidolon_star, as
        /// FightRoleInfo reads it); 0 when none.
        /// </summary>
        public int EidolonId { get; set; }
        public int EidolonLevel { get; set; }

        /// <summary>
        /// Troop slot of the hero with this uuid, or -1.
        /// </summary>
        public int FindHeroIndex(long uuid)
        {
            int count = Heroes == null ? 0 : Heroes.Length;
            for (int i = 0; i < count; ++i)
            {
                if (Heroes[i] != null && Heroes[i].uuid == uuid)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// The short profile of this player, as the server sends it in lists.
        /// </summary>
        public GSimpleRoleInfo ExtractGSimpleRoleInfo()
        {
            var g = new GSimpleRoleInfo();
            g.roletype = (byte)RoleType;
            g.roleid = PlayerId.roleId;
            g.serverId = PlayerId.serverId;
            g.rolename = PlayerName;
            g.level = Level;
            g.fightpower = FightPower;
            g.career = CareerId;
            g.hair_id = HairId;
            g.haircolor = HairColor;
            g.face_id = FaceId;
            g.last_logout_time = LastLogoutTime;
            g.last_login_time = IsOnline ? LastLogoutTime + 1 : LastLogoutTime;
            g.factionName = FactionName;
            g.factionId = FactionId;
            g.vip = VipLevel;
            g.titleId = TitleId;
            int count = Heroes == null ? 0 : Heroes.Length;
            for (int i = 0; i < count; ++i)
            {
                RemotePlayerDataHero hero = Heroes[i];
                if (hero == null)
                    continue;
                g.heros.Add(new GSimpleHero
                {
                    uuid = hero.uuid,
                    heroid = hero.cfgId,
                    level = hero.level,
                    exp = hero.exp,
                    grade = hero.grade,
                    star = hero.upStar,
                    main_partner = hero.IsMainHero,
                    troops_index = hero.troopIndex,
                    fight_power = hero.FightPower,
                    potential_credit = (int)hero.PotentialScore,
                    augiteId = hero.augiteId,
                });
            }
            return g;
        }
    }
}
