/*
 * Lets the player pick a target quality for one-click gem composition and confirm it. On show it
 * subscribes to the quick-compose success event and marks which list entries can be chosen.
 * Choosing an entry updates the selection flags. Confirm collects the gems to consume, checks the
 * gem bag, and sums their strengthening exp. It then either asks the player to approve the bonus
 * items returned for that exp or commits the compose directly. A success event closes the window,
 * and OnHide removes the subscription.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;


namespace CALTAVIA.Game
{
    /// <summary>
    /// 选择一键合成档次： Option
    /// </summary>
    public class GUIGemComposeOption : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdGemComposeOption)
            {

            }
        }
        public GameObject btnClose;
        public GameObject btnCancel;
        public GameObject btnConfirm;

        public UIListView listQualification;
        protected List<UIGemComposeOptionItem.ListItemData> dataList = new List<UIGemComposeOptionItem.ListItemData>();
        protected UILayoutViewDataProvider provider = new UILayoutViewDataProvider(UILayoutViewOption.None);

        /// <summary>
        /// Holds the selected target quality; confirm rejects values of zero or below. It starts at
        /// 3 before any entry is chosen.
        /// </summary>
        private int currentQalificationSelect = 3;

        protected override void OnInit()
        {
            base.OnInit();
            UIEventUtils.OnClick(this.btnClose, this.OnCloseClicked);
            UIEventUtils.OnClick(btnCancel, OnCloseClicked);
            UIEventUtils.OnClick(btnConfirm, OnComposeConfirmClicked);
        }

        /// <summary>
        /// Returns a localized prompt naming the gem type for the given quality, or an empty string
        /// when the quality lies outside the configured compose range.
        /// </summary>
        private string GetGemQuickComposeString(int destQualification)
        {
            if (destQualification >= Config.itemgemconst.gem_compose_min_qualification && destQualification <= Config.itemgemconst.gem_compose_max_qualification)
            {
                string gemTypeName = GemTool.GetComposeGemTypeNameFromQualification(destQualification);  //动态生成类的名字.
                string tips = Locale.L("gem.compose.quick.choose", gemTypeName);
                return tips;
            }
            return string.Empty;
        }

        private void OnComposeConfirmClicked()
        {
            if (currentQalificationSelect > 0)
            {

                List<long> usedGems = null;
                List<long> unUsedGems = null;
                // Splits the gems into those to be consumed for the chosen quality and those left
                // over; both lists go to CommitQuickCompose.
                Bean<ItemGemMan>.Instance.GetGemQuickComposeData(currentQalificationSelect, out usedGems, out unUsedGems);
                // Fewer than four gems to consume is treated as nothing to compose, so an error is
                // shown and nothing is sent.
                if (usedGems.Count < 4)
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.gem.compose.nodatatip"));
                    return ;
                }
                else
                {
                    // Stops here when the check reports the gem bag as full.
                    if(ItemTool.CheckGemPackageIsFull(false, new CmdID[] {CmdID.CmdGemComposeGroup}))
                    {
                        return;
                    }
                    // Totals the strengthening exp of the consumed gems; a gem whose lookup
                    // returns null adds nothing.
                    int exp = 0;   //获得的总经验.

                    //展示反还的positive
                    for (int i = 0, iMax = usedGems.Count; i < iMax; i++)
                    {
                        DataItemGem gem = Bean<ItemGemMan>.Instance.GetDataItemGem(usedGems[i]);
                        if(gem != null)
                        {
                            exp += ItemGemMan.GetGemTotalStrengthExp(gem);
                        }
                    }
                    // Exp already spent converts back into bonus items, which are merged and
                    // listed in a dialog; the compose runs only if that dialog finishes with a
                    // true result. With zero exp nothing is returned, so the compose is committed
                    // at once.
                    if(exp > 0)
                    {
                        List<ConfBonus> returnList = GemTool.GetComposeReturnFromExp(exp);
                        FurnaceMan.MergeGemDogFood(returnList);
                        string title = Locale.L("ui.gem.compose.confirm.title");
                        string btnok = Locale.L("ui.equip.fragment.item.btn.compose");
                        string btncancel = Locale.L("ui.common.button.cancel");

                        UINodeEventListener nodelis = new UINodeEventListener() {
                           onNodeFinish = (node)=>{
                                if(node.BoolenParam)
                                {
                                    //执行合成
                                    Bean<ItemGemMan>.Instance.CommitQuickCompose(unUsedGems, currentQalificationSelect, usedGems);
                                }
                            }
                        };
                        Bean<UIMan>.Instance.NavigateShow(new GUIDialogBonusList.Cmd(title, btnok, btncancel, returnList), nodelis);
                    }
                    else
                    {
                        //执行合成
                        Bean<ItemGemMan>.Instance.CommitQuickCompose(unUsedGems, currentQalificationSelect, usedGems);
                    }
                    


                    
                }
                
            }
            else
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("gem.compose.qualification.choose.error"));
            }
        }

        private void OnCloseClicked()
        {
            this.Finish();
        }

        protected override void OnShow()
        {
            base.OnShow();
            Bean<ItemGemMan>.Instance.OnGemQuickComposeSuccess += OnQuickComposeSuccess;

            using (TempList<int> lst = Bean<ItemGemMan>.Instance.GetCouldComposeQualifications())
            {
                int restrictQualify;
                int restrictLevel;
                string tips;
                if (!Bean<ItemGemMan>.Instance.GetRoleLevelComposeRestrict(out restrictLevel, out restrictQualify, out tips))
                {
                    // Without a level restriction the cap becomes Int32.MaxValue, so only the
                    // composable set limits the choices.
                    restrictQualify = Int32.MaxValue;
                }
                for (int i = 0, iMax = this.dataList.Count; i < iMax; i++)
                {
                    // An entry is choosable only if its quality is at or below the cap and in the
                    // composable set. For example, with cap 4 and composable qualities {3, 5},
                    // quality 3 is choosable but 4 and 5 are not.
                    this.dataList[i].couldChoose = restrictQualify >= dataList[i].qualification && lst.Contains(dataList[i].qualification);
                    this.dataList[i].isChoose = false;
                }
                this.listQualification.SetData(this.provider, true, true);
            }
        }
        protected override void OnHide()
        {
            base.OnHide();
            Bean<ItemGemMan>.Instance.OnGemQuickComposeSuccess -= OnQuickComposeSuccess;
        }

        /// <summary>
        /// Any successful quick compose closes the window; the bonus list and critical flag go
        /// unused here.
        /// </summary>
        private void OnQuickComposeSuccess(List<ConfBonus> r, bool critical)
        {
            this.Finish();
        }

        //设置选中的列表项.可以选择的列表项.
        private void OnQualificationItemChoose(int qualification)
        {
            // Stores the chosen quality, marks only the matching entries as chosen, and redraws
            // the list.
            currentQalificationSelect = qualification;     //设置当前选择的
            for (int i = 0, iMax = dataList.Count; i < iMax; i++)
            {
                dataList[i].isChoose = dataList[i].qualification == currentQalificationSelect;
            }
            this.listQualification.SetData(provider, true, true);
        }
    }
}
