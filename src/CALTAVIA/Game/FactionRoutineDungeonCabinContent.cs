/*
 * Routine dungeon activity cabin. It shows business hours built by FactionUITool unless the config
 * provides its own text, and takes its badge count from FactionRoutineDungeonMan. After the module
 * lock check it asks the navigation page to return, then opens the chapters window.
 */
using UnityEngine;

using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    public class FactionRoutineDungeonCabinContent: FactionActivityCabinContent {
        //------------------------------------
        // impl. of FactionCabinContent
        //------------------------------------

        public override bool ShallDisplayBusinessHours {
            // Enables the business hours display for this board, which the base class leaves off.
            get {
                return true;
            }
        }

        public override int Headsup {
            get {
                return Bean<FactionRoutineDungeonMan>.Instance.BadgeCount;
            }
        }

        public override string BusinessHoursText {
            get {
                return FactionUITool.RoutineDungeon.FormBusinessHourText();
            }
        }

        //-----------------------------------------
        // impl. of FactionActivityCabinContent
        //-----------------------------------------

        protected override ModuleName Module {
            get {
                return ModuleName.MODULE_FACTION_ROUTINE_DUNGEON;
            }
        }

        protected override void OpenModule() {
            PromisePageReturn();
            Bean<UIMan>.Instance.NavigateShow(new GUIFactionRoutineDungeonChapters.Cmd(), null);
        }
    }
}
