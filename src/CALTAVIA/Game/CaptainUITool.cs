/*
 * Opens captain screens and works out what a captain reborn gives back. The info helper records
 * the captain id on the captain manager before navigating to the info screen.
 * GetBonusesOfCaptainReborn turns the captain's earned level experience into experience items and
 * adds the costs of every grade reached so far. It then passes the list through MergeBonuses,
 * which sums duplicate entries, drops zero counts and keeps first-seen order.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class CaptainUITool
    {
        /// <summary>
        /// 跳转到武将界面(能力入口)
        /// </summary>
        public static void OpenCaptainPage()
        {
            Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdCaptain), null );   
        }


        public static void OpenCaptainInfoById(int captainId)
        {
            // Unknown ids return null and open nothing.
            var captain = Bean<CaptainMan>.Instance.GetDataCaptain(captainId);
            if (captain != null)
                OpenCaptainInfo(captain);
        }

        public static void OpenCaptainInfo(DataCaptain dataCaptain)
        {
            if (dataCaptain == null)
                return;
            // Stored before navigating, so the id is already set when the info screen is shown.
            Bean<CaptainMan>.Instance.CaptainIdForCaptainInfo = dataCaptain.CaptainId;
            Bean<UIMan>.Instance.NavigateShow(new GUICaptainInfo.Cmd
            {
                captain = dataCaptain
            }, null);
        }

        /// <summary>
        /// 作为重生返还材料计算1
        /// </summary>
        /// <param name="captain"></param>
        /// <returns></returns>
        public static List<ConfBonus> GetBonusesOfCaptainReborn(DataCaptain captain)
        {
            List<ConfBonus> confBonusesLv = new List<ConfBonus>();
            // Experience to repay as items; it is spent greedily across the element's item confs
            // in the order they enumerate.
            int count = CaptainTool.LevelUpFromBornExpNeed(captain);
            using (var confs = Bean<CaptainMan>.Instance.GetHeroElementRelatedCaptainItemConfs(captain.HeroElement))
            {
                if (confs.Count > 0)
                {
                    var itEnumerator = confs.GetEnumerator();
                    // Stops once no experience is left or the confs run out; a remainder smaller
                    // than every item's exp is not returned.
                    while (count > 0 && itEnumerator.MoveNext())
                    {
                        ConfItemCaptain conf = itEnumerator.Current;
                        // Confs with zero exp are skipped, which also avoids dividing by zero.
                        if (conf.exp > 0)
                        {
                            // Integer division: with 1250 exp and an item worth 500, two items are
                            // returned and 250 carries to the next conf; an item worth 1000
                            // against 250 gives zero and adds no entry.
                            int itemCount = count / conf.exp;
                            count -= itemCount * conf.exp;
                            if (itemCount > 0)
                            {
                                var confBonusLv = new ConfBonus
                                {
                                    bonus_type = EGoodsType.GOODS_ITEM,
                                    bonus_count = itemCount,
                                    bonus_id = conf.id,
                                };
                                confBonusesLv.Add(confBonusLv);
                            }
                        }
                    }   
                }
            }

            int money = 0;
            int cash = 0;
            int mysMoney = 0;

            var confUpgrade = captain.UpgradeConf;
            if (confUpgrade != null && confUpgrade.grade_infos != null)
            {
                var gradeInfosCount = confUpgrade.grade_infos.Length;
                // Grades 0 through the captain's current grade are counted, capped by the table
                // length; grade 2 sums the costs of entries 0, 1 and 2.
                for (int i = 0; i <= captain.grade && i < gradeInfosCount; ++i)
                {
                    var confGrade = Config.Get<ConfCaptainGrade>(confUpgrade.grade_infos[i]);
                    if (confGrade != null)
                    {
                        foreach (var cost in confGrade.upgrade_costs)
                        {
                            // Currency costs are summed into three totals and added once at the
                            // end; item and hero costs become entries at once, possibly repeated
                            // across grades, which the merge combines; other cost types are
                            // ignored.
                            if (cost.cost_type == EGoodsType.GOODS_CASH)
                                cash += cost.cost_count;
                            else if (cost.cost_type == EGoodsType.GOODS_MONEY)
                                money += cost.cost_count;
                            else if (cost.cost_type == EGoodsType.GOODS_MYSTERIOUS_MONEY)
                                mysMoney += cost.cost_count;
                            else if (cost.cost_type == EGoodsType.GOODS_ITEM)
                            {
                                var confBonus = new ConfBonus
                                {
                                    bonus_type = EGoodsType.GOODS_ITEM,
                                    bonus_count = cost.cost_count,
                                    bonus_id = cost.cost_id,
                                };
                                confBonusesLv.Add(confBonus);
                            }
                            else if (cost.cost_type == EGoodsType.GOODS_HERO)
                            {
                                var confBonus = new ConfBonus
                                {
                                    bonus_type = EGoodsType.GOODS_HERO,
                                    bonus_count = cost.cost_count,
                                    bonus_id = cost.cost_id,
                                };
                                confBonusesLv.Add(confBonus);
                            }
                        }
                    }
                }
            }

            // Only positive totals are added, each with id 0 so every currency forms its own merge
            // key.
            if (money > 0)
            {
                var confBonus = new ConfBonus
                {
                    bonus_type = EGoodsType.GOODS_MONEY,
                    bonus_id = 0,
                    bonus_count = money,
                };
                confBonusesLv.Add(confBonus);
            }

            if (cash > 0)
            {
                var confBonus = new ConfBonus
                {
                    bonus_type = EGoodsType.GOODS_CASH,
                    bonus_id = 0,
                    bonus_count = cash,
                };
                confBonusesLv.Add(confBonus);
            }
            if (mysMoney > 0)
            {
                var confBonus = new ConfBonus
                {
                    bonus_type = EGoodsType.GOODS_MYSTERIOUS_MONEY,
                    bonus_id = 0,
                    bonus_count = mysMoney,
                };
                confBonusesLv.Add(confBonus);
            }
            return MergeBonuses(confBonusesLv);
        }



        /// <summary>
        /// Works on a new list of copies, so the summing below does not change the caller's
        /// entries.
        /// </summary>
        public static List<ConfBonus> MergeBonuses(List<ConfBonus> bonuses)
        {
            List<ConfBonus> bonusesMerge = new List<ConfBonus>();
            int totalCount = bonuses.Count;
            for (int i = 0; i < totalCount; ++i)
            {
                bonusesMerge.Add(new ConfBonus
                    {
                        bonus_type = bonuses[i].bonus_type,
                        bonus_id = bonuses[i].bonus_id,
                        bonus_count = bonuses[i].bonus_count
                    });
            }

            // The first occurrence of each type and id pair absorbs the counts of later matches,
            // which are nulled; item 5 with count 3 at index 0 and 2 at index 2 leaves index 0 at
            // 5 and index 2 null.
            for (int i = 0; i < totalCount; ++i)
            {
                if (bonusesMerge[i] == null)
                    continue;
                ConfBonus anchor = bonusesMerge[i];
                for (int j = i + 1; j < totalCount; ++j)
                {
                    if (bonusesMerge[j] == null)
                        continue;
                    ConfBonus target = bonusesMerge[j];
                    if (anchor.bonus_type == target.bonus_type && anchor.bonus_id == target.bonus_id)
                    {
                        anchor.bonus_count += target.bonus_count;
                        bonusesMerge[j] = null;
                    }
                }
            }
            // Entries whose summed count is zero are dropped as well.
            for (int i = 0; i < totalCount; ++i)
            {
                if (bonusesMerge[i] != null && bonusesMerge[i].bonus_count == 0)
                {
                    bonusesMerge[i] = null;
                }
            }
            // Compacts by pulling the next non-null entry into each gap, keeping order; once no
            // entry remains after a gap, everything after it is null.
            for (int i = 0; i < totalCount; ++i)
            {
                if (bonusesMerge[i] == null)
                {
                    int pos = i + 1;
                    while (pos < totalCount && bonusesMerge[pos] == null)
                        ++pos;
                    if (pos >= totalCount)
                        break;
                    bonusesMerge[i] = bonusesMerge[pos];
                    bonusesMerge[pos] = null;
                }
            }
            // Trims only the trailing nulls left by the compaction, stopping at the last real
            // entry.
            for (int i = totalCount - 1; i >= 0; --i)
            {
                if (bonusesMerge[i] == null)
                    bonusesMerge.RemoveAt(i);
                else
                    break;
            }
            return bonusesMerge;
        }
    }
}
