/*
 * Appends the role records for the next fight to a list supplied by the caller, without clearing
 * it first. Without a user role, a cloned tutorial role is used. PVP adds attackers before
 * defenders. Co-op adds every co-op role and sorts by fight power. Other dungeons build the
 * player's own role. The tutorial and own-role paths trim heroes to the dungeon's hero limit, and
 * the own-role path then adds or swaps in story heroes, or sets an eidolon, for unfinished
 * tutorial dungeons.
 */
using System;
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Fight;

namespace Client.Character
{
    public static class UnityFightRoleProvider
    {
        /// <summary>
        /// 取得当前可以战斗的英雄，并保存在roleList中
        /// </summary>
        /// <param name="roleList"></param>
        public static void GetFightRoleInfoList(DungeonPlayType dungeonType, List<FightRoleInfo> roleList)
        {
            // 新手教学关卡，会创建一个虚拟队伍
            if (!Bean<UserMan>.Instance.HasRole())
            {
                var hostInfo = Singleton<TutorialFakeBattleMan>.Instance.GetRoleInfo();

                var fightInfo = hostInfo.CloneRoleInfo();
                var heroNum = fightInfo.dataHeros.Count;
                var limitHeroNum = CALTAVIA.Fight.StageManager.Instance.CurrentDungeonTemplate.limit_hero_num;
                // A limit of zero or less means no trimming. For example, four heroes with a limit
                // of 3 give RemoveRange(3, 1), keeping heroes 0 to 2.
                if (limitHeroNum > 0)
                    heroNum = limitHeroNum;

                //裁剪掉英雄
                if(fightInfo.dataHeros.Count > heroNum)
                {
                    fightInfo.dataHeros.RemoveRange(heroNum, fightInfo.dataHeros.Count - heroNum);
                }

                roleList.Add(fightInfo);
            }
            else if (DungeonPlayTypeUtility.IsPVP(dungeonType))
            {
                if (DungeonPlayTypeUtility.IsPeakFight(dungeonType))
                {
                    // Peak fights add every attacker before any defender, so attackers take the
                    // lowest indices; other PVP adds exactly one of each, attacker first.
                    for (int i = 0; i < Singleton<DataRun>.Instance.pvp.attackerFightRoleInfos.Count; i++)
                    {
                        roleList.Add(Singleton<DataRun>.Instance.pvp.attackerFightRoleInfos[i]);
                    }
                    for (int i = 0; i < Singleton<DataRun>.Instance.pvp.defenderFightRoleInfos.Count; i++)
                    {
                        roleList.Add(Singleton<DataRun>.Instance.pvp.defenderFightRoleInfos[i]);
                    }
                }
                else
                {
                    roleList.Add(Singleton<DataRun>.Instance.pvp.attackerFightRoleInfo);
                    roleList.Add(Singleton<DataRun>.Instance.pvp.defenderFightRoleInfo);
                }
            }
            else if (DungeonPlayTypeUtility.IsCoopBattle(dungeonType))
            {
                // 多人战斗
                roleList.AddRange(Bean<CoopBattleMan>.Instance.RoleInfos);
                // Sorts the whole list by fight power from highest to lowest, including anything
                // the caller already put in it. List.Sort is not stable, so roles with equal power
                // may come out in any order.
                roleList.Sort((a, b) =>
                {
                    if (a.fightPower > b.fightPower)
                    {
                        return -1;
                    }
                    if (a.fightPower < b.fightPower)
                    {
                        return 1;
                    }
                    return 0;
                });
            }
            else
            {
                var role = FightRoleInfo.CreateSelfRoleInfo(dungeonType);

                var heroNum = role.dataHeros.Count;
                var limitHeroNum = CALTAVIA.Fight.StageManager.Instance.CurrentDungeonTemplate.limit_hero_num;
                if (limitHeroNum > 0)
                    heroNum = limitHeroNum;

                //裁剪掉英雄
                if (role.dataHeros.Count > heroNum)
                {
                    role.dataHeros.RemoveRange(heroNum, role.dataHeros.Count - heroNum);
                }

                // Runs after trimming, so an appended story hero can leave the list one longer
                // than the limit.
                _ModifyHeroTroopAtNewbieDungeon(role);
                roleList.Add(role);
            }
        }

        private static void _ModifyHeroTroopAtNewbieDungeon(FightRoleInfo info)
        {
            var dungeonID = CALTAVIA.Fight.StageManager.Instance.CurrentDungeonID;
            // Once a dungeon is finished, the role is left exactly as built.
            if (Bean<DungeonMan>.Instance.IsFinished(dungeonID)) return;

            var katearieDungeonID = Config.tutorialconst.fake_kate_dungeon_id;
            var eitriDungeonID = Config.tutorialconst.fake_eit_dungeon_id;

            if (dungeonID == katearieDungeonID)
            {
                var fakeHeroID = Config.tutorialconst.fake_kate_hero_id;
                // A hero id of zero or less turns off the swap.
                if (fakeHeroID > 0)
                {
                    var fakeHero = new DataHero(fakeHeroID, 0
                        , Config.tutorialconst.fake_kate_hero_level
                        , 1
                        , 0
                        , Config.tutorialconst.fake_kate_hero_star
                        , 0
                        );
                    fakeHero.isStoryHero = true;
                    fakeHero.SetToNakedAttributes();

                    // With more than two heroes, the second slot is replaced. With two or fewer,
                    // the story hero is appended, so two heroes become three.
                    if (info.dataHeros.Count > 2)
                        info.dataHeros[1] = fakeHero;
                    else
                        info.dataHeros.Add(fakeHero);
                }
            }
            else if (dungeonID == eitriDungeonID)
            {
                var fakeHeroID = Config.tutorialconst.fake_eit_hero_id;
                if (fakeHeroID > 0)
                {
                    var fakeHero = new DataHero(fakeHeroID, 0
                        , Config.tutorialconst.fake_eit_hero_level
                        , 1
                        , 0
                        , Config.tutorialconst.fake_eit_hero_star
                        , 0
                        );
                    fakeHero.isStoryHero = true;
                    fakeHero.SetToNakedAttributes();

                    // The same rule one slot later: with more than three heroes index 2 is
                    // replaced, otherwise the story hero is appended.
                    if (info.dataHeros.Count > 3)
                        info.dataHeros[2] = fakeHero;
                    else
                        info.dataHeros.Add(fakeHero);
                }
            }
            else if(dungeonID == Config.tutorialconst.fake_eidolon_dungeon_id)
            {
                // The eidolon dungeon changes only the eidolon id and level, never the hero list.
                info.eidolonId = Config.tutorialconst.fake_eidolon_id;
                info.eidolonLevel = Config.tutorialconst.fake_eidolon_level;
            }
        }
    }
}
