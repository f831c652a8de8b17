/*
 * A popup that appears after composing a single treasure. The Cmd carries the composed treasure.
 * On show, it fills the icon and two strengthen-attribute lines from TreasureMan, and the OK
 * button hides the popup through UIMan navigation.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITreasureComposeSuccess:GUIWindow
    {
        #region Override

        public class Cmd : CmdBase
        {
            public ConfItemTreasure treasure;
            public Cmd(ConfItemTreasure treasure) : base(CmdID.CmdTreasureComposeSuccess)
            {
                this.treasure = treasure;
            }
        }

        protected override void OnInit()
        {
            base.OnInit();
            btnOk.OnClick(OnClickClose);
        }
        protected override void OnShow()
        {
            base.OnShow();
            var cmd = GetCmd<Cmd>();
            if (cmd != null && cmd.treasure != null)
            {
                icon.ShowEx(cmd.treasure);
                // The second argument picks which attribute description to use; this popup shows
                // descriptions 1 and 2.
                attr1Label.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrDesc(cmd.treasure, 1));
                attr2Label.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrDesc(cmd.treasure, 2));
            }
        }


        #endregion

        #region Unity

        public UIUnifiedIcon icon;
        public Collider       btnOk;
        public UILabel        attr1Label;
        public UILabel        attr2Label;

        #endregion

        #region EventHandler

        void OnClickClose()
        {
            // The popup hides itself by its command id through UIMan, not through Finish.
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasureComposeSuccess);
        }

        #endregion
    }
}
