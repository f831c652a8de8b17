/*
 * Concrete main-town appeals, one per supported activity. Each decides through its ShouldAppeal
 * getter whether its activity needs the player's attention, and through Direct which screen or
 * module to open. Most checks first require a module to be unlocked and then ask the owning
 * manager or a Lua function. The eidolon appeal keeps state between checks: it caches the award
 * index, a countdown goal and the bonus goods returned from Lua, and derives its icon and text
 * from them.
 */
using UnityEngine;

namespace CALTAVIA
{
    public class CrystalTransportAppeal : ActivityAppeal
    {
        public CrystalTransportAppeal(ConfActivityAppeal conf)
            : base(conf)
        {
        }

        public override bool ShouldAppeal
        {
            get
            {
                // Always false, so the manager never selects this appeal and never reaches its
                // empty Direct.
                return false;
            }
        }

        public override void Direct()
        {
        }
    }

    public class FactionWarAppeal : ActivityAppeal
    {
        public FactionWarAppeal(ConfActivityAppeal conf)
            : base(conf)
        {
        }

        public override bool ShouldAppeal
        {
            get
            {
                // The unlock check runs first, so the report query is made only once the faction
                // war module is open.
                if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_FACTION_WAR))
                {
                    return false;
                }
                return Bean<FactionWarMan>.Instance.CanShowReportInMainTown();
            }
        }

        public override void Direct()
        {
            Singleton<VirtualUIMan>.Instance.ShowUI(CmdID.CmdFactionWarReportsMainTown);
        }
    }

    public class ServerBattleAppeal : ActivityAppeal
    {
        public ServerBattleAppeal(ConfActivityAppeal conf)
            : base(conf)
        {
        }

        public override bool ShouldAppeal
        {
            get
            {
                return Bean<ServerBattleMan>.Instance.CanShowReportInMainTown();
            }
        }

        public override void Direct()
        {
            Singleton<VirtualUIMan>.Instance.ShowUI(CmdID.CmdServerBattleOnceReport);
        }
    }

    public class EidolonAppeal : ActivityAppeal
    {
        /// <summary>
        /// Zero means no pending award; a positive index makes the appeal active and drives
        /// SpritePath and AppealText.
        /// </summary>
        private int awardIndex = 0;
        /// <summary>
        /// The time, in TimeMan.Now terms, when the pending reward becomes claimable; zero when it
        /// is already claimable.
        /// </summary>
        private long countDownGoal = 0;
        private EGoodsType bonusType;
        private int bonusId;

        public EidolonAppeal(ConfActivityAppeal conf)
            : base(conf)
        {
        }

        public override double RefreshInterval
        {
            get
            {
                // While a countdown is still running, the appeal asks to be checked every second
                // so the displayed timer stays current.
                if (awardIndex > 0 && countDownGoal > 0 && countDownGoal > Bean<TimeMan>.Instance.Now)
                {
                    return 1.0;
                }
                return base.RefreshInterval;
            }
        }

        public override bool ShouldAppeal
        {
            get
            {
                // Fast path: a running countdown keeps the appeal on without calling Lua again;
                // once it expires, or when there is no countdown, the state is rebuilt below.
                if (awardIndex > 0 && countDownGoal > 0 && countDownGoal > Bean<TimeMan>.Instance.Now)
                {
                    return true;
                }
                // Reset first so that a missing or malformed Lua result leaves the appeal
                // inactive.
                awardIndex = 0;
                var result = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.ActivityMan", "GetFortuneSecondAwardedIndexAndRestTime");
                // Lua returns four numbers as doubles, in the order award index, remaining
                // seconds, goods type and goods id, hence the double-then-int casts.
                if (result != null && result.Length == 4)
                {
                    awardIndex = (int)(double)result[0];
                    var remainingTime = (int)(double)result[1];
                    bonusType = (EGoodsType)(int)(double)result[2];
                    bonusId = (int)(double)result[3];
                    if (awardIndex > 0)
                    {
                        // Example: Now 1000 and remaining 90 give a goal of 1090; a remaining time
                        // of 0 or less means the reward is ready, which is recorded as a zero
                        // goal.
                        if (remainingTime > 0)
                            countDownGoal = Bean<TimeMan>.Instance.Now + remainingTime;
                        else
                            countDownGoal = 0;
                    }
                }
                return awardIndex > 0;
            }
        }

        public override string SpritePath
        {
            get
            {
                // Replaces the configured sprite with the bonus item's icon; with no pending award
                // there is no sprite.
                if (awardIndex > 0)
                {
                    return GetBonusIcon();
                }
                return null;
            }
        }

        public override string AppealText
        {
            get
            {
                if (awardIndex > 0)
                {
                    // Seconds left: a goal of 1090 at Now 1030 gives 60, formatted as minutes and
                    // seconds, while 3600 or more switches to hours, minutes and seconds.
                    var countDown = (int)(countDownGoal - Bean<TimeMan>.Instance.Now);
                    string name = GetBonusName();
                    if(countDown > 0)
                    {
                        return Locale.L("ui.maintown.system.countdown.secondlogin", name, countDown >= 3600 ? TimeUtil.FormatTimeSpanDetailByHMS(countDown) : TimeUtil.FormatTimeSpanDetailByMS(countDown));
                    }
                    else
                    {
                        // A non-positive countdown, including a zero goal, selects the
                        // ready-to-claim text.
                        return Locale.L("ui.maintown.system.countdown.secondlogin.get", new object[] { name });
                    }
                }

                return "";
            }
        }

        public override void Direct()
        {
            Singleton<VirtualUIMan>.Instance.OpenModule(ModuleName.MODULE_NAME_SECOND_LOGIN);
        }

        private string GetBonusName()
        {
            return Bean<ItemMan>.Instance.GoodsDesc(bonusType, bonusId, 0, false);
        }

        private string GetBonusIcon()
        {
            // Only eidolon and hero goods have icon lookups; other goods types, ids of zero or
            // less, or missing config entries give null.
            if (bonusId > 0)
            {
                if (bonusType == EGoodsType.GOODS_EIDOLON)
                {
                    var confEidolon = Config.Get<ConfEidolon>(bonusId);
                    if (confEidolon != null)
                        return confEidolon.icon_path;
                }
                else if (bonusType == EGoodsType.GOODS_HERO)
                {
                    var confHero = Config.Get<ConfHero>(bonusId);
                    if (confHero != null)
                        return confHero.MainIcon;
                }
            }
            return null;
        }
    }

    public class FarmHarvestAppeal : ActivityAppeal
    {
        public FarmHarvestAppeal(ConfActivityAppeal conf)
            : base(conf)
        {
        }

        public override bool ShouldAppeal
        {
            get
            {
                if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_FARM))
                {
                    return false;
                }

                // Active as soon as any farm area is in the harvest state; an empty area list
                // gives false.
                var allDidi = Bean<FarmMan>.Instance.FarmData.allAreaList;
                for(int i = 0, c = allDidi.Count; i < c; ++i)
                {
                    if (allDidi[i].State == DataFarmRun.FarmState.FS_HARVEST)
                        return true;
                }
                return false;
            }
        }

        public override void Direct()
        {
            Singleton<VirtualUIMan>.Instance.OpenModule(ModuleName.MODULE_NAME_FARM);
        }
    }

    public class WorldBossActivityAppeal : ActivityAppeal
    {
        public WorldBossActivityAppeal(ConfActivityAppeal conf)
            : base(conf)
        {
        }

        public override bool ShouldAppeal
        {
            get
            {
                if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_WORLD_BOSS))
                    return false;
                var result = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.WorldBossMan", "GetActivityAppealAvailable");
                // The Lua call must return exactly one value, a boolean; a result of any other
                // length counts as unavailable.
                if(result != null && 1 == result.Length)
                {
                    return (bool)result[0];
                }
                return false;
            }
        }

        public override void Direct()
        {
            Singleton<VirtualUIMan>.Instance.OpenModule(ModuleName.MODULE_NAME_WORLD_BOSS);
        }
    }

    public class TournamentAppeal : ActivityAppeal
    {
        public TournamentAppeal(ConfActivityAppeal conf)
            : base(conf)
        {
        }

        public override bool ShouldAppeal
        {
            get
            {
                // All three must hold: fighting is allowed, challenges are left, and the current
                // time of day is past the fight end time.
                return Bean<TournamentMan>.Instance.CanFight() && Bean<TournamentMan>.Instance.GetChallengeCount() > 0 && Bean<TimeMan>.Instance.TimeOfDay() > Bean<TournamentMan>.Instance.FightEndTimeSpan;
            }
        }

        public override void Direct()
        {
            Singleton<VirtualUIMan>.Instance.OpenModule(ModuleName.MODULE_TOURNAMENT);
        }
    }
}
