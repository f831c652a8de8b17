/*
 * Builds the title passive-property window, filled on each show. It first shows the equipped
 * title's own attributes and its remaining time. It then adds up the passive attribute sets of
 * every obtained title, giving one line per set id. OnInit wires the close button to Finish, and
 * OnShow calls RefreshContent after the base show. The totals live in tempCommonAttrSetPacks,
 * which is reused across refreshes and zeroed before each sum. As many sets as there are labels
 * are written, and the count written picks a layout status for the area.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
    public class GUITitlePassiveProperty : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdTitlePassiveProperty)
            {
            }
        }

        private Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }

        /// <summary>
        /// Running totals keyed by attribute-set id. Entries persist between refreshes and are only
        /// zeroed, never removed, so each refresh reuses the same objects.
        /// </summary>
        private Dictionary<int, ConfCommonAttrSetPack> tempCommonAttrSetPacks = new Dictionary<int, ConfCommonAttrSetPack>(); 

        public Collider btnClose;
        public GameObject nowTitleNoneGo;
        public GameObject nowTitleGo;
        public UILabel nowTitlePropLabel;
        public GameObject nowExpireTitle;
        public UILabel nowTitleTimeLabel;
        public GameObject passivePropertyArea;
        public UILabel[] AttrsLabels;

        protected override void OnInit()
        {
            base.OnInit();
            UIEventUtils.OnClick(btnClose, OnClickCloseButton);
        }

        protected override void OnShow()
        {
            base.OnShow();
            RefreshContent();
        }

        private void RefreshContent()
        {
            DataTitle equippedTitle = Bean<TitleMan>.Instance.EquipedTitle;
            if (equippedTitle != null)
            {
                nowTitleGo.SetActiveEx(true);
                nowTitleNoneGo.SetActiveEx(false);
                nowTitlePropLabel.SetTextEx(AttributesTool.FormatCommonAttrSetPackDesc(equippedTitle.TitleConf.attrs));

                // Unobtained and expired titles both hide the expiry marker and blank the time
                // text.
                if (equippedTitle.ObtainStatus == TitleStatus.TITLE_UNOBTAINED)
                {
                    nowExpireTitle.SetActiveEx(false);
                    nowTitleTimeLabel.SetTextEx("");
                }
                else if (equippedTitle.ObtainStatus == TitleStatus.TITLE_OBTAINED_BUT_EXPIRED)
                {
                    nowExpireTitle.SetActiveEx(false);
                    nowTitleTimeLabel.SetTextEx("");
                }
                else
                {
                    // For a time-limited title, the status is recomputed against the current time
                    // first, so a title that ran out since its last update shows no countdown. The
                    // remaining span is ExpireTime minus now; for example, ExpireTime 5000 and now
                    // 4000 gives 1000 to the formatter.
                    if (equippedTitle.TitleConf.expired)
                    {
                        long now = Bean<TimeMan>.Instance.Now;
                        equippedTitle.UpdateStatus(now);
                        if (equippedTitle.ObtainStatus == TitleStatus.TITLE_OBTAINED)
                        {
                            nowExpireTitle.SetActiveEx(true);
                            nowTitleTimeLabel.SetTextEx(TimeUtil.FormatTimeSpanDetailSecondSignificant(equippedTitle.ExpireTime - now));
                        }
                        else
                        {
                            nowExpireTitle.SetActiveEx(false);
                            nowTitleTimeLabel.SetTextEx("");
                        }
                    }
                    else
                    {
                        // Titles without a time limit show the marker with the localized permanent
                        // text.
                        nowExpireTitle.SetActiveEx(true);
                        nowTitleTimeLabel.SetLocalTextEx("ui.title.expire.forever");
                    }
                }
            }
            else
            {
                // With nothing equipped, only the two title roots are toggled; the expiry marker
                // and time label keep whatever the previous refresh set.
                nowTitleGo.SetActiveEx(false);
                nowTitleNoneGo.SetActiveEx(true);
            }

            // Zero every total before summing, so counts from the previous show are not added
            // again.
            Dictionary<int, ConfCommonAttrSetPack>.ValueCollection.Enumerator iter = tempCommonAttrSetPacks.Values.GetEnumerator();
            while (iter.MoveNext())
            {
                iter.Current.attrset_count = 0;
            }

            // Only currently obtained titles contribute. For example, two such titles granting set
            // 7 with counts 2 and 3 leave entry 7 at 5.
            foreach (DataTitle dataTitle in Singleton<DataRun>.Instance.titles.AllTitleList)
            {
                if (dataTitle.ObtainStatus == TitleStatus.TITLE_OBTAINED)
                {
                    if (dataTitle.TitleConf.passive_attrs != null)
                    {
                        foreach (ConfCommonAttrSetPack confCommonAttrSetPack in dataTitle.TitleConf.passive_attrs)
                        {
                            if (!tempCommonAttrSetPacks.ContainsKey(confCommonAttrSetPack.attrset_id))
                            {
                                // A fresh pack holds only the id and the sum, so the additions
                                // below never modify the config's own pack objects.
                                tempCommonAttrSetPacks.Add(confCommonAttrSetPack.attrset_id, new ConfCommonAttrSetPack{attrset_id = confCommonAttrSetPack.attrset_id, attrset_count = 0});
                            }
                            ConfCommonAttrSetPack setPack = tempCommonAttrSetPacks[confCommonAttrSetPack.attrset_id];
                            setPack.attrset_count += confCommonAttrSetPack.attrset_count;
                        }
                    }
                }
            }

            Dictionary<int, ConfCommonAttrSetPack>.ValueCollection.Enumerator item = tempCommonAttrSetPacks.Values.GetEnumerator();
            int index = 0;
            int count = AttrsLabels.Length;
            while (item.MoveNext())
            {
                // Sets beyond the number of labels are dropped, since index stops at
                // AttrsLabels.Length.
                if (index < count)
                {
                    AttrsLabels[index].SetActiveEx(true);
                    AttrsLabels[index].SetTextEx(string.Format("{0}{1}",item.Current.AttrSetName, item.Current.AttrSetValue));

                    index++;
                }
                else
                {
                    break;
                }
            }


            // Layout follows the number of lines written: 5 or more give status 6, 3 or 4 give
            // status 4, and 0 to 2 give status 2.
            if (index > 4) UIStatus.SetStatus(passivePropertyArea,"6");
            else if (index > 2) UIStatus.SetStatus(passivePropertyArea,"4");
            else UIStatus.SetStatus(passivePropertyArea,"2");

            // Hide labels left over from an earlier refresh that wrote more sets.
            for (int i = index; i < count; i++)
            {
                AttrsLabels[i].SetActiveEx(false);
            }
        }

        private void OnClickCloseButton()
        {
            Finish();
        }


    }
}
