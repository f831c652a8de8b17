/*
 * Measures what the player gained over a stretch of play. It snapshots role currencies, exp,
 * level, VIP exp and faction values before and after, and turns each rise into a ConfBonus. The
 * constructor takes the first snapshot. StopTrack, Dispose or the first step through
 * ChangedAwardList takes the second, so a using block can wrap the tracked action. Gains that
 * aren't diffed from the role, such as spirit or stamina, are pushed in through
 * SynSpecificalBonusChanged. Only rises are reported: a value that falls or stays the same yields
 * nothing.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class AwardsTracker : System.IDisposable
    {
        /// <summary>
        /// StartTrack fills these. Each has a matching new* field filled by StopTrack, and
        /// HasChanged and ChangedAwardList compare the two fields of each pair.
        /// </summary>
        private long oldmoney;
        private int oldcash;
        private long oldexp;
        private int oldlevel;
        private int oldactivitypoint;
        private int oldachievementpoint;
        private int oldtowermoney;
        private int oldarenamoney;
        private int oldcrossserverbattlehonor;
        private int oldcrossserverbattlebattlevalue;
        private int oldmysteriousmoney;
        private int oldSuperWeaponMoney;
        private int oldStockFund;
        private int oldPetCoin;
        private int oldviptotalexp;
        private int oldfactiontechpoint;
        private int oldeidolonactivationcoin;
        private int oldgemcoin;
        private long oldfactionfund;
        private long oldfactionmoney;
        private int oldfactionwarscore;
        private long oldtowerpoint;
        private int oldsummoncoin;


        /// <summary>
        /// These are zero until the first StopTrack, so HasChanged read before then compares
        /// against zero and is false whenever the snapshot holds no negative values. A later
        /// StartTrack leaves them holding the previous closing values.
        /// </summary>
        private long newmoney;
        private int newcash;
        private long newexp;
        private int newlevel;
        private int newactivitypoint;
        private int newachievementpoint;
        private int newtowermoney;
        private int newarenamoney;
        private int newcrossserverbattlehonor;
        private int newcrossserverbattlebattlevalue;
        private int newmysteriousmoney;
        private int newSuperWeaponMoney;
        private int newStockFund;
        private int newPetCoin;
        private int newviptotalexp;
        private int newfactiontechpoint;
        private int neweidolonactivationcoin;
        private int newgemcoin;
        private long newfactionfund;
        private long newfactionmoney;
        private int newfactionwarscore;
        private long newtowerpoint;
        private int newsummoncoin;



        /// <summary>
        /// These are gains reported from outside rather than read from the role. StartTrack zeroes
        /// them, and a new report for a type overwrites the last one instead of adding to it.
        /// </summary>
        private int changedspirit;
        private int changedstamina;
        private int changedskillpoint;
        private int changedpopularizingpoint;
        private int superWeaponMoney;
        /// <summary>
        /// True between StartTrack and StopTrack. ChangedAwardList reads it so that it takes the
        /// closing snapshot only once.
        /// </summary>
        private bool tracking;

        /// <summary>
        /// Set through SynSpecificalBonusChanged like the counts above. HasChanged checks it on its
        /// own, and ChangedAwardList reports it as a GOODS_ITEM entry rather than a currency.
        /// </summary>
        private int changedFactionGambling;

        /// <summary>
        /// The opening snapshot is taken at once, so creating the tracker marks the start of the
        /// measured stretch.
        /// </summary>
        public AwardsTracker()
        {
            StartTrack();
        }

        /// <summary>
        /// Restarts tracking: zeroes the pushed-in counts and copies the current values into the
        /// old* fields. The role, VIPMan, LocalUserFactionMan and FactionWarMan must all be
        /// readable here. The new* fields are not touched.
        /// </summary>
        public void StartTrack()
        {
            tracking = true;
            changedspirit = 0;
            changedstamina = 0;
            changedskillpoint = 0;
            changedpopularizingpoint = 0;

            var r = Singleton<DataRun>.Instance.role;
            oldmoney = r.money;
            oldcash = r.cash;
            oldlevel = r.level;
            oldexp = r.exp;
            oldactivitypoint = r.activity_point;
            oldachievementpoint = r.achievement_point;
            oldarenamoney = r.athleticsMoney;
            oldtowermoney = r.towerMoney;
            oldmysteriousmoney = r.mysteriousMoney;
            oldSuperWeaponMoney = r.superWeaponMoney;
            oldStockFund = r.stockFund;
            oldPetCoin = r.petCoin;
            oldcrossserverbattlehonor = r.crossServerBattleHonor;
            oldcrossserverbattlebattlevalue = r.crossServerBattleBattleValue;
            // VIP progress becomes one number: the figure VIPMan gives for the current VIP level
            // plus the current VIP exp. StopTrack builds the same sum, so the two snapshots
            // compare like for like across a VIP level change.
            oldviptotalexp = Bean<VIPMan>.Instance.GetReqExpTotalExpByLevel(Bean<VIPMan>.Instance.GetVIPLevel()) + Bean<VIPMan>.Instance.GetVIPExp();
            oldfactiontechpoint = r.factionTechPoint;
            oldeidolonactivationcoin = r.eidolonActivationCoin;
            oldfactionmoney = r.factionMoney;
            oldgemcoin = r.gemCoin;
            oldsummoncoin = r.summon_coin;
            // Outside a faction the fund counts as 0. Joining one between the snapshots shows the
            // whole fund as a gain, and leaving one shows nothing, because drops aren't reported.
            if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
            {
                oldfactionfund = Bean<LocalUserFactionMan>.Instance.MyFaction.Funds;
            }
            else
            {
                oldfactionfund = 0;
            }
            oldfactionwarscore = Bean<FactionWarMan>.Instance.CurScore;
            oldtowerpoint = r.tower_point;
            changedFactionGambling = 0;
        }

        /// <summary>
        /// Takes the closing snapshot from the same sources, and in the same form, as StartTrack.
        /// The pushed-in counts are left alone, so reports made before this call still count.
        /// </summary>
        public void StopTrack()
        {
            tracking = false;
            var r = Singleton<DataRun>.Instance.role;
            newmoney = r.money;
            newcash = r.cash;
            newlevel = r.level;
            newexp = r.exp;
            newactivitypoint = r.activity_point;
            newachievementpoint = r.achievement_point;
            newarenamoney = r.athleticsMoney;
            newtowermoney = r.towerMoney;
            newmysteriousmoney = r.mysteriousMoney;
            newSuperWeaponMoney = r.superWeaponMoney;
            newStockFund = r.stockFund;
            newPetCoin = r.petCoin;
            newcrossserverbattlehonor = r.crossServerBattleHonor;
            newcrossserverbattlebattlevalue = r.crossServerBattleBattleValue;
            newviptotalexp = Bean<VIPMan>.Instance.GetReqExpTotalExpByLevel(Bean<VIPMan>.Instance.GetVIPLevel()) + Bean<VIPMan>.Instance.GetVIPExp();
            newfactiontechpoint = r.factionTechPoint;
            neweidolonactivationcoin = r.eidolonActivationCoin;
            newgemcoin = r.gemCoin;
            newfactionmoney = r.factionMoney;
            newsummoncoin = r.summon_coin;
            if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
            {
                newfactionfund = Bean<LocalUserFactionMan>.Instance.MyFaction.Funds;
            }
            else
            {
                newfactionfund = 0;
            }
            newfactionwarscore = Bean<FactionWarMan>.Instance.CurScore;
            newtowerpoint = r.tower_point;
        }

        /// <summary>
        /// Records a gain for a goods type the role snapshot doesn't cover, with type cast to
        /// EGoodsType. Types other than the five cases below are ignored. Example: reporting
        /// GOODS_SPIRIT with 5 and then with 3 leaves 3, and a count of zero or less later counts
        /// as no gain.
        /// </summary>
        public void SynSpecificalBonusChanged(int type, int count)
        {
            switch ((EGoodsType)type)
            {
                case EGoodsType.GOODS_SPIRIT:
                    changedspirit = count;
                    break;
                case EGoodsType.GOODS_STAMINA:
                    changedstamina = count;
                    break;
                case EGoodsType.GOODS_SKILL_POINT:
                    changedskillpoint = count;
                    break;
                case EGoodsType.GOODS_POPULARIZING_POINT:
                    changedpopularizingpoint = count;
                    break;
                case EGoodsType.GOODS_FACTION_GAMBLING:
                    changedFactionGambling = count;
                    break;
            }
        }

        /// <summary>
        /// Takes the closing snapshot, so a using block around the tracked action ends tracking at
        /// its closing brace. StartTrack can still restart tracking afterwards.
        /// </summary>
        public void Dispose()
        {
            this.StopTrack();
        }

        /// <summary>
        /// True when any old/new pair rose, any pushed-in count is positive, or a faction gambling
        /// count was reported. It only compares fields and never snapshots, so it reflects the last
        /// StopTrack. Example: cash 100 to 100 and money 500 to 520 gives true on money alone.
        /// </summary>
        public bool HasChanged
        {
            get
            {
                return !(newmoney <= oldmoney && newcash <= oldcash && newlevel <= oldlevel && newexp <= oldexp && newactivitypoint <= oldactivitypoint
                    && newachievementpoint <= oldachievementpoint && newtowermoney <= oldtowermoney && newarenamoney <= oldarenamoney
                    && newcrossserverbattlehonor <= oldcrossserverbattlehonor
                    && newcrossserverbattlebattlevalue <= oldcrossserverbattlebattlevalue
                    && changedspirit <= 0 && changedstamina <= 0 && changedskillpoint <= 0 && changedpopularizingpoint <= 0 && newmysteriousmoney <= oldmysteriousmoney
                    && newviptotalexp <= oldviptotalexp
                    && newfactiontechpoint <= oldfactiontechpoint
                    && neweidolonactivationcoin <= oldeidolonactivationcoin
                    && newgemcoin <= oldgemcoin
                    && newfactionfund <= oldfactionfund
                    && newfactionmoney <= oldfactionmoney
                    && newfactionwarscore <= oldfactionwarscore
                    && newSuperWeaponMoney <= oldSuperWeaponMoney
                    && newtowerpoint <= oldtowerpoint
                    && newsummoncoin <= oldsummoncoin
                    && newStockFund <= oldStockFund
                    && newPetCoin <= oldPetCoin)
                    || changedFactionGambling > 0;
            }
        }

        /// <summary>
        /// Yields one ConfBonus per value that rose, in the fixed order of the checks below. As an
        /// iterator, nothing runs at the call; the closing snapshot is taken at the first MoveNext,
        /// and only if tracking is still on. A later enumeration reuses that snapshot, and the
        /// sequence is empty when HasChanged is false.
        /// </summary>
        public IEnumerable<ConfBonus> ChangedAwardList()
        {
            if (tracking)
            {
                this.StopTrack();
            }
            if (this.HasChanged)
            {
                // Example: cash 100 before and 250 after yields GOODS_CASH with a count of 150.
                if (newcash > oldcash)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_CASH, oldcash, newcash, 0);
                }

                if (newmoney > oldmoney)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_MONEY, (int)oldmoney, (int)newmoney, 0);
                }

                if (newactivitypoint > oldactivitypoint)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_ACTIVITY_POINT, oldactivitypoint, newactivitypoint, 0);
                }

                if (newachievementpoint > oldachievementpoint)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_ACHIEVEMENT_POINT, oldachievementpoint, newachievementpoint, 0);
                }

                if (newtowermoney > oldtowermoney)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_TOWER_MONEY, oldtowermoney, newtowermoney, 0);
                }
                if (newtowerpoint > oldtowerpoint)
                {
                    // The tower point pair goes through CreateBonusItemLong, which subtracts in
                    // long and casts only the difference.
                    yield return CreateBonusItemLong(EGoodsType.GOODS_TOWER_POINT, oldtowerpoint, newtowerpoint, 0);
                }
                if (newarenamoney > oldarenamoney)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_ARENA_MONEY, oldarenamoney, newarenamoney, 0);
                }
                // The pushed-in counts are passed with 0 as the old value, so the reported count
                // is the count itself.
                if (changedspirit > 0)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_SPIRIT, 0, changedspirit, 0);
                }
                if (changedstamina > 0)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_STAMINA, 0, changedstamina, 0);
                }
                if (changedskillpoint > 0)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_SKILL_POINT, 0, changedskillpoint, 0);
                }
                if (changedpopularizingpoint > 0)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_POPULARIZING_POINT, 0, changedpopularizingpoint, 0);
                }
                if (newmysteriousmoney > oldmysteriousmoney)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_MYSTERIOUS_MONEY, oldmysteriousmoney, newmysteriousmoney, 0);
                }

                if (newSuperWeaponMoney > oldSuperWeaponMoney)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_SUPERWEAPON_SHOP_MONEY, oldSuperWeaponMoney, newSuperWeaponMoney, 0);
                }
                if (newStockFund > oldStockFund)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_STOCK_FUND, oldStockFund, newStockFund, 0);
                }

                if (newPetCoin > oldPetCoin)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_PET_COIN, oldPetCoin, newPetCoin, 0);
                }

                if (newviptotalexp > oldviptotalexp)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_VIP_EXP, oldviptotalexp, newviptotalexp, 0);
                }
                if (newcrossserverbattlehonor > oldcrossserverbattlehonor)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_HONOUR_POINT, oldcrossserverbattlehonor, newcrossserverbattlehonor, 0);
                }

                if (newfactiontechpoint > oldfactiontechpoint)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_FACTION_TECH_POINT, oldfactiontechpoint, newfactiontechpoint, 0);
                }

                if (neweidolonactivationcoin > oldeidolonactivationcoin)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN, oldeidolonactivationcoin, neweidolonactivationcoin, 0);
                }

                
                // A level-up enters this branch even when newexp is not above oldexp. Without one,
                // the gain is newexp minus oldexp: 40 to 65 gives 25.
                if (newlevel > oldlevel || newexp > oldexp)
                {
                    var exp = newexp;
                    // 如果升级了,加上升级奖励
                    if (newlevel > oldlevel)
                    {
                        // Adds the config exp of each level passed, oldlevel through newlevel
                        // minus one, to a copy of newexp, so the bonus spans the level-up and
                        // every enumeration of the list reports the same. Example: old exp
                        // 80 at level 3, level 3 needing 100, new exp 30 at level 4 gives
                        // 30+100-80 = 50. Missing configs add nothing.
                        for (int i = oldlevel; i < newlevel; i++)
                        {
                            var conf = Config.Get<ConfRoleLevelExp>(i, true);
                            if (conf != null)
                            {
                                exp += (int)conf.exp;
                            }
                        }
                    }
                    yield return CreateBonusItem(EGoodsType.GOODS_EXP, (int)oldexp, (int)exp, 0);
                }

                if (newfactionfund > oldfactionfund)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_FACTION_FUNDS, (int)oldfactionfund, (int)newfactionfund, 0);
                }
                if (newfactionmoney > oldfactionmoney)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_FACTION_MONEY, (int)oldfactionmoney, (int)newfactionmoney, 0);
                }
                if (newfactionwarscore > oldfactionwarscore)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_FACTION_WAR_SCORE, oldfactionwarscore, newfactionwarscore, 0);
                }

                if (newsummoncoin > oldsummoncoin)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_SUMMON_COIN, oldsummoncoin, newsummoncoin, 0);
                }

                // The gambling count goes out as a GOODS_ITEM entry, with a fixed item id in
                // bonus_id.
                if (changedFactionGambling > 0)
                {
                    yield return CreateBonusItem(EGoodsType.GOODS_ITEM, 0, changedFactionGambling, 440054);
                }
            }
        }

        /// <summary>
        /// The count is newValue minus oldValue, and id goes into bonus_id. Every caller except the
        /// exp one passes either a pair already checked to have risen or 0 with a positive count,
        /// so those counts are above zero.
        /// </summary>
        private ConfBonus CreateBonusItem(EGoodsType bonusType, int oldValue, int newValue, int id = 0)
        {
            var bonusItem = new ConfBonus();
            bonusItem.bonus_type = bonusType;
            bonusItem.bonus_count = newValue - oldValue;
            bonusItem.bonus_id = id;
            return bonusItem;
        }

        /// <summary>
        /// Subtracts in long and casts only the difference, so large values work as long as their
        /// gap fits in an int. Example: 3000000000 to 3000000500 gives 500.
        /// </summary>
        private ConfBonus CreateBonusItemLong(EGoodsType bonusType, long oldValue, long newValue, int id = 0)
        {
            var bonusItem = new ConfBonus();
            bonusItem.bonus_type = bonusType;
            bonusItem.bonus_count = (int)(newValue - oldValue);
            bonusItem.bonus_id = id;
            return bonusItem;
        }
    }
}
