/*
 * Main shift screen. The selection lives in the window's Cmd as an origin uuid and a destination
 * config id, where 0 means nothing chosen. The public properties read and write these fields, swap
 * the 3D models and call RefreshUIElements, which switches buttons, labels and costs between three
 * states. The list window writes selections through those properties, and the shift button opens
 * the confirm window. When HeroShiftMan raises onHeroShiftSuccess (subscribed on show, removed on
 * hide), a timed sequence hides other UI, plays the vanish, get and move effects, then shows the
 * result with a reset button. The HeroShift3D scene is preloaded before show, loaded on show when
 * absent and closed on hide.
 */
namespace CALTAVIA.Game
{
    using CALTAVIA.Unity;
    using System.Collections.Generic;
    using UnityEngine;
    using Client;

    /// <summary>
    /// 进化UI的主界面
    /// </summary>
    [GUI(WindowID.WinHeroShiftMain)]
    public class GUIHeroShiftMain : GUIWindow
    {
        /// <summary>
        /// Holds the selection for the whole screen; 0 in either field means nothing chosen.
        /// </summary>
        public class Cmd : CmdBase
        {
            public long originUuid;

            public int destHeroId;

            public Cmd() : base(CmdID.CmdHeroShiftMain)
            {
            }
        }

        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdHeroShiftMainCurrency)
            {
                info = GUICommonCurrency.LayoutMysteryAndCash;
            }
        }

        public GameObject btnSelectOrigin;
        public GameObject btnChangeOrigin;
        public GameObject btnSelectDest;
        public GameObject btnChangeDest;
        public GameObject btnShift;
        public UILabel originName;
        public UILabel destName;
        public UILabel resultName;
        public GameObject btnInfo;

        public UITransformStatus costTransStatus;
        public UIUnifiedIcon[] costIcons;

        public GUIHeroModel originModel;
        public GUIHeroModel destModel;

        public GameObject btnResetAll;

        /// <summary>
        /// Set by HideAllUI; ShowAllUI disposes and clears it.
        /// </summary>
        private System.IDisposable hideUI;

        #region external property

        /// <summary>
        /// Returns 0 when the window has no command.
        /// </summary>
        public long OriginHeroUuid
        {
            get
            {
                var cmd = this.GetCmd<Cmd>();
                if (cmd != null)
                {
                    return cmd.originUuid;
                }
                return 0;
            }
            set
            {
                var cmd = this.GetCmd<Cmd>();
                if (cmd != null)
                {
                    // Setting the same value does nothing. The model is swapped before the uuid is
                    // stored. Any destination is then cleared and its model hidden, because the
                    // target list depends on the origin's initial quality.
                    if (cmd.originUuid != value)
                    {
                        ChangeOriginHero(value);
                        cmd.originUuid = value;
                        if(cmd.destHeroId != 0)
                        {
                            if (destModel)
                            {
                                destModel.ResetMaterial();
                                destModel.OnHide();
                            }
                            cmd.destHeroId = 0;
                        }

                        this.RefreshUIElements();
                    }
                }
            }
        }

        public int DestinationHeroId
        {
            get
            {
                var cmd = this.GetCmd<Cmd>();
                if (cmd != null)
                {
                    return cmd.destHeroId;
                }
                return 0;
            }
            set
            {
                var cmd = this.GetCmd<Cmd>();
                if (cmd != null)
                {
                    // Setting the same value does nothing; otherwise the model is swapped, the id
                    // stored and the screen refreshed.
                    if (cmd.destHeroId != value)
                    {
                        ChangeDestHero(value);
                        cmd.destHeroId = value;
                        this.RefreshUIElements();
                    }
                }
            }
        }
        #endregion

        protected override void OnInit()
        {
            base.OnInit();

            // Select and change buttons for each side share one handler.
            UIEventUtils.OnClick(btnSelectOrigin, OnClickShowOriginHeroList);
            UIEventUtils.OnClick(btnChangeOrigin, OnClickShowOriginHeroList);
            UIEventUtils.OnClick(btnSelectDest, OnClickShowDestHeroList);
            UIEventUtils.OnClick(btnChangeDest, OnClickShowDestHeroList);
            UIEventUtils.OnClick(btnShift, OnShiftClicked);
            UIEventUtils.OnClick(btnResetAll, OnResetAllClicked);
            UIEventUtils.OnClick(btnInfo, OnIntroductionClicked);
        }

        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            // Scene bundles are queued before the base preload.
            HeroShift3D.PreloadBeforeShow(operations);
            base.OnPreloadBeforeShow(operations);
        }

        private void OnClickShowOriginHeroList()
        {
            // True asks the list window for owned heroes.
            Bean<UIMan>.Instance.NavigateShow(new GUIHeroShiftHeroList.Cmd(true), null);
        }

        private void OnClickShowDestHeroList()
        {
            // Passes the current origin so the list offers targets for its quality.
            Bean<UIMan>.Instance.NavigateShow(new GUIHeroShiftHeroList.Cmd(false, this.OriginHeroUuid), null);
        }

        protected override void OnShow()
        {
            base.OnShow();

            // Scene setup runs only when no HeroShift3D instance exists.
            if (!HeroShift3D.Instance)
            {
                HeroShift3D.LoadScene(this);
                // Positions are reset only when no destination is selected.
                if (this.DestinationHeroId == 0)
                    HeroShift3D.Instance.ResetPosition();
                // Moves the name labels horizontally to sit over their model anchors.
                ResetGameObjectXPosition(HeroShift3D.Instance.originHeroTrans, this.originName.gameObject);
                ResetGameObjectXPosition(HeroShift3D.Instance.destHeroTrans, this.destName.gameObject);
                // Rebuilds models from the command, for a window shown with selections already
                // set.
                ResetAllHeroModel();
            }

            this.RefreshUIElements();

            // Paired with the removal in OnHide, so a hidden window does not react to a shift.
            Bean<HeroShiftMan>.Instance.onHeroShiftSuccess += this.OnHeroShiftSuccess;
        }

        /// <summary>
        /// 根据设置项刷新
        /// </summary>
        public void RefreshUIElements()
        {
            var cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                // The result name and reset button are hidden on every refresh; only
                // OnPlayHeroShiftingFinish shows them.
                resultName.SetActiveEx(false);
                btnResetAll.SetActiveEx(false);

                // Three states: no origin shows only the origin select button; origin without
                // destination shows the destination select button; both selected shows the shift
                // button and costs.
                if (cmd.originUuid > 0)
                {
                    var originHero = Bean<HeroMan>.Instance.GetHeroFromUUID(cmd.originUuid);
                    // The origin must resolve, since its name is dereferenced below.
                    Global.Assert(originHero != null);

                    btnChangeOrigin.SetActiveEx(true);
                    btnSelectOrigin.SetActiveEx(false);
                    originName.SetActiveEx(true);
                    originName.SetTextEx(originHero.NameColoredWithGrade);

                    if (cmd.destHeroId > 0)
                    {
                        var destHero = Config.Get<ConfHero>(cmd.destHeroId);

                        btnChangeDest.SetActiveEx(true);
                        btnSelectDest.SetActiveEx(false);
                        destName.SetActiveEx(true);

                        // destName and resultName get the same text, e.g. "name+2" for grade 2.
                        if(originHero.grade > 0)
                        {
                            var str = string.Format("{0}+{1}", destHero.NameWithColor, originHero.grade);
                            resultName.SetTextEx(str);
                            destName.SetTextEx(str);
                        }
                        else
                        {
                            var str = destHero.NameWithColor;
                            resultName.SetTextEx(str);
                            destName.SetTextEx(str);
                        }
                        
                        btnShift.SetActiveEx(true);
                        costTransStatus.SetActiveEx(true);
                        FillShiftCost();
                    }
                    else
                    {
                        btnChangeDest.SetActiveEx(false);
                        btnSelectDest.SetActiveEx(true);
                        destName.SetActiveEx(false);
                        btnShift.SetActiveEx(false);
                        costTransStatus.SetActiveEx(false);
                    }
                }
                else
                {
                    costTransStatus.SetActiveEx(false);
                    btnShift.SetActiveEx(false);
                    btnChangeOrigin.SetActiveEx(false);
                    btnSelectOrigin.SetActiveEx(true);
                    originName.SetActiveEx(false);
                    btnChangeDest.SetActiveEx(false);
                    // The destination buttons stay hidden until an origin is chosen.
                    btnSelectDest.SetActiveEx(false);
                    destName.SetActiveEx(false);
                }
            }
        }

        private void FillShiftCost()
        {
            // Only valid with both selections; RefreshUIElements calls it only in that branch.
            Global.Assert(this.OriginHeroUuid > 0 && this.DestinationHeroId > 0);

            var originHero = Bean<HeroMan>.Instance.GetHeroFromUUID(this.OriginHeroUuid);
            var destHero = Config.Get<ConfHero>(this.DestinationHeroId);

            var costArray = Bean<HeroShiftMan>.Instance.GetHeroShiftCost(originHero, destHero);
            if(costArray != null)
            {
                // Status index is the cost count minus one, e.g. three costs select status 2;
                // icons past min of both lengths are left as they were.
                costTransStatus.SetStatus(costArray.Length - 1, true);
                for (int i = 0, len = Mathf.Min(costArray.Length, costIcons.Length); i < len; ++i)
                {
                    costIcons[i].Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.CostCount;
                    costIcons[i].Params.OnlyMain = true;
                    costIcons[i].ShowEx(costArray[i]);
                }
            }
        }

        private void ChangeOriginHero(long uuid)
        {
            // An unknown uuid logs an error and leaves the model as it was.
            var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(uuid);
            if (hero != null)
            {
                if (originModel)
                {
                    originModel.ShowHero(hero);
                    originModel.PlayIdleAction();
                    originModel.ResetMaterial();
                    originModel.SetLayer(LayerConstants.HeroLayer);
                    if (HeroShift3D.Instance)
                        ChangeDemoObjectParent(HeroShift3D.Instance.originHeroTrans, originModel);
                }
            }
            else
            {
                LogMan.Error("the hero not exist " + uuid);
            }
        }

        private void ChangeDestHero(int heroCfgId)
        {
            if (destModel)
            {
                destModel.ShowHero(heroCfgId, 1, true);
                destModel.PlayIdleAction();
                destModel.SetLayer(LayerConstants.HeroLayer);
                // The destination is drawn as a silhouette, and PlayHeroExploreGfx resets its
                // material later.
                destModel.Silhouette();
                if (HeroShift3D.Instance)
                    ChangeDemoObjectParent(HeroShift3D.Instance.destHeroTrans, destModel);
            }
        }

        private void HideAllUI()
        {
            // Hides windows under CmdContents and keeps the handle for ShowAllUI.
            hideUI = Bean<UIMan>.Instance.HideWindowTemporarily(CmdID.CmdContents, true);
        }

        private void ShowAllUI()
        {
            if(hideUI != null)
            {
                hideUI.Dispose();
                hideUI = null;
            }
        }

        private void ResetAllHeroModel()
        {
            // Unlike ChangeOriginHero and ChangeDestHero, this does not check that the models or
            // HeroShift3D.Instance exist; it runs only right after LoadScene.
            var cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                if (cmd.destHeroId > 0)
                {
                    destModel.ShowHero(cmd.destHeroId, 1, true);
                    destModel.PlayIdleAction();
                    destModel.SetLayer(LayerConstants.HeroLayer);
                    destModel.Silhouette();
                    ChangeDemoObjectParent(HeroShift3D.Instance.destHeroTrans, destModel);
                }

                if (cmd.originUuid > 0)
                {
                    var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(cmd.originUuid);
                    if (hero != null)
                    {
                        originModel.ShowHero(hero);
                        originModel.PlayIdleAction();
                        originModel.SetLayer(LayerConstants.HeroLayer);
                        ChangeDemoObjectParent(HeroShift3D.Instance.originHeroTrans, originModel);
                    }
                }
            }
        }

        /// <summary>
        /// 根据模型三维位置的坐标来设置UI的坐标
        /// </summary>
        private void ResetGameObjectXPosition(Transform model, GameObject obj)
        {
            // Projects the model to screen with the scene camera, then back to world with the UI
            // camera, and copies only x, so the label's y and z stay put. Nothing moves if any
            // camera, model or label is missing.
            var uiCam = Bean<UIMan>.Instance.GetRoot().GetComponentInChildren<UICamera>();
            if (model && obj && uiCam)
            {
                var cam = Unique.Cameras.SmartCamera.Instance.GetCamera();
                if (cam)
                {
                    Vector3 screenPos = cam.WorldToScreenPoint(model.position);
                    Vector3 worldPos = uiCam.cachedCamera.ScreenToWorldPoint(screenPos);
                    Vector3 pos = obj.transform.position;
                    pos.x = worldPos.x;
                    obj.transform.position = pos;
                }
            }
        }

        private void ChangeDemoObjectParent(Transform rootObject, GUIHeroModel model)
        {
            // Local transform is reset so the model sits exactly at the anchor.
            model.Root.SetParentExAndResetLocal(rootObject);
        }

        protected override void OnHide()
        {
            base.OnHide();

            // Models are restored and hidden, the scene is closed and the event handler removed.
            if (originModel)
            {
                originModel.ResetMaterial();
                originModel.OnHide();
            }
            if (destModel)
            {
                destModel.ResetMaterial();
                destModel.OnHide();
            }

            if (HeroShift3D.Instance)
                HeroShift3D.Instance.Close();

            Bean<HeroShiftMan>.Instance.onHeroShiftSuccess -= this.OnHeroShiftSuccess;
        }

        private void OnShiftClicked()
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIHeroShiftConfirm.Cmd(this.OriginHeroUuid, this.DestinationHeroId), null);
        }

        private void OnHeroShiftSuccess(List<ConfBonus> bonusList)
        {
            // The reward dialog opens at once; the animation starts 0.5 s later.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.5f, PlayHeroShifting);
            DialogCreator.ShowGetItemDialog(bonusList);
        }

        private void PlayHeroShifting()
        {
            // Timeline from here: vanish at 0 s, get effect at 2.2 s, move at 5.5 s, finish at 7
            // s. Counted from the success event that is 0.5, 2.7, 6.0 and 7.5 s.
            HideAllUI();
            if (originModel)
            {
                originModel.ResetMaterial();
                originModel.OnHide();
            }
            PlayHeroVanishGfx();
            Bean<TimeMan>.Instance.AddWaitTimeAction(2.2f, PlayHeroExploreGfx);
            Bean<TimeMan>.Instance.AddWaitTimeAction(5.5f, PlayHeroShiftMove);
            Bean<TimeMan>.Instance.AddWaitTimeAction(7, OnPlayHeroShiftingFinish);
        }

        private void PlayHeroExploreGfx()
        {
            // The effect is chosen by the destination's initial quality and skipped if the scene
            // or config is missing.
            var conf = Config.Get<ConfHero>(this.DestinationHeroId);
            if (HeroShift3D.Instance && conf != null)
            { 
                if (destModel)
                    destModel.ResetMaterial();
                HeroShift3D.Instance.PlayHeroGetGfx(conf.InitQuality);
            }
        }

        private void PlayHeroVanishGfx()
        {
            if (HeroShift3D.Instance)
            {
                HeroShift3D.Instance.PlayHeroVanishGfx();

                if (originModel)
                {
                    originModel.ResetMaterial();
                    originModel.OnHide();
                }
            }
        }

        private void PlayHeroShiftMove()
        {
            if (HeroShift3D.Instance)
                HeroShift3D.Instance.PlayHeroShiftMove();
        }

        private void OnPlayHeroShiftingFinish()
        {
            // Only the result name and reset button stay visible; the command still holds both
            // selections until reset.
            resultName.SetActiveEx(true);
            btnResetAll.SetActiveEx(true);
            costTransStatus.SetActiveEx(false);
            btnShift.SetActiveEx(false);
            btnChangeOrigin.SetActiveEx(false);
            btnSelectOrigin.SetActiveEx(false);
            originName.SetActiveEx(false);
            btnChangeDest.SetActiveEx(false);
            btnSelectDest.SetActiveEx(false);
            destName.SetActiveEx(false);

            // Restores the windows hidden at the start of the sequence.
            this.ShowAllUI();
        }

        private void OnResetAllClicked()
        {
            var cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                // Fields are cleared directly, bypassing the setters, so no model is swapped; the
                // destination model is hidden below, and the origin model was already hidden by
                // the shift sequence.
                cmd.destHeroId = 0;
                cmd.originUuid = 0;
            }

            if (HeroShift3D.Instance)
                HeroShift3D.Instance.ResetPosition();
            if (destModel)
            {
                destModel.ResetMaterial();
                destModel.OnHide();
            }
            this.RefreshUIElements();
        }

        private void OnIntroductionClicked()
        {
            // Uses a generic empty command carrying the same id as GUIHeroShiftIntroduction.Cmd.
            Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdHeroShiftIntroduction), null);
        }
    }
}
