/*
 * Confirmation window for shifting one owned hero into a configured hero. On show it reads the
 * command's origin uuid and destination config id and looks both up. It shows their icons and
 * names, then the items the shift returns, then the cost icons. Confirm looks both heroes up again
 * and recomputes the cost, checks it, commits the shift through HeroShiftMan and closes the
 * window. Close and cancel only close it.
 */
namespace CALTAVIA.Game
{
    using UnityEngine;
    using CALTAVIA.Unity;

    /// <summary>
    /// 进化界面成功的消费界面
    /// </summary>
    [GUI(WindowID.WinHeroShiftConfirm)]
    public class GUIHeroShiftConfirm : GUIWindow
    {
        /// <summary>
        /// Carries the two selections; the main window builds it from its current origin uuid and
        /// destination id when its shift button is clicked.
        /// </summary>
        public class Cmd : CmdBase
        {
            /// <summary>
            /// Instance id of the owned hero, resolved through HeroMan both on show and on confirm.
            /// </summary>
            public long originHeroUuid;
            /// <summary>
            /// Config id of the target hero, resolved through Config.
            /// </summary>
            public int destHeroId;

            public Cmd(long originHero, int destHeroId) : base(CmdID.CmdHeroShiftConfirm)
            {
                this.originHeroUuid = originHero;
                this.destHeroId = destHeroId;
            }
        }

        public GameObject btnConfirm;

        public GameObject btnCancel;

        public GameObject btnClose;

        public UIUnifiedIcon originHeroIcon;

        public UIUnifiedIcon destHeroIcon;

        public UILabel originName;

        public UILabel destName;

        public UIList shiftReturnList;

        /// <summary>
        /// Status 0 is used when the shift returns items, status 1 when it returns none.
        /// </summary>
        public UITransformStatus shiftReturnTrans;

        /// <summary>
        /// Status index is the cost count minus one, so two costs select status 1.
        /// </summary>
        public UITransformStatus costTrans;

        /// <summary>
        /// Only the first min(costIcons.Length, cost count) icons are filled; costs past the end of
        /// this array are not shown.
        /// </summary>
        public UIUnifiedIcon[] costIcons;

        private ListProvider dataProvider = new ListProvider();

        protected override void OnShow()
        {
            base.OnShow();

            // Without a command nothing on the window is filled.
            var cmd = this.GetCmd<Cmd>();
            if(cmd != null)
            {
                var originHero = Bean<HeroMan>.Instance.GetHeroFromUUID(cmd.originHeroUuid);
                var destConfHero = Config.Get<ConfHero>(cmd.destHeroId);

                // Both lookups must succeed, since every line below dereferences both results.
                Global.Assert(originHero != null && destConfHero != null);

                originHeroIcon.ShowEx(originHero);
                destHeroIcon.ShowEx(destConfHero);
                originName.SetTextEx(StringConstants.Level + originHero.level + " " + originHero.NameColoredWithGrade);
                // The destination label carries the origin's level and, for grade above zero, a
                // "+grade" suffix: grade 3 ends in "+3", grade 0 adds nothing.
                if(originHero.grade > 0)
                    destName.SetTextEx(StringConstants.Level + originHero.level + " " + destConfHero.NameWithColor + "+" + originHero.grade);
                else
                    destName.SetTextEx(StringConstants.Level + originHero.level + " " + destConfHero.NameWithColor);

                // The returned list is disposable and is disposed when this block ends.
                using (var list = HeroShiftMan.GetHeroShiftReturn(originHero))
                {
                    // A null or empty result switches to status 1 and leaves the list's data as it
                    // was.
                    if (list != null && list.Count > 0)
                    {
                        dataProvider.Set(list);
                        shiftReturnList.SetData(dataProvider, true);
                        shiftReturnTrans.SetStatus(0, true);
                    }
                    else
                    {
                        shiftReturnTrans.SetStatus(1, true);
                    }
                }

                var costArray = Bean<HeroShiftMan>.Instance.GetHeroShiftCost(originHero, destConfHero);
                // A null or empty cost array leaves the cost area as it was.
                if (costArray != null && costArray.Length > 0)
                {
                    costTrans.SetStatus(costArray.Length - 1, true);
                    for (int i = 0, len = Mathf.Min(costIcons.Length, costArray.Length); i < len; ++i)
                    {
                        // Display params are set on each icon before ShowEx.
                        costIcons[i].Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.CostCount;
                        costIcons[i].Params.OnlyMain = true;
                        costIcons[i].ShowEx(costArray[i]);
                    }
                }
            }
        }

        protected override void OnInit()
        {
            base.OnInit();


            // Close and cancel share one handler.
            UIEventUtils.OnClick(btnClose, OnCloseClicked);
            UIEventUtils.OnClick(btnCancel, OnCloseClicked);
            UIEventUtils.OnClick(btnConfirm, OnConfirmClicked);
        }

        private void OnCloseClicked()
        {
            Finish();
        }

        private void OnConfirmClicked()
        {
            // Nothing from OnShow is reused; both heroes and the cost are resolved again at click
            // time.
            var cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                var originHero = Bean<HeroMan>.Instance.GetHeroFromUUID(cmd.originHeroUuid);
                var destConfHero = Config.Get<ConfHero>(cmd.destHeroId);

                var costArray = Bean<HeroShiftMan>.Instance.GetHeroShiftCost(originHero, destConfHero);
                // The shift is committed only when this check passes; otherwise the window stays
                // open.
                if (CostOrConditionCheckTool.CheckCostAndCondition(costArray, true))
                {
                    // On success HeroShiftMan raises onHeroShiftSuccess, which the main window
                    // handles to play the shift sequence.
                    Bean<HeroShiftMan>.Instance.CommitHeroShift(cmd.originHeroUuid, cmd.destHeroId);
                    Finish();
                }
            }
        }
    }
}
