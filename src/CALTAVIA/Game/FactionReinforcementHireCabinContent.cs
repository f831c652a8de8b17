/*
 * Reinforcement hire activity cabin. It takes its badge count from FactionReinforcementTools, is
 * locked by the reinforcement module, and promises the navigation page's return before showing the
 * reinforcement list.
 */
using UnityEngine;

using CALTAVIA.Unity;

namespace CALTAVIA.Game {
	public class FactionReinforcementHireCabinContent: FactionActivityCabinContent {
		public override int Headsup {
			get {
				return FactionReinforcementTools.GetNumOfNewIndicator();
			}
		}

		protected override ModuleName Module {
			get {
				return ModuleName.MODULE_NAME_FACTION_REINFORCEMENT;
			}
		}

		protected override void OpenModule() {
			PromisePageReturn();
			FactionReinforcementTools.OpenFactionReinforceList();
		}
	}
}
