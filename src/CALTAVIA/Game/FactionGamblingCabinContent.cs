/*
 * Gambling activity cabin. It always reports available, takes its badge count from
 * FactionGamblingMan and is locked by the faction gambling module. Opening it navigates to the
 * gambling window without asking the navigation page to return.
 */
using UnityEngine;

using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    public class FactionGamblingCabinContent: FactionActivityCabinContent {
        //----------------------------------
        // impl. of FactionCabinContent
        //----------------------------------

        public override bool Available {
            get {
                return true;
            }
        }

        public override int Headsup {
            get {
                // The badge count is whatever hint count the gambling manager reports at read
                // time.
                return Bean<FactionGamblingMan>.Instance.FactionGamblingHintCount();
            }
        }

        //-----------------------------------------
        // impl. of FactionActivityCabinContent
        //-----------------------------------------

        protected override ModuleName Module {
            get {
                return ModuleName.MODULE_FACTION_GAMBLING;
            }
        }

        protected override void OpenModule() {
            Bean<UIMan>.Instance.NavigateShow(new GUIFactionGambling.Cmd(), null);
        }
    }
}
