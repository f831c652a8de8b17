/*
 * Cabin entry for crystal transport that is always available and shows the tracker's new-indicator
 * count as its badge. Opening the module navigates to the group window only when the activity is
 * open and the player has a faction; otherwise a notice is shown.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;

	public class CrystalTransportCabinContent : FactionActivityCabinContent
	{
		public override bool Available {
			get {
				return true;
			}
		}
		
		public override int Headsup {
			get {
				return Bean<CrystalTransportMan>.Instance.NumOfNewIndicator();
			}
		}

		protected override ModuleName Module {
			get {
				return ModuleName.MODULE_FACTION_CRYSTAL;
			}
		}

		/// <summary>
		/// The activity-open check comes first, so the not-open notice takes precedence over the
		/// no-faction notice. PromisePageReturn is called before navigating.
		/// </summary>
		protected override void OpenModule()
		{
			if (Bean<CrystalTransportMan>.Instance.IsActivityOpen()) {
				if (Bean<LocalUserFactionMan>.Instance.MyFaction != null) {
					this.PromisePageReturn();
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdCrystalTransportGroup));
				} else {
					CrystalTransportDialog.FactionNullNotice();
				}
			} else {
				CrystalTransportDialog.NotOpenNotice();
			}
		}
	}
}
