/*
 * A list row for one faction war area. It shows the area name, a lock while the area has not
 * opened yet, and a highlight on the currently selected area.
 */
using UnityEngine;
using CALTAVIA.Game;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
   public class GUIFactionWarAreaSelectListItem : UIListItem
    {
        public UILabel areaName;
        public UISprite lockLogo;
        public UISprite selectedBg;

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);

            ConfFactionWarArea area = d as ConfFactionWarArea;
            if (area != null)
            {
                areaName.SetLocalTextEx(area.areaName);
                // The lock shows until the war launch time plus this area's open offset has
                // passed.
                lockLogo.SetActiveEx(Bean<TimeMan>.Instance.Now < Bean<FactionWarMan>.Instance.CurWarLaunchedDateTime + area.openTimeAfterWarLaunched.Seconds);
                // List indices start at 0 and area types at 1, so row 0 is highlighted when
                // CurAreaType is 1.
                selectedBg.SetActiveEx((int)Bean<FactionWarMan>.Instance.CurAreaType == (i + 1));
            }
        }
    }
}
