/*
 * Shows a window header with a title, an icon, an info button, a back button and a row of currency
 * and stat entries. Each opening is configured by the nested Cmd. While shown, the window
 * subscribes one handler to many manager events, and any of them redraws every currency entry;
 * hiding or destroying the window removes the same subscriptions. OnRefresh loads the Cmd's
 * InfoItem array into the layout view and rebuilds the title, which comes from the regulation
 * config unless the Cmd overrides it. Shared static InfoItem instances are combined into
 * predefined layout arrays, and a new Cmd starts with LayoutDefault.
 */
#region Using

using System;
using System.Collections.Generic;
using UnityEngine;

using CALTAVIA.Unity;
using LitJson;

#endregion

namespace CALTAVIA.Game
{
    /// <summary>
    /// The overridden lifecycle hooks do all the work here, and each one reads its settings from
    /// the attached Cmd through Command.
    /// </summary>
    public class GUICommonCurrency : GUIWindow
    {
        #region PublicField

        public UILabel titleLabel;
        public UISprite titleIcon;
        /// <summary>
        /// Visible only when RefreshBtnInfoCallback finds either a Cmd callback or a regulation
        /// config whose needShow is set.
        /// </summary>
        public GameObject btnTitleInfo;
        /// <summary>
        /// Draws one entry per InfoItem of the current Cmd, in array order; any subscribed event
        /// makes RefreshImpl redraw all of them.
        /// </summary>
        public UILayoutView currency;
        public Collider btnBack;

        /// <summary>
        /// Set active in OnShow from Cmd.showTitleAndCurrency, and kept inactive whenever the
        /// window has no Cmd.
        /// </summary>
        public GameObject infoRoot;

        /// <summary>
        /// Shown and started only when the command's UI config allows roll messages; see
        /// ShowRollMessage.
        /// </summary>
        public GUIRollMessage rollMsg;

        #endregion

        #region PrivateField

        /// <summary>
        /// One provider is reused for the window's whole life; each OnRefresh replaces its contents
        /// with Cmd.info before binding it to the layout view.
        /// </summary>
        private readonly UILayoutViewDataProvider dataProvider = new UILayoutViewDataProvider(UILayoutViewOption.None);

        #endregion

        #region Property

        public Cmd Command
        {
            // Resolved through GetCmd on every access rather than stored, so it can be null;
            // RefreshInfoTitle(string) requires a non-null value.
            get { return GetCmd<Cmd>(); }
        }

        #endregion

        #region LifeCycle

        protected override void OnInit()
        {
            // View setup runs before the back button is wired.
            InitView();
            InitEventHandler();
        }

        private void InitView()
        {
            // Blanks the title until OnShow or OnRefresh fills it in from the command.
            titleLabel.SetTextEx(string.Empty);
            // The roll message strip is initialized once here; later calls to its OnShow and
            // OnHide follow ShowRollMessage.
            rollMsg.OnInit();
        }

        private void InitEventHandler()
        {
            UIEventUtils.OnClick(btnBack, OnClickBack);
        }

        /// <summary>
        /// The blackboard gate comes first. Without a Cmd the parent just closes. Otherwise
        /// onClickBack runs first, and then the window either uses up forbidClosing or closes with
        /// the Cmd's skipAnimation choice.
        /// </summary>
        private void OnClickBack()
        {
            // While this flag is false, a back press does nothing at all: onClickBack does not run
            // and nothing closes.
            if (!UIBlackboard.Instance.CanMainContentsMenuReturn) return;

            var cmd = Command;
            if (cmd == null)
            {
                FinishParent();
                return;
            }

            if (null != cmd.onClickBack)
            {
                cmd.onClickBack();
            }

            // forbidClosing blocks a single press because it is cleared here. Example: with it set
            // to true, the first press runs onClickBack and stays open; the second press runs
            // onClickBack again and closes.
            if (cmd.forbidClosing)
            {
                cmd.forbidClosing = false;
            }
            else 
            FinishParent(skipAnimation: cmd.skipAnimation);
        }

        /// <summary>
        /// Subscribes before filling the header, so a change that arrives while the window is shown
        /// redraws the currency row.
        /// </summary>
        protected override void OnShow()
        {
            MessengerOperator(true);
            RefreshInfoTitle();
            // With no Cmd the header block stays hidden; a new Cmd defaults showTitleAndCurrency
            // to true.
            infoRoot.SetActiveEx(Command != null ? Command.showTitleAndCurrency : false);
            RefreshBtnInfoCallback();

            if (ShowRollMessage)
            {
                rollMsg.SetActiveEx(true);
                rollMsg.OnShow();
            }
            else
            {
                rollMsg.SetActiveEx(false);
            }
        }

        /// <summary>
        /// Not cached. OnShow and OnHide each look up the UIMan command config, and the value is
        /// false when there is no command id or no config entry.
        /// </summary>
        private bool ShowRollMessage
        {
            get
            {
                var cmdId = GetCmdID();
                if (cmdId != CmdID.CmdNone)
                {
                    var conf = Bean<UIMan>.Instance.GetConfCmd(cmdId);
                    if (conf != null)
                        return conf.allow_roll_message;
                }

                return false;
            }
        }

        /// <summary>
        /// Unsubscribing stops a hidden window from redrawing; rollMsg.OnHide mirrors the OnShow
        /// branch that called rollMsg.OnShow.
        /// </summary>
        protected override void OnHide()
        {
            MessengerOperator(false);

            if (ShowRollMessage)
                rollMsg.OnHide();
        }

        protected override void OnBeforeDestroy()
        {
            // Unsubscribes again on destroy. For field-like C# events, removing a handler that is
            // not attached has no effect, so this is harmless after OnHide.
            MessengerOperator(false);
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// true adds OnStatusChange to each listed event and false removes it. Both branches must
        /// name the same events, or a handler stays attached after hide. The compiler binds each
        /// event to the OnStatusChange overload whose parameters match that event's delegate type.
        /// </summary>
        private void MessengerOperator(bool addOrRemove)
        {
            if (addOrRemove)
            {
                {
                    var manager = Bean<RoleMan>.Instance; // 玩家level
                    manager.OnRoleStatusChange += OnStatusChange;
                }

                {
                    var manager = Bean<ItemMan>.Instance; // 背包,物品数量
                    manager.OnItemPackChanged += OnStatusChange;
                }

                {
                    var manager = Bean<TopRankingListMan>.Instance; // 排行榜类型
                    manager.OnRankingTypeChanged += OnStatusChange;
                }


                {
                    var manager = Bean<HeroMan>.Instance; // 伙伴
                    manager.OnHeroLevelUp += OnStatusChange;
                    manager = Bean<HeroMan>.Instance;
                    manager.OnHeroEvolve += OnStatusChange;
                    manager = Bean<HeroMan>.Instance;
                    manager.OnHeroTroopsSwitch += OnStatusChange;
                    manager = Bean<HeroMan>.Instance; // 技能升级
                    manager.OnSkillLevelUp += OnStatusChange;
                }

                {
                    var manager = Bean<EquipmentMan>.Instance;
                    manager.OnEquipmentPutOn += OnStatusChange;
                    manager = Bean<EquipmentMan>.Instance;
                    manager.OnEquipmentPutOff += OnStatusChange;
                    manager = Bean<EquipmentMan>.Instance;
                    manager.OnEquipmentPutOnBatch += OnStatusChange;
                    manager = Bean<EquipmentMan>.Instance;
                    manager.OnEquipmentRefine += OnStatusChange;
                    manager = Bean<EquipmentMan>.Instance;
                    manager.OnEquipmentStrengthen += OnStatusChange;
                }

                {
                    var manager = Bean<TreasureMan>.Instance;
                    manager.OnTreasureRefineComplete += OnStatusChange;
                    manager = Bean<TreasureMan>.Instance;
                    manager.OnTreasureStrengthenCompleteNoPara += OnStatusChange;
                    manager = Bean<TreasureMan>.Instance; // 护法
                    manager.OnTreasurePutOn += OnStatusChange;
                    manager = Bean<TreasureMan>.Instance;
                    manager.OnTreasurePutOff += OnStatusChange;
                }

                {
                    var manager = Bean<CaptainMan>.Instance; // 统帅
                    manager.OnCaptainLevelUpRefreshFightPower += OnStatusChange;
                    manager = Bean<CaptainMan>.Instance;
                    manager.OnCaptainReborn += OnStatusChange;
                    manager = Bean<CaptainMan>.Instance;
                    manager.OnCaptainUpgrade += OnStatusChange;
                }

                {
                    var manager = Bean<LocalUserFactionMan>.Instance; // 资金
                    manager.UpdatedFunds += OnStatusChange;
                }

                {
                    var manager = Bean<EidolonMan>.Instance; // 斥候资料总览
                    manager.EidolonActivated += OnStatusChange;
                    manager = Bean<EidolonMan>.Instance;
                    manager.EidolonUpgrade += OnStatusChange;
                }

                {
                    var manager = Bean<FactionResearchMan>.Instance; // 军事研究-奈米机科技
                    manager.OnTechDataChanged += OnStatusChange;
                }

                {
                    var manager = Bean<ItemGemMan>.Instance;
                    manager.OnGemPutOn += OnStatusChange;
                    manager = Bean<ItemGemMan>.Instance;
                    manager.OnGemPutOff += OnStatusChange;
                    manager = Bean<ItemGemMan>.Instance;
                    manager.OnGemStrengthen += OnStatusChange;
                }

                {
                    var manager = Bean<TitleMan>.Instance;
                    manager.OnTitleDataChanged += OnStatusChange;
                }

                // A static event reached through the type rather than through a Bean instance; the
                // false branch removes it separately.
                FightPowerMan.FightPowerChange += OnStatusChange;
            }
            else
            {
                {
                    var manager = Bean<RoleMan>.Instance; // 玩家level
                    manager.OnRoleStatusChange -= OnStatusChange;
                }
                {
                    var manager = Bean<ItemMan>.Instance; // 背包,物品数量
                    manager.OnItemPackChanged -= OnStatusChange;
                }
                {
                    var manager = Bean<TopRankingListMan>.Instance; // 排行榜类型
                    manager.OnRankingTypeChanged -= OnStatusChange;
                }


                {
                    var manager = Bean<HeroMan>.Instance; // 伙伴
                    manager.OnHeroLevelUp -= OnStatusChange;
                    manager = Bean<HeroMan>.Instance;
                    manager.OnHeroEvolve -= OnStatusChange;
                    manager = Bean<HeroMan>.Instance;
                    manager.OnHeroTroopsSwitch -= OnStatusChange;

                    manager = Bean<HeroMan>.Instance; // 技能升级
                    manager.OnSkillLevelUp -= OnStatusChange;
                }

                {
                    var manager = Bean<EquipmentMan>.Instance;
                    manager.OnEquipmentPutOn -= OnStatusChange;
                    manager = Bean<EquipmentMan>.Instance;
                    manager.OnEquipmentPutOff -= OnStatusChange;
                    manager = Bean<EquipmentMan>.Instance;
                    manager.OnEquipmentPutOnBatch -= OnStatusChange;
                    manager = Bean<EquipmentMan>.Instance;
                    manager.OnEquipmentRefine -= OnStatusChange;
                    manager = Bean<EquipmentMan>.Instance;
                    manager.OnEquipmentStrengthen -= OnStatusChange;
                }

                {
                    var manager = Bean<TreasureMan>.Instance;
                    manager.OnTreasureRefineComplete -= OnStatusChange;
                    manager = Bean<TreasureMan>.Instance;
                    manager.OnTreasureStrengthenCompleteNoPara -= OnStatusChange;
                    manager = Bean<TreasureMan>.Instance; // 护法
                    manager.OnTreasurePutOn -= OnStatusChange;
                    manager = Bean<TreasureMan>.Instance;
                    manager.OnTreasurePutOff -= OnStatusChange;
                }

                {
                    var manager = Bean<CaptainMan>.Instance; // 统帅
                    manager.OnCaptainLevelUpRefreshFightPower -= OnStatusChange;
                    manager = Bean<CaptainMan>.Instance;
                    manager.OnCaptainReborn -= OnStatusChange;
                    manager = Bean<CaptainMan>.Instance;
                    manager.OnCaptainUpgrade -= OnStatusChange;
                }

                {
                    var manager = Bean<LocalUserFactionMan>.Instance; // 资金
                    manager.UpdatedFunds -= OnStatusChange;
                }

                {
                    var manager = Bean<EidolonMan>.Instance; // 斥候资料总览
                    manager.EidolonActivated -= OnStatusChange;
                    manager = Bean<EidolonMan>.Instance;
                    manager.EidolonUpgrade -= OnStatusChange;
                }

                {
                    var manager = Bean<FactionResearchMan>.Instance; // 军事研究-奈米机科技
                    manager.OnTechDataChanged -= OnStatusChange;
                }

                {
                    var manager = Bean<ItemGemMan>.Instance;
                    manager.OnGemPutOn -= OnStatusChange;
                    manager = Bean<ItemGemMan>.Instance;
                    manager.OnGemPutOff -= OnStatusChange;
                    manager = Bean<ItemGemMan>.Instance;
                    manager.OnGemStrengthen -= OnStatusChange;
                }

                {
                    var manager = Bean<TitleMan>.Instance;
                    manager.OnTitleDataChanged -= OnStatusChange;
                }

                // Matches the static subscription added in the true branch.
                FightPowerMan.FightPowerChange -= OnStatusChange;
            }
        }

        /// <summary>
        /// The overloads below exist only to match the different delegate signatures of the
        /// subscribed events. Each one ignores its arguments and runs the same full redraw.
        /// </summary>
        private void OnStatusChange()
        {
            RefreshImpl();
        }

        private void OnStatusChange(object data)
        {
            RefreshImpl();
        }

        private void OnStatusChange(int level)
        {
            RefreshImpl();
        }

        private void OnStatusChange(object dataA, object dataB)
        {
            RefreshImpl();
        }

        private void OnStatusChange(List<int> dataList)
        {
            RefreshImpl();
        }

        #endregion

        #region PrivateMethod

        /// <summary>
        /// Redraws the data last set by OnRefresh and does not re-read Cmd.info, so a replaced info
        /// array shows only after the next OnRefresh.
        /// </summary>
        private void RefreshImpl()
        {
            currency.RefreshAll();
        }

        protected override void OnRefresh()
        {
            // Without a command there is no layout to bind, so the previous entries stay as they
            // were.
            if (Command == null) return;

            dataProvider.Set(Command.info);
            currency.SetData(dataProvider, true, true);

            // The title is rebuilt after the data so that a Cmd.title set since OnShow also
            // appears.
            RefreshInfoTitle();
        }

        /// <summary>
        /// Stores the title on the Cmd so later refreshes keep it, then redraws the header. Command
        /// must be non-null here.
        /// </summary>
        public void RefreshInfoTitle(string title)
        {
            Command.title = title;
            RefreshInfoTitle();
        }

        /// <summary>
        /// Precedence: the regulation config supplies the localized ui_name and the ui_icon, and a
        /// non-empty Cmd.title or regulationIconName replaces them. With no Cmd, both values stay
        /// null.
        /// </summary>
        private void RefreshInfoTitle()
        {
            string title = null;
            string icon = null;
            if (Command != null)
            {
                var conf = Config.Get_E<CmdID, ConfRegulation>(Command.ID, false);
                if (conf != null)
                {
                    title = Locale.L(conf.ui_name);
                    icon = conf.ui_icon;
                }

                // Empty strings count as unset, so they cannot blank out a title that came from
                // the config.
                if (!string.IsNullOrEmpty(Command.title)) title = Command.title;
                if (!string.IsNullOrEmpty(Command.regulationIconName)) icon = Command.regulationIconName;
            }

            // VIP server mode for the VIP main command is a special case: it hides the icon and
            // shows the player's role name instead of the title worked out above.
            if (Bean<ServerMan>.Instance.GetSelectedServerMode() == CALTAVIA.Game.SerMode.VIP &&
                Command != null && Command.ID == CmdID.CmdVIPMainCommonCurrency)
            {
                titleIcon.SetActiveEx(false);
                titleLabel.SetTextEx(Bean<RoleMan>.Instance.GetRole().name);
            }
            else
            {
                titleIcon.SetActiveEx(true);
                titleIcon.SetSpriteEx(icon);
                titleLabel.SetTextEx(title);
            }
        }

        /// <summary>
        /// Clears old click handlers first, so reopening with another Cmd does not stack callbacks.
        /// A Cmd regulationCallBack wins; otherwise a config with needShow wires the standard
        /// regulation popup; otherwise the button is hidden.
        /// </summary>
        private void RefreshBtnInfoCallback()
        {
            btnTitleInfo.ResetOnClick();
            bool needShow = false;
            if (Command != null)
            {
                if (null != Command.regulationCallBack)
                {
                    needShow = true;
                    btnTitleInfo.OnClick(Command.regulationCallBack);
                }
                else
                {
                    var cfg = Config.Get_E<CmdID, ConfRegulation>(Command.ID, false);
                    if (cfg != null && cfg.needShow)
                    {
                        needShow = true;
                        // The lambda reads Command when the button is clicked, not when it is
                        // wired.
                        btnTitleInfo.OnClick(() => UIRegulationMan.ShowCmdRegulation(Command.ID));
                    }
                }
            }

            btnTitleInfo.SetActiveEx(needShow);
        }

        #endregion

        #region Command

        /// <summary>
        /// The kind of entry shown in the currency row; GoodsType entries also use goodsType, and
        /// item entries use bagType and itemid as well.
        /// </summary>
        public enum InfoType
        {
            None,
            GoodsType, // 使用Goods结构
            FightPower, // 战力
            RemoteFightPower, // 远征等系统战力值
            FactionFunds, // 军团资金. 因为这个东西服务器不知道啥时候,会发变化,就没发,客户端把这个数据维护吧
        }

        //=============== GoodsType
        public class InfoItem
        {
            /// <summary>
            /// Each constructor sets only the fields for its kind and leaves the others at their
            /// defaults.
            /// </summary>
            public InfoType basicType;
            public EGoodsType goodsType;

            public SystemIconType systemIcon;
            public BagType bagType;
            public int itemid;

            public InfoItem(InfoType basicType)
            {
                this.basicType = basicType;
            }

            /// <summary>
            /// Pairs a basic type with a system icon and leaves the goods fields at their defaults.
            /// </summary>
            public InfoItem(InfoType basicType, SystemIconType systemIcon)
            {
                this.basicType = basicType;
                this.systemIcon = systemIcon;
            }

            /// <summary>
            /// Shorthand for an entry backed by a goods type, such as a currency.
            /// </summary>
            public InfoItem(EGoodsType goodsType)
            {
                this.basicType = InfoType.GoodsType;
                this.goodsType = goodsType;
            }

            /// <summary>
            /// An item-backed entry: goodsType is forced to GOODS_ITEM and the bag and item id are
            /// recorded.
            /// </summary>
            public InfoItem(BagType bagType, int itemid)
            {
                this.basicType = InfoType.GoodsType;
                this.goodsType = EGoodsType.GOODS_ITEM;
                this.bagType = bagType;
                this.itemid = itemid;
            }
        }

        /// <summary>
        /// Per-opening settings read by the window through Command. All fields are public and
        /// mutable, and the window writes back to title and forbidClosing itself.
        /// </summary>
        public class Cmd : CmdBase
        {
            /// <summary>
            /// When set, this replaces the config-driven regulation popup on the info button and
            /// makes the button visible.
            /// </summary>
            public System.Action regulationCallBack;

            public bool showTitleAndCurrency = true;

            /// <summary>
            /// Entries in display order. Cmd keeps a reference to a static layout array, so it is
            /// the shared array itself; to change the layout, assign another array rather than
            /// editing elements.
            /// </summary>
            public InfoItem[] info;

            public string title;

            public string regulationIconName;

            /// <summary>
            /// Runs on every back press that passes the blackboard gate, before the window decides
            /// whether to close.
            /// </summary>
            public Action onClickBack;

            /// <summary>
            /// Passed to FinishParent when the back button closes the window.
            /// </summary>
            public bool skipAnimation = false;
            public bool forbidClosing = false;

            public Cmd(CmdID id)
                : base(id)
            {
                // Every new Cmd starts with the default layout; set info before the window
                // refreshes to show something else.
                info = LayoutDefault;
            }
        }

        /// <summary>
        /// Entry instances shared by several layout arrays below; nothing in this class modifies
        /// them after construction.
        /// </summary>
        private static readonly InfoItem InfoFightPower = new InfoItem(InfoType.FightPower);

        private static readonly InfoItem InfoCash = new InfoItem(EGoodsType.GOODS_CASH);

        private static readonly InfoItem InfoMoney = new InfoItem(EGoodsType.GOODS_MONEY);

        private static readonly InfoItem InfoSpirit = new InfoItem(EGoodsType.GOODS_SPIRIT);

        private static readonly InfoItem InfoStamina = new InfoItem(EGoodsType.GOODS_STAMINA);

        private static readonly InfoItem InfoGemCoin = new InfoItem(EGoodsType.GOODS_GEM_COIN);

        private static readonly InfoItem InfoRemoteFightPower =
            new InfoItem(InfoType.RemoteFightPower);

        private static readonly InfoItem InfoTowerMoney = new InfoItem(EGoodsType.GOODS_TOWER_MONEY);

        private static readonly InfoItem InfoArenaMoney = new InfoItem(EGoodsType.GOODS_ARENA_MONEY);

        private static readonly InfoItem InfoCrossServerBattle =
            new InfoItem(EGoodsType.GOODS_HONOUR_POINT);

        private static readonly InfoItem InfoFactionMoney =
            new InfoItem(EGoodsType.GOODS_FACTION_MONEY);

        private static readonly InfoItem InfoFactionFunds =
            new InfoItem(EGoodsType.GOODS_FACTION_FUNDS);

        private static readonly InfoItem InfoMystery = new InfoItem(EGoodsType.GOODS_MYSTERIOUS_MONEY);

        private static readonly InfoItem InfoFactionTechPoint =
            new InfoItem(EGoodsType.GOODS_FACTION_TECH_POINT);

        private static readonly InfoItem InfoEidolonActCoin =
            new InfoItem(EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN);

        private static readonly InfoItem InfoSuperWeaponMoney =
            new InfoItem(EGoodsType.GOODS_SUPERWEAPON_SHOP_MONEY);

        private static readonly InfoItem InfoStockFund = new InfoItem(EGoodsType.GOODS_STOCK_FUND);

        private static readonly InfoItem InfoSummonCoin = new InfoItem(EGoodsType.GOODS_SUMMON_COIN);
        private static readonly InfoItem InfoPetCoin = new InfoItem(EGoodsType.GOODS_PET_COIN);

        /// <summary>
        /// An empty layout gives the currency row no entries.
        /// </summary>
        public static readonly InfoItem[] LayoutNone = new InfoItem[] { };

        /// <summary>
        /// In each array below, element order is the left-to-right display order used by the layout
        /// view.
        /// </summary>
        public static readonly InfoItem[] LayoutRemoteFightPower = new InfoItem[]
        {
            InfoRemoteFightPower
        };

        public static readonly InfoItem[] LayoutCash = new InfoItem[]
        {
            InfoFightPower, InfoCash
        };

        public static readonly InfoItem[] LayoutFactionMoneyAndCash = new InfoItem[]
        {
            InfoFactionMoney, InfoCash
        };

        public static readonly InfoItem[] LayoutMoneyAndCash = new InfoItem[]
        {
            InfoFightPower, InfoMoney, InfoCash
        };

        public static readonly InfoItem[] LayoutGemCoinAndCash = new InfoItem[]
        {
            InfoFightPower, InfoGemCoin, InfoCash
        };

        public static readonly InfoItem[] LayoutMysteryAndCash = new InfoItem[]
        {
            InfoFightPower, InfoMystery, InfoCash, InfoMoney
        };

        public static readonly InfoItem[] LayoutTowerMoneyAndCash = new InfoItem[]
        {
            InfoFightPower, InfoTowerMoney, InfoCash
        };

        public static readonly InfoItem[] LayoutFactionTech = new InfoItem[]
        {
            InfoFightPower, InfoFactionTechPoint, InfoMoney, InfoFactionMoney
        };

        public static readonly InfoItem[] LayoutEidolonActCoin = new InfoItem[]
        {
            InfoFightPower, InfoEidolonActCoin, InfoMoney
        };

        public static readonly InfoItem[] LayoutCrossServerAndCash = new InfoItem[]
        {
            InfoFightPower, InfoCrossServerBattle, InfoCash
        };

        public static readonly InfoItem[] LayoutFactionMoneyAndTechPointAndCash = new InfoItem[]
        {
            InfoFactionMoney, InfoFactionTechPoint, InfoCash
        };

        public static readonly InfoItem[] LayoutStaminaSpirit = new InfoItem[]
        {
            InfoFightPower, InfoStamina, InfoSpirit
        };

        public static readonly InfoItem[] LayoutCrystalTransport = new InfoItem[]
        {
            InfoFightPower, InfoFactionMoney, InfoFactionTechPoint, InfoCash
        };

        public static readonly InfoItem[] LayoutDefaultStamina = new InfoItem[]
        {
            InfoFightPower, InfoStamina, InfoMoney, InfoCash
        };

        public static readonly InfoItem[] LayoutStaminaSpiritMoneyAndCash = new InfoItem[]
        {
            InfoStamina, InfoSpirit, InfoMoney, InfoCash
        };

        public static readonly InfoItem[] LayoutArenaMoneyAndCash = new InfoItem[]
        {
            InfoFightPower, InfoStamina, InfoArenaMoney, InfoCash
        };

        public static readonly InfoItem[] LayoutDefault = new InfoItem[]
        {
            InfoFightPower, InfoSpirit, InfoMoney, InfoCash
        };

        public static readonly InfoItem[] LayoutWorldBoss = new InfoItem[]
        {
            InfoFightPower, InfoMystery, InfoMoney, InfoCash
        };

        public static readonly InfoItem[] LayoutFightPower_FactionMoney_Gold_Cash = new InfoItem[]
        {
            InfoFightPower, InfoFactionMoney, InfoMoney, InfoCash
        };

        public static readonly InfoItem[] LayoutTeamDungeon = new InfoItem[]
        {
            InfoFightPower,
            InfoEidolonActCoin,
            InfoMoney,
            InfoCash
        };

        public static readonly InfoItem[] LayoutFaction = new InfoItem[]
        {
            InfoFightPower,
            InfoFactionMoney,
            InfoMoney,
            InfoCash
        };
        
        public static readonly InfoItem[] LayoutTournamentCurrency = new InfoItem[]
        {
            InfoMoney, InfoCash
        };

        public static readonly InfoItem[] LayoutSuperWeaponCurrency = new InfoItem[]
        {
            InfoSuperWeaponMoney, InfoCash, InfoMoney
        };

        public static readonly InfoItem[] LayoutTopArenaMain = new InfoItem[]
        {
            InfoSuperWeaponMoney, InfoArenaMoney, InfoFactionMoney, InfoTowerMoney
        };

        public static readonly InfoItem[] LayoutTopArenaSelectVS = new InfoItem[]
        {
            InfoSuperWeaponMoney, InfoCash, InfoMoney
        };

        public static readonly InfoItem[] LayoutStock = new InfoItem[]
        {
            InfoFightPower, InfoSpirit, InfoStockFund, InfoCash
        };

        public static readonly InfoItem[] LayoutSummonCoin = new InfoItem[]
        {
            InfoFightPower, InfoSummonCoin, InfoMoney, InfoCash
        };

        /// <summary>
        /// Same contents as LayoutCash and LayoutTopTournament, but each is a separate array
        /// instance.
        /// </summary>
        public static readonly InfoItem[] LayoutServerBattle = new InfoItem[]
        {
            InfoFightPower, InfoCash
        };

        public static readonly InfoItem[] LayoutPetShop = new InfoItem[]
        {
            InfoFightPower, InfoPetCoin, InfoCash
        };

        public static readonly InfoItem[] LayoutTopTournament = new InfoItem[]
        {
            InfoFightPower, InfoCash
        };
        #endregion

        /// <summary>
        /// Tutorial hook: only the "ClickExit" alias maps to a button, param is ignored, and any
        /// other alias returns null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickExit")
            {
                return btnBack.gameObject;
            }
            else
                return null;
        }

        /// <summary>
        /// The "ClickExit" tutorial step goes through OnClickBack, so the blackboard gate,
        /// onClickBack and forbidClosing apply just as they do for a real press.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickExit")
            {
                OnClickBack();
            }
        }
    }
}
