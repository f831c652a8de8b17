/*
 * Shows one reward row of a rank table: the rank range text and one icon per reward, with null
 * icon slots skipped. Icons without a matching reward, or all icons when the rewards are null, are
 * hidden. For example, three icons and two rewards show icons 0 and 1 and hide icon 2.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class UIRegulationRankAwardPart : UIRegulationPartBase
    {
        public UIUnifiedIcon[] uiIcons;
        public UILabel          rankLabel;

        public override RegulationPartType PartType
        {
            get { return RegulationPartType.RANKAWARD; }
        }

        //刷新
        public void OnRefresh(string rankRange, ConfBonus[] rewardData)
        {
            rankLabel.SetTextEx(rankRange);
            if (uiIcons == null)
                return;
            for (int i = 0; i < uiIcons.Length; i++)
            {
                if (uiIcons[i] == null)
                    continue;
                if (null == rewardData || i >= rewardData.Length)
                {
                    uiIcons[i].SetActiveEx(false);
                    continue;
                }
                // Display options are set before Show so the icon is drawn with them: main part
                // only, count in xCount style, tip on, info dialog off.
                uiIcons[i].Params.SetOnlyMain(true);
                uiIcons[i].SetActiveEx(true);
                uiIcons[i].Params.ShowTip = true;
                uiIcons[i].Params.HasInfoDialog = false;
                uiIcons[i].Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.xCount;
                uiIcons[i].Show(rewardData[i]).SetCount(rewardData[i].bonus_count);
                
            }
        }
    }
}
