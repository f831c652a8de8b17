/*
 * Lists the prestige attributes from level 0 up to the player's current prestige level for the
 * element in the command. Every row is marked as reached and carries whether any owned hero has
 * that element. The list is rebuilt on every show and scrolled to the top.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICaptainElementPrestigeShow : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd()
                : base(CmdID.CmdCaptainElementPrestigeShow)
            {
                
            }

            public HeroElement heroElement;
        }

        public UIList uiList;
        public UnityEngine.GameObject btnClose;

        private List<ConfCommonAttrSetPack> tempAttrs = new List<ConfCommonAttrSetPack>();
        
        private Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }

        protected override void OnInit()
        {
            base.OnInit();

            btnClose.OnClick(OnClickBtnClose);
        }

        protected override void OnShow()
        {
            base.OnShow();
            
            RefreshContent();
        }
        
        private void RefreshContent()
        {
            List<GUICaptainElementPrestigeShowItem.AttrDisplayData> data = new List<GUICaptainElementPrestigeShowItem.AttrDisplayData>();

            int nowPrestigeLevel = Bean<RoleMan>.Instance.GetPrestigeLevel(Command.heroElement);
            // Computed once per refresh and copied into every row.
            bool TroopHasElement = Bean<HeroMan>.Instance.HasHeroWithElement((int)Command.heroElement);

            tempAttrs.Clear();

            // Each attribute returned for levels 0 through nowPrestigeLevel becomes one row below.
            tempAttrs = CaptainTool.HeroElementPrestigeAttrs(Command.heroElement, 0, nowPrestigeLevel);
            
            int tempAttrsCount = tempAttrs.Count;
            for (int i = 0; i < tempAttrsCount; ++i)
            {
                data.Add(new GUICaptainElementPrestigeShowItem.AttrDisplayData
                {
                    Conf = tempAttrs[i],
                    element = Command.heroElement,
                    passTheLevel = true,
                    troopElementSatisfied = TroopHasElement
                });
            }

            if (uiList != null)
            {
                uiList.SetData(new ListProvider(data), true);
                uiList.ScrollTo(0);
            }
        }

        private void OnClickBtnClose()
        {
            Finish();
        }
    }
}
