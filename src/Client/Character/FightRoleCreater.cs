/*
 * Builds the players and heroes for a fight from a list of role records, choosing a path by
 * dungeon type. PVP roles keep their own camps. Co-op roles are split into the host's good camp
 * and other camps for everyone else. Any other dungeon expects exactly one role on the good side.
 * Every fight path ends in a shared helper that fetches or creates the player, copies assist
 * heroes, eidolon settings and fight power, builds troops and sets the camp last. Tower PVP then
 * rescales the first role's heroes from saved values, which must happen after creation.
 */
using System.Collections.Generic;
using CALTAVIA;
using Client.Character;
using CALTAVIA.Fight;
using UnityEngine;

namespace Client.Character
{
    public static class FightRoleCreater
    {
        /// <summary>
        /// 根据副本类型创建多个英雄
        /// </summary>
        /// <param name="dungeonType"></param>
        /// <param name="roleInfos"></param>
        public static void CreateFightHeros(DungeonPlayType dungeonType, List<FightRoleInfo> roleInfos, TowerAttrFixData towerAttrFixData)
        {
            // PVP is tested before co-op, so a dungeon type that both checks accept takes the PVP
            // path.
            if (DungeonPlayTypeUtility.IsPVP(dungeonType))
            {
                _CreatePVPHero(dungeonType, roleInfos, towerAttrFixData);
            }
            else if (DungeonPlayTypeUtility.IsCoopBattle(dungeonType))
            {
                // The host player's id decides which role goes to the good camp; every other role
                // is given a different camp.
                _CreateCoopBattleHeroes(dungeonType, roleInfos, PlayerInfoManager.Instance.GetHostPlayerInfo().playerId);
            }
            else
            {
                _CreatePVEHero(dungeonType, roleInfos);
            }
        }

        /// <summary>
        /// 创建主类场景的主角，只会创建一个角色和对应的英雄
        /// </summary>
        /// <param name="hostHero"></param>
        public static void CreateMainCityHero(DataHero hostHero)
        {
            var hostPlayer = PlayerManager.Instance.GetHostPlayer();
            var hero = hostPlayer.CreateHero(TroopType.Normal, hostHero, true, true, false, false);
            hero.ChangeToAvatar();
        }

        /// <summary>
        /// 指定单人创建英雄，这个主要用于多人副本中
        /// </summary>
        /// <param name="role"></param>
        public static void CreateCoopBattleHero(DungeonPlayType dungeonType, FightRoleInfo role, PlayerId hostRoleID)
        {
            var isHostRole = role.playerId == hostRoleID;
            // A robot role counts as virtual only when it is not the host, and this flag reaches
            // troop creation as the remote-role argument, so the host is never virtual.
            var isVirtual = !isHostRole && role.roleType == (int)FightRoleInfo.RoleType.Robot;

            // ReSharper disable once ConvertIfStatementToConditionalTernaryExpression
            if (isHostRole)
            {
                _CreateFightRoleHeros(role, EffectCampType.Good, isVirtual);
            }
            else if (DungeonPlayTypeUtility.IsTripleRoomFight(dungeonType))
            {
                // 三人副本中，(Role2 3)会视为同一广义阵营
                _CreateFightRoleHeros(role, EffectCampType.ShadowTeammate, isVirtual);
            }
            else
            {
                // Each other role takes the first camp that no current avatar holds, so the camp a
                // role gets depends on which players already have camps when this call runs.
                _CreateFightRoleHeros(role, _GetCoopBattleCampType(), isVirtual);
            }
        }

        /// <summary>
        /// 专门用于主城的角色自己试用的信息
        /// </summary>
        /// <param name="role"></param>
        public static void CreateRecommendHero(FightRoleInfo role)
        {
            var player = PlayerManager.Instance.GetPlayer(role.playerId);
            if (player == null)
                player = PlayerManager.Instance.CreatePlayer(new PlayerInfo(role));

            player.info.currentFightRoleInfo = role;
            player.SetAssistHeroes(role.assistHeroes);
            player.SetEidolon(role.eidolonId);
            player.SetEidolonCoupleLevel(role.eidolonCoupleLevel);
            player.SetEidolonPower(0);
            player.FightPower = role.fightPower;
            for (int index = 0; index < role.dataHeros.Count; ++index)
            {
                // Only main heroes are created here, one at a time instead of as troops, and each
                // is turned into an avatar.
                if (!role.dataHeros[index].IsMainHero)
                {
                    continue;
                }
                Hero hero = player.CreateHero(TroopType.Normal, role.dataHeros[index], true, false, false, true);
                hero.ChangeToAvatar();
                hero.GoOffBattle(false);
            }

            player.SetCamp(EffectCampType.Good);
        }

        /// <summary>
        /// 取得当前可使用的阵营
        /// </summary>
        /// <returns></returns>
        private static EffectCampType _GetCoopBattleCampType()
        {
            // Camp values are tried as single bits, doubling from Shadow up to just below Max. For
            // each value, every player in the manager is scanned for an avatar already in that
            // camp. For example, if one avatar already holds Shadow, the loop moves on to the next
            // doubled value and returns it if no avatar holds it.
            for (var i = (int)EffectCampType.Shadow; i < (int)EffectCampType.Max; i <<= 1)
            {
                var campType = (EffectCampType) i;
                var used = false;

                var enumerator = PlayerManager.Instance.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    var player = enumerator.Current.Value;
                    if (player.Avatar != null && player.Avatar.Camp == campType)
                    {
                        used = true;
                        break;
                    }
                }

                if (!used)
                {
                    return campType;
                }
            }

            // Reached only when every bit camp in range is taken, so all further roles share this
            // one camp.
            return EffectCampType.ShadowEtc;
        }

        private static void _CreateCoopBattleHeroes(DungeonPlayType dungeonType, List<FightRoleInfo> roleInfos, PlayerId hostRoleID)
        {
            Global.Assert(roleInfos != null);
            for (var i = 0; i < roleInfos.Count; ++i)
            {
                FightRoleCreater.CreateCoopBattleHero(dungeonType, roleInfos[i], hostRoleID);
            }
        }

        private static void _CreatePVPHero(DungeonPlayType dungeonType, List<FightRoleInfo> roleInfos, TowerAttrFixData towerAttrFixData)
        {
            // PVP 阵营可能不是1和2，因为阵营过多
            for (var i = 0; i < roleInfos.Count; ++i)
            {
                // A null entry is skipped before the index 0 check, so a null first entry also
                // skips the tower data step.
                if (roleInfos[i] == null)
                    continue;

                // PVP keeps the camp carried in each role record instead of a fixed good side.
                _CreateFightRoleHeros(roleInfos[i], roleInfos[i].camp, false);

                // 人物i是进攻方 创建假人
                if (i == 0)
                {
                    if (dungeonType == DungeonPlayType.Tower)
                    {
                        // Tower data is applied only after the first role's troops exist and after
                        // its eidolon power was reset to zero, so the saved values are the ones
                        // that remain.
                        if(towerAttrFixData != null)
                            _ApplyTowerHistoryData(roleInfos[i].playerId.roleId, towerAttrFixData);
                    }
                }
            }
        }

        private static void _CreatePVEHero(DungeonPlayType dungeonType, List<FightRoleInfo> roleInfos)
        {
            // Any non-PVP, non-co-op dungeon must supply exactly one role, and that role always
            // joins the good camp.
            Global.Assert(roleInfos != null && roleInfos.Count == 1);
            _CreateFightRoleHeros(roleInfos[0], EffectCampType.Good, false);
        }

        private static void _CreateFightRoleHeros(FightRoleInfo role, EffectCampType camp, bool isRemoteRole)
        {
            var player = PlayerManager.Instance.GetPlayer(role.playerId);
            if (player == null)
                player = PlayerManager.Instance.CreatePlayer(new PlayerInfo(role));

            player.info.currentFightRoleInfo = role;
            player.SetAssistHeroes(role.assistHeroes);
            player.SetEidolon(role.eidolonId);
            player.SetEidolonCoupleLevel(role.eidolonCoupleLevel);
            player.SetEidolonPower(0);
            player.FightPower = role.fightPower;

            // Skins are used only for real player roles while the stage manager reports a co-op
            // battle; robots and all other modes build troops without skins.
            var useSkin = role.roleType == (int)FightRoleInfo.RoleType.Player && CALTAVIA.Fight.StageManager.Instance.IsCoopBattle() ;
            player.CreateTroops(role.dataHeros, isRemoteRole, useSkin);

            player.SetCamp(camp);
        }

        private static void _CreateFightRoleHeroesLimit(FightRoleInfo role, EffectCampType camp, bool isRemoteRole, int limit)
        {
            var player = PlayerManager.Instance.GetPlayer(role.playerId);
            if (player == null)
                player = PlayerManager.Instance.CreatePlayer(new PlayerInfo(role));

            player.info.currentFightRoleInfo = role;
            player.SetAssistHeroes(role.assistHeroes);
            player.SetEidolon(role.eidolonId);
            player.SetEidolonCoupleLevel(role.eidolonCoupleLevel);
            player.SetEidolonPower(0);
            player.FightPower = role.fightPower;

            var useSkin = role.roleType == (int)FightRoleInfo.RoleType.Player && CALTAVIA.Fight.StageManager.Instance.IsCoopBattle();

            // When the role has more heroes than the limit, only the first limit heroes are copied
            // into a temporary list. For example, five heroes with a limit of 3 build troops from
            // heroes 0 to 2. A count at or below the limit passes the role's own list unchanged.
            if (role.dataHeros.Count > limit)
            {
                // limit
                var list = TempList<DataHero>.Alloc();
                for (var i = 0; i < limit; ++i)
                    list.Add(role.dataHeros[i]);

                player.CreateTroops(list, isRemoteRole, useSkin);
            }
            else
            {
                player.CreateTroops(role.dataHeros, isRemoteRole, useSkin);
            }

            player.SetCamp(camp);
        }

        private static void _ApplyTowerHistoryData(long roleID, TowerAttrFixData data)
        {
            // The lookup key pairs the role id with the current server id; if no player matches,
            // nothing is changed.
            var playerID = new PlayerId(roleID, Bean<ServerMan>.Instance.GetCurrentServerId());
            var player = PlayerManager.Instance.GetPlayer(playerID);
            if (player == null)
                return;

            float scaleRate = Config.towerconst.towerHeroFixDataScaleRate;
            for (var i = 0; i < Player.HeroNum; ++i)
            {
                var hero = player.GetHero(i);
                if (hero == null)
                    continue;

                // Fix values are divided by the configured scale rate. With a rate of 10000 and a
                // stored value of 5000, HP becomes half of max, and a rage value of 5000 gives
                // half of Hero.MaxRage.
                float hpScale = data.GetHeroHpFixValue(i) / scaleRate;
                hero.SetHP(hero.GetHPMax() * hpScale);
                hero.SetRage(data.GetHeroMpFixValue(i) / scaleRate * Hero.MaxRage);
            }

            // Eidolon power takes the saved value directly, without applying the scale rate.
            player.SetEidolonPower(data.GetEidolonApFixValue());
        }
    }
}
