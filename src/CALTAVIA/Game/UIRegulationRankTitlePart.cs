/*
 * Fills a rank table's header labels from a localized string array looked up by prefix and
 * disposed after use. A null array hides every label. Otherwise each entry maps to the label at
 * the same index: empty entries hide their label, and labels past the last entry are hidden.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class UIRegulationRankTitlePart : UIRegulationPartBase
    {
        public UILabel[]            titleLabels;

        public override RegulationPartType PartType
        {
            get { return RegulationPartType.RANKTITLE; }
        }

        //刷新
        public void OnRefresh(string titleLocalePrefix)
        {
            using (var titles = Locale.LArray(titleLocalePrefix))
            {
                if (null == titles)
                {
                    for(int i=0;i<titleLabels.Length;i++)
                    {
                        titleLabels[i].SetActiveEx(false);
                    }
                    return;
                }
                int j = 0;
                // For example, four labels and three entries with the second one empty show labels
                // 0 and 2 and hide labels 1 and 3.
                foreach (var r in titles)
                {
                    if (string.IsNullOrEmpty(r))
                    {
                        titleLabels[j].SetActiveEx(false);
                    }
                    else
                    {
                        titleLabels[j].SetActiveEx(true);
                        titleLabels[j].SetTextEx(r);
                    }
                    j++;
                }
                for (int i = j; i < titleLabels.Length; i++)
                {
                    titleLabels[i].SetActiveEx(false);
                }
            }
        }
    }
}
