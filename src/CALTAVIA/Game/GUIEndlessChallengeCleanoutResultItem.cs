/*
 * Draws one floor row of the wipe result list. The row shows a title with the floor number, one
 * icon per award up to icons.Length, and marks for awards raised by a critical. It looks up
 * criticals in the controller's dicCriticalInfoes under the 1-based floor number.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEndlessChallengeCleanoutResultItem : UILayoutViewItem
    {
        public UIUnifiedIcon[] icons;
        public UILabel str;
        public GameObject[] criticalRoots;

        protected override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            // i is zero-based, so the first row is titled with 1.
            str.SetTextEx(Locale.L("ui.endless.challenge.item.title", (i + 1).ToString()));
            CleanoutDataInfo info = d as CleanoutDataInfo;
            if (info != null)
            {
                EndlessChallengeController controller = info.controller;
                CleanoutData cleanoutData = info.cleanData;
                if (cleanoutData != null)
                {
                    // A null awardList leaves every icon and critical marker as it was.
                    for (int j = 0; cleanoutData.awardList != null && j < icons.Length; ++j)
                    {
                        if (j < cleanoutData.awardList.Count)
                        {
                            icons[j].Params.SetShowTip(true);
                            icons[j].SetActive(true);
                            icons[j].ShowEx(cleanoutData.awardList[j]);
                            // Each shown icon first gets the non-critical look (white count,
                            // marker off), so only matching awards turn red.
                            criticalRoots[j].SetActive(false);
                            icons[j].SetTextColor(UIUnifiedIcon.LabelUsage.Count, Color.white);
                            if (controller.dicCriticalInfoes.ContainsKey(i + 1))
                            {
                                // The extra bonus is matched to the award by both bonus_type and
                                // bonus_id.
                                var criticalConfBonus = controller.dicCriticalInfoes[i + 1].extraBonuses.Find(o => o.bonus_type == cleanoutData.awardList[j].bonus_type && o.bonus_id == cleanoutData.awardList[j].bonus_id);
                                if (criticalConfBonus != null && criticalConfBonus.bonus_count != 0)
                                {
                                    icons[j].SetTextActive(UIUnifiedIcon.LabelUsage.Custom0, true);
                                    icons[j].SetTextColor(UIUnifiedIcon.LabelUsage.Count, Color.red);
                                    criticalRoots[j].SetActive(true);
                                    // The multiplier is the total divided by the base amount. For
                                    // example, a total of 30 with an extra 20 gives 30 / 10, shown
                                    // as "3.0". The float cast avoids integer division.
                                    float c = (float)cleanoutData.awardList[j].bonus_count / (cleanoutData.awardList[j].bonus_count - criticalConfBonus.bonus_count);
                                    icons[j].SetText(UIUnifiedIcon.LabelUsage.Custom0, c.ToString("f1"));
                                }
                            }
                        }
                        else
                        {
                            icons[j].SetActive(false);
                            criticalRoots[j].SetActive(false);
                        }
                    }
                }

            }
        }
    }
}
