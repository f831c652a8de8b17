/*
 * Shows one bonus per list row: when the row data is a ConfBonus, the icon renders it with its tip
 * enabled; other data leaves it unchanged.
 */
using CALTAVIA.Unity;
using CALTAVIA.Game;

namespace CALTAVIA.Game
{
	public class GUIHeroTrialRewardItem : UIListItem
    {
        public UIUnifiedIcon icon;

		public override void OnItemDataUpdated( int i, object d)
		{
			base.OnItemDataUpdated(i, d);

            ConfBonus confBonus = d as ConfBonus;
            if (confBonus != null)
            {
                icon.Params.SetShowTip(true);
                icon.ShowEx(confBonus);
            }
		}
	}
}
