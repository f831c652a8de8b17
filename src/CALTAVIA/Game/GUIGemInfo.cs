/*
 * Shows the details of one gem and the actions a player can take on it, using whichever refresh
 * mode the caller picked. A caller puts an ICmdAction in the Cmd. OnRefresh runs that action,
 * which copies its gem or gem config into the shared Cmd and calls one of five refresh methods.
 * Each method sets which buttons and tabs are shown. Every button handler then reads the same Cmd,
 * so it acts on the data the last action stored. After the action runs, OnRefresh updates the
 * change and strengthen hint markers for gems that are equipped.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 宝石详情UI
    /// </summary>
    public class GUIGemInfo : GUIWindow
    {

        /// <summary>
        /// Shared state that every handler reads. gem holds an owned gem and confGem holds a
        /// config-only gem. pos and heroUuid identify the hero slot, and only the hero-troop action
        /// sets them.
        /// </summary>
        public class Cmd : CmdBase
        {
            public ICmdAction<GUIGemInfo> action;
            public DataItemGem gem;
            public ConfItemGem confGem;
            public long heroUuid;
            public int pos;

            public Cmd() : base(CmdID.CmdGemInfo) { }
        }

        /// <summary>
        /// 直接在背包中看
        /// </summary>
        public class CmdActionOpenInBag : ICmdAction<GUIGemInfo>
        {
            public DataItemGem gem;

            /// <summary>
            /// Stores the gem and selects the bag layout, where compose, strengthen and exchange
            /// are shown but put-off and slot change are hidden.
            /// </summary>
            public void OnRefresh(GUIGemInfo win)
            {
                Cmd cmd = win.GetCmd<Cmd>();
                cmd.gem = gem;
                win.OnRefreshDataGemFromBag();
            }
        }

        /// <summary>
        /// 直接在背包中看
        /// </summary>
        public class CmdActionOpenWithoutStrenghen : ICmdAction<GUIGemInfo>
        {
            public DataItemGem gem;

            /// <summary>
            /// Unlike the bag action, this action selects a layout that also hides the compose,
            /// strengthen and exchange buttons, so only info and obtain tabs remain.
            /// </summary>
            public void OnRefresh(GUIGemInfo win)
            {
                Cmd cmd = win.GetCmd<Cmd>();
                cmd.gem = gem;
                win.OnRefreshDataGemWithoutStrengthen();
            }
        }

        public class CmdActionOpenInHeroTroop : ICmdAction<GUIGemInfo>
        {
            public DataItemGem gem;
            public int Pos;
            public long heroUuid;

            /// <summary>
            /// This is the only action that fills pos and heroUuid, which OnChangeGem and
            /// OnPutOffGem pass on when putting gems on or off.
            /// </summary>
            public void OnRefresh(GUIGemInfo win)
            {
                Cmd cmd = win.GetCmd<Cmd>();
                cmd.gem = gem;
                cmd.pos = Pos;
                cmd.heroUuid = heroUuid;
                win.OnRefreshDataGemFromHeroTroop();
            }
        }

        /// <summary>
        /// 从获取途径中进来的宝石
        /// </summary>
        public class CmdActionOpenWithObtainWay : ICmdAction<GUIGemInfo>
        {
            public ConfItemGem gem;

            /// <summary>
            /// Stores only a config, so cmd.gem is left as it was; this layout opens on the
            /// obtain-way tab.
            /// </summary>
            public void OnRefresh(GUIGemInfo win)
            {
                Cmd cmd = win.GetCmd<Cmd>();
                cmd.confGem = gem;
                win.OnRefreshDataGemWithObtainWay();
            }
        }

        /// <summary>
        /// 从宝石搜索看到宝石
        /// </summary>
        public class CmdActionOpenWithInfo : ICmdAction<GUIGemInfo>
        {
            public ConfItemGem gem;

            /// <summary>
            /// Like the obtain-way action, this stores only a config, but its layout ends on the
            /// info tab.
            /// </summary>
            public void OnRefresh(GUIGemInfo win)
            {
                Cmd cmd = win.GetCmd<Cmd>();
                cmd.confGem = gem;
                win.OnRefreshDataGemWithConfInfo();
            }
        }

        public UIUnifiedIcon icon;
        public UILabel name_label;
        public UILabel desc_label;
        public UILabel strengthen_label;
        public GameObject detail_info_obj;
        public GameObject detail_info_prefab;
        public Collider close_btn;
        /// <summary>
        /// Hooked to OnChangeGem, which opens the chooser for this hero slot; btnExchange is the
        /// separate button that opens gem exchange.
        /// </summary>
        public Collider exchange_btn;
        public Collider put_off_btn;
        public Collider strengthen_btn;
        public Collider compose_btn;
        public UIToggle info_toggle;
        public UIToggle obtain_toggle;
        public GUIEquipmentObtainWayPanel obtain_list;

        /// <summary>
        /// Marker objects that RefreshIndicators turns on or off.
        /// </summary>
        public GameObject hintChange;
        public GameObject hintStrengthen;

        public GameObject btnExchange;

        /// <summary>
        /// Created from detail_info_prefab in InitView; the refresh methods show it and fill it
        /// with gem or config data.
        /// </summary>
        GUIGemInfoDetailPanel detailPane;


        protected override void OnInit()
        {
            InitView();
            InitEventHandler();
        }


        /// <summary>
        /// Places the prefab under detail_info_obj and resets its local transform, so it sits at
        /// the parent's origin at unit scale. detailPane.OnInit runs here so the pane is ready
        /// before any refresh writes to it.
        /// </summary>
        void InitView()
        {
            GameObject child = GameObject.Instantiate(detail_info_prefab);
            child.transform.parent = detail_info_obj.transform;
            child.transform.localPosition = Vector3.zero;
            child.transform.localRotation = Quaternion.identity;
            child.transform.localScale = Vector3.one;
            detailPane = child.GetComponent<GUIGemInfoDetailPanel>();
            detailPane.OnInit();
        }
        

        void InitEventHandler()
        {
            close_btn.OnClick(OnCloseWindow);
            exchange_btn.OnClick(OnChangeGem);
            put_off_btn.OnClick(OnPutOffGem);
            info_toggle.OnClick(OnShowInfo);
            obtain_toggle.OnClick(OnShowObtainWays);
            // These three buttons pass a module name along with the handler, unlike the plain
            // OnClick bindings above.
            strengthen_btn.OnAccessLimitedClick(ModuleName.MODULE_NAME_GEM_LEVELUP, OnShowStrengthen);
            compose_btn.OnAccessLimitedClick(ModuleName.MODULE_NAME_GEM_SYNTH, OnShowCompose);
            btnExchange.OnAccessLimitedClick(ModuleName.MODULE_NAME_GEM_EXCHANGE, OnExchangeClicked);
        }


        void OnExchangeClicked()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd != null && cmd.gem != null)
            {
                // Two separate checks give the same message: exp-provider gems, and gems whose
                // Qualification ItemGemMan rejects.
                if (cmd.gem.IsExpProvider())
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("gem.cannot.exchange"));
                    return;
                }

                var qualification = cmd.gem.Qualification;
                //本身不可交换的
                if (!ItemGemMan.IsExchangeAble(qualification))
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("gem.cannot.exchange"));
                    return;
                }
                
                // The window closes before the exchange screen opens.
                Finish();
                GemTool.OpenGemExchange(cmd.gem);
            }
        }

        void OnCloseWindow()
        {
            Finish();
        }


        void OnChangeGem()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd != null)
            {
                // pos and heroUuid are copied into locals, so the chooser callback uses the values
                // from this click and not the Cmd read later. A null choice puts nothing on.
                int pos = cmd.pos;
                long heroUuid = cmd.heroUuid;
                // The gem position is split into a troop index and a slot index for the chooser.
                GemTool.OpenGemChoose(ItemGemMan.GetTroopIndexFromGemPosition(cmd.pos),
                    ItemGemMan.GetGemSlotIndexFromGemPosition(cmd.pos),
                    delegate(DataItemGem o)
                    {
                        if (o != null)
                        {
                            Bean<ItemGemMan>.Instance.CommitPutOnGem(o.uuid, pos, heroUuid);
                        }
                    });
            }
            Finish();
        }


        void OnPutOffGem()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd != null)
            {
                Bean<ItemGemMan>.Instance.CommitPutOffGem(cmd.gem.uuid, cmd.pos, cmd.heroUuid);
            }
            // Finish runs even when no Cmd exists, so the window always closes.
            Finish();
        }

        void OnShowStrengthen()
        {
            Cmd cmd = GetCmd<Cmd>();
            // The else branch also covers a missing Cmd, which shows the same exp-gem message.
            if (cmd != null && !cmd.gem.IsExpProvider())
            {
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdGemInfo);
                GemTool.OpenGemStrength(cmd.gem);
            }
            else
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.gem.expgem.cannot.strengthen"));
            }
        }

        void OnShowCompose()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd != null)
            {
                // When a gem cannot be composed, the message says why. Exp gems get their own
                // message. Otherwise the quality decides: for example Quality 3 (≤ 4) gives the
                // "less.blue" message, and Quality 5 gives the "orange" one.
                if (cmd.gem.IsComposeAble())
                {
                    Bean<UIMan>.Instance.NavigateHide(CmdID.CmdGemInfo);
                    GemTool.OpenGemCompose(cmd.gem);
                }
                else
                {
                    if (cmd.gem.IsExpProvider())
                    {
                        UIUtils.ShowSystemErrorMessage(Locale.L("ui.gem.expgem.cannot.compose"));
                    }
                    else
                    {
                        if (cmd.gem.Quality <= 4)
                        {
                            UIUtils.ShowSystemErrorMessage(Locale.L("ui.gem.quality.less.blue"));
                        }
                        else
                        {
                            UIUtils.ShowSystemErrorMessage(Locale.L("ui.gem.orange.cannot.compose"));
                        }
                    }
                }
            }
        }

        void OnRefreshDataGemFromBag()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd != null)
            {
                // A bag gem shows its actual level, for example level 3 with max_level 10 displays
                // "3/10".
                RefreshBaseInfo(cmd.gem.GemConf, cmd.gem.Level);
                put_off_btn.SetActiveEx(false);
                exchange_btn.SetActiveEx(false);
                detailPane.SetActiveEx(true);
                detailPane.SetGemDataItem(cmd.gem);
                info_toggle.SetActiveEx(true);
                obtain_toggle.SetActiveEx(true);
                obtain_toggle.value = false;
                obtain_list.SetActiveEx(false);
                compose_btn.SetActiveEx(true);
                strengthen_btn.SetActiveEx(true);
                btnExchange.SetActiveEx(true);

                // Compose is darkened when the gem cannot be composed, while exchange, strengthen
                // and btnExchange are darkened for exp-provider gems.
                compose_btn.SetDarkenEx(!cmd.gem.IsComposeAble());
                compose_btn.SetButtonScaleEnableEx(cmd.gem.IsComposeAble());
                exchange_btn.SetDarkenEx(cmd.gem.IsExpProvider());
                strengthen_btn.SetDarkenEx(cmd.gem.IsExpProvider());
                strengthen_btn.SetButtonScaleEnableEx(cmd.gem.IsComposeAble());
                btnExchange.SetDarkenEx(cmd.gem.IsExpProvider());
                btnExchange.SetButtonScaleEnableEx(cmd.gem.IsExpProvider() || !ItemGemMan.IsExchangeAble(cmd.gem.Qualification));
                // OnSetObtainWays fills the obtain list even while it is hidden, so switching tabs
                // later needs no reload.
                OnSetObtainWays();
                OnShowInfo();
            }
        }

        void OnRefreshDataGemWithoutStrengthen()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd != null)
            {
                RefreshBaseInfo(cmd.gem.GemConf, cmd.gem.Level);
                put_off_btn.SetActiveEx(false);
                exchange_btn.SetActiveEx(false);
                detailPane.SetActiveEx(true);
                detailPane.SetGemDataItem(cmd.gem);
                info_toggle.SetActiveEx(true);
                obtain_toggle.SetActiveEx(true);
                obtain_toggle.value = false;
                obtain_list.SetActiveEx(false);
                compose_btn.SetActiveEx(false);
                strengthen_btn.SetActiveEx(false);
                btnExchange.SetActive(false);
                OnSetObtainWays();
                OnShowInfo();
            }
        }

        /// <summary>
        /// Shows put-off and slot-change buttons as well, since the gem sits in a hero slot. This
        /// layout does not clear obtain_toggle.value itself, because OnShowInfo at the end sets
        /// both toggles.
        /// </summary>
        void OnRefreshDataGemFromHeroTroop()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd != null)
            {
                RefreshBaseInfo(cmd.gem.GemConf, cmd.gem.Level);
                put_off_btn.SetActiveEx(true);
                exchange_btn.SetActiveEx(true);

                compose_btn.SetActiveEx(true);
                strengthen_btn.SetActiveEx(true);
                compose_btn.SetDarkenEx(!cmd.gem.IsComposeAble());
                exchange_btn.SetDarkenEx(cmd.gem.IsExpProvider());
                compose_btn.SetButtonScaleEnableEx(cmd.gem.IsComposeAble());

                btnExchange.SetActiveEx(true);
                btnExchange.SetDarkenEx(cmd.gem.IsExpProvider());
                btnExchange.SetButtonScaleEnableEx(cmd.gem.IsExpProvider() || !ItemGemMan.IsExchangeAble(cmd.gem.Qualification));

                detailPane.SetActiveEx(true);
                detailPane.SetGemDataItem(cmd.gem);
                info_toggle.SetActiveEx(true);
                obtain_toggle.SetActiveEx(true);
                obtain_list.SetActiveEx(false);
                OnSetObtainWays();
                OnShowInfo();
            }
        }

        void OnRefreshDataGemWithObtainWay()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd != null)
            {
                // There is no owned gem, so level 1 is passed and the label shows "1/max_level".
                RefreshBaseInfo(cmd.confGem, 1);
                put_off_btn.SetActiveEx(false);
                exchange_btn.SetActiveEx(false);
                strengthen_btn.SetActiveEx(false);
                compose_btn.SetActiveEx(false);
                detailPane.SetActiveEx(true);
                detailPane.SetGemConfItem(cmd.confGem);
                info_toggle.SetActiveEx(true);
                obtain_toggle.SetActiveEx(true);
                btnExchange.SetActiveEx(false);
                OnSetObtainWays();
                OnShowObtainWays();
            }
        }

        void OnRefreshDataGemWithConfInfo()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd != null)
            {
                RefreshBaseInfo(cmd.confGem, 1);
                put_off_btn.SetActiveEx(false);
                exchange_btn.SetActiveEx(false);
                strengthen_btn.SetActiveEx(false);
                compose_btn.SetActiveEx(false);
                detailPane.SetActiveEx(true);
                detailPane.SetGemConfItem(cmd.confGem);
                info_toggle.SetActiveEx(true);
                obtain_toggle.SetActiveEx(true);
                obtain_toggle.value = false;
                btnExchange.SetActiveEx(false);
                // It shows obtain ways and then info, so the tab left visible is info.
                OnSetObtainWays();
                OnShowObtainWays();
                OnShowInfo();
            }
        }

        /// <summary>
        /// Tab switch. It sets both toggle values and shows only one of the detail pane and the
        /// obtain list. OnShowInfo mirrors it.
        /// </summary>
        void OnShowObtainWays()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd != null)
            {
                obtain_toggle.value = true;
                info_toggle.value = false;
                detailPane.SetActiveEx(false);
                obtain_list.SetActiveEx(true);
            }
        }

        void OnSetObtainWays()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd != null)
            {
                // confGem is checked first, so config-only paths use it. Gem paths fall back to
                // gem.GemConf.
                if (cmd.confGem != null)
                    obtain_list.SetObtainWay(cmd.confGem);
                else if (cmd.gem != null)
                    obtain_list.SetObtainWay(cmd.gem.GemConf);
            }
        }

        void OnShowInfo()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd != null)
            {
                obtain_toggle.value = false;
                info_toggle.value = true;
                detailPane.SetActiveEx(true);
                obtain_list.SetActiveEx(false);
            }
        }

        public void RefreshBaseInfo(ConfItemGem conf, int level)
        {
            icon.ShowEx(conf);
            name_label.SetTextEx(conf.NameWithColor);
            strengthen_label.SetTextEx(string.Format("{0}/{1}", level, conf.max_level));
            desc_label.SetTextEx(conf.Description1);
        }

        
        /// <summary>
        /// The action is optional; without one, only the indicators and tutorial hook run on the
        /// current Cmd data.
        /// </summary>
        protected override void OnRefresh()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd == null)
            {
                return;
            }
            if (cmd.action != null)
            {
                cmd.action.OnRefresh(this);
            }
            // On config-only paths cmd.gem may be null, and RefreshIndicators then returns without
            // touching the hints.
            RefreshIndicators(cmd.gem);

            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelGemInfoShow");
        }


        /// <summary>
        /// Lets the tutorial system find the strengthen button by alias. Any other alias, or a
        /// missing button, returns null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickBtnStrengthen")
            {
                if (strengthen_btn != null)
                    return strengthen_btn.gameObject;
            }
            return null;
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickBtnStrengthen")
            {
                // Calls the handler directly, not through the click binding set in
                // InitEventHandler.
                OnShowStrengthen();
            }
        }
        

        void RefreshIndicators(DataItemGem gem)
        {
            if (gem == null)
            {
                return;
            }
            hintChange.SetActiveEx(false);

            // A position above 0 is treated as equipped. That position yields the slot used to ask
            // ItemGemMan for the change suggestion of that hero slot.
            int pos = Bean<ItemGemMan>.Instance.GetEquippedGemPos(gem.uuid);
            if (pos > 0)
            {
                int heroIndex = Bean<ItemGemMan>.Instance.GetEquipedGemHeroTroopIndex(gem.uuid);
                int slot = ItemGemMan.GetGemSlotIndexFromGemPosition(pos);
                ItemMan.SuggestType st = Bean<ItemGemMan>.Instance.GetSlotSuggest(heroIndex, slot);
                hintChange.SetActiveEx(st == ItemMan.SuggestType.Change);
                hintStrengthen.SetActiveEx(Bean<ItemGemMan>.Instance.IsGemStrengthenAbleAndRecommandFoodEnough(gem));
            }
            else
            {
                hintChange.SetActiveEx(false);
                hintStrengthen.SetActiveEx(false);
            }
        }
    }
}
