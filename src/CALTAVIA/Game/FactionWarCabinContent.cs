/*
 * Faction war activity cabin. It is always available and shows a badge of 1 or 0 from
 * FactionWarMan state. Opening it leads to the war area, the enrolment window or a cross-server
 * message, depending on eligibility and timing.
 */
using UnityEngine;

using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    public class FactionWarCabinContent: FactionActivityCabinContent {
        //---------------------
        //@ impl. of FactionCabinContent
        //---------------------

        public override bool Available {
            get {
                return true;
            }
        }

        public override int Headsup {
            get {
                // The badge is 0 unless normal war entry is allowed and the war module is
                // unlocked. Then, having applied this season, a new battle record, a claimable
                // achievement award or a free resource point slot gives 1. Without an application,
                // the ability to apply gives 1.
                if(Bean<FactionWarMan>.Instance.CanEnterNormalWar) {
                    bool unlocked = Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_FACTION_WAR);
                    bool appliedSeason = Bean<FactionWarMan>.Instance.AppliedCurSeason;
                    bool newBattleReocrd = Bean<FactionWarMan>.Instance.HasNewBattleRecord;
                    bool rewardable = Bean<FactionWarMan>.Instance.CanGetAchievementAward();
                    bool appliedable = Bean<FactionWarMan>.Instance.CanApplyFactionWar();
                    bool resrcSlot = Bean<FactionWarMan>.Instance.ResrcPtSlotAvailable;
                    if(unlocked) {
                        if(appliedSeason) {
                            if(newBattleReocrd || rewardable || resrcSlot) return 1;
                        } else if(appliedable) return 1;
                    }
                    return 0;
                }
                return 0;
            }
        }

        //-----------------------
        //@ impl. of FactionActivityCabinContent
        //-----------------------
        protected override ModuleName Module {
            get {
                return ModuleName.MODULE_FACTION_WAR;
            }
        }

        protected override void OpenModule() {
            if(!Bean<FactionWarMan>.Instance.CanEnterNormalWar) {
                // Users who cannot enter the normal war get only a localized message, and no
                // window opens.
                Singleton<VirtualUIMan>.Instance.ShowMessage(Locale.L("ui.GuildWar.please.attend.cross.server"));
            }else {
                long now = Bean<TimeMan>.Instance.Now;
                // Since && binds tighter than ||, this reads as (inside the war date period and
                // applied this season) or CSQualifiedButInNormalRound. Every other case goes to
                // the enrolment window.
                if(Bean<FactionWarMan>.Instance.WarDatePeriod.Within(now) && Bean<FactionWarMan>.Instance.AppliedCurSeason || Bean<FactionWarMan>.Instance.CSQualifiedButInNormalRound) {   //有资格但没报名不用处理
                    PromisePageReturn();
                    Bean<UIMan>.Instance.NavigateShow(new GUIFactionWarArea.Cmd(), null);
                }else {
                    PromisePageReturn();
                    Bean<UIMan>.Instance.NavigateShow(new GUIFactionWarEnroll.Cmd(false), null);
                }
            }
        }
    }
}
