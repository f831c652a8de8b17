/*
 * A list row that shows one treasure, chosen by an integer config id, and opens that treasure's
 * info with its obtain ways when its button is clicked. OnItemDataUpdated turns the id into a
 * ConfItemTreasure, stores it in treasureConf and redraws the icon, the name and two description
 * labels. The click handler uses that same stored config after it hides whichever treasure list
 * window is open.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 弹重列表Item
    /// </summary>
    public class GUITreasureListItemGet : UIListItem
    {
        public UIUnifiedIcon icon;

        public UILabel attack_label;
        public UILabel crit_label;
        public Collider get_btn;

        /// <summary>
        /// Set only when OnItemDataUpdated finds a config for the id. It stays null until then, and
        /// an id with no config keeps the previous value.
        /// </summary>
        private ConfItemTreasure treasureConf;

        protected override void OnStart()
        {
            InitEventHandler();
        }

        private void InitEventHandler()
        {
            UIEventUtils.OnClick(get_btn, OnShowTreasureInfo);
        }

        /// <summary>
        /// The food list is checked first, so when both windows are open the food list is the one
        /// hidden. CmdNone is returned when neither is open.
        /// </summary>
        private CmdID DecideCloseWindow()
        {
            GUITreasureFoodList.Cmd cmdFood = Bean<UIMan>.Instance.GetCmd<GUITreasureFoodList.Cmd>(CmdID.CmdTreasureFoodList);
            if (cmdFood != null) return CmdID.CmdTreasureFoodList;

            GUITreasureList.Cmd cmdList = Bean<UIMan>.Instance.GetCmd<GUITreasureList.Cmd>(CmdID.CmdTreasureList);
            if (cmdList != null) return CmdID.CmdTreasureList;

            return CmdID.CmdNone;
        }

        private void OnShowTreasureInfo()
        {
            Bean<UIMan>.Instance.NavigateHide(DecideCloseWindow(), null, false);
            TreasureTool.OpenTreasureInfoWithObtainWay(treasureConf);
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);

            if (!(d is int)) return;

            ConfItemTreasure conf = Config.Get<ConfItemTreasure>((int)d, true);
            if (conf != null)
            {
                treasureConf = conf;
                RefreshTreasure();
            }
        }

        public override bool IsRightItemForData(object d)
        {
            // Accepts the same data that OnItemDataUpdated can draw: an int id that has a treasure
            // config behind it.
            if (!(d is int)) return false;
            ConfItemTreasure conf = Config.Get<ConfItemTreasure>((int)d, true);

            return conf != null;
        }

        private void RefreshTreasure()
        {
            icon.Show(treasureConf).SetName(Bean<TreasureMan>.Instance.GetTreasureName(treasureConf), UIUnifiedIcon.Kth._1);

            // Equippable treasures show strengthen attribute descriptions 1 and 2. Other treasures
            // show one description and clear the second label, so text from earlier data does not
            // stay on it.
            if (treasureConf.can_equip)
            {
                attack_label.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrDesc(treasureConf, 1));
                crit_label.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrDesc(treasureConf, 2));
            }
            else
            {
                attack_label.SetTextEx(Bean<TreasureMan>.Instance.GetTreasureDesc1(treasureConf));
                crit_label.SetTextEx("");
            }
        }
    }
}
