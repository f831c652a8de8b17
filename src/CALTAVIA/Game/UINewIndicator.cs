/*
 * Works out how many pending items a module entrance has and shows that number on a badge object.
 * NumOfNew reads the count for one ModuleEntrance from manager singletons reached through
 * Bean<T>.Instance. It turns yes/no checks into 1 or 0 and, for some modules, adds several sources
 * together. Menu-type entrances sum their sub-entrances recursively. SetNum takes such a count and
 * hides the badge at zero or below; otherwise it shows the number capped at 99. Set toggles the
 * badge without touching the label text.
 */
namespace CALTAVIA.Game
{
    using UnityEngine;

    public class UINewIndicator : MonoBehaviour
    {
        public UILabel numLabel;

        private void Start()
        {
            // Falls back to the first UILabel on this object or its children when none was
            // assigned in the inspector; if this is still null, SetNum only changes visibility and
            // never writes text.
            if (numLabel == null) numLabel = GetComponentInChildren<UILabel>();
        }

        /// <summary>
        /// Shows the badge only for positive counts; zero or a negative count hides the whole
        /// object. The label text is capped at two digits, so 7 shows "7" and 150 shows "99".
        /// </summary>
        public void SetNum(int num)
        {
            gameObject.SetActive(num > 0);

            if (num > 0)
            {
                if (numLabel != null)
                {
                    // The label is switched on every time the count is positive, so a label hidden
                    // elsewhere becomes visible again here.
                    numLabel.gameObject.SetActive(true);
                    numLabel.text = Mathf.Min(num, 99).ToString();
                }
            }
        }

        /// <summary>
        /// Shows or hides the badge as a plain flag, leaving the label's text and active state as
        /// they were.
        /// </summary>
        public void Set(bool hint)
        {
            gameObject.SetActive(hint);
        }

        /// <summary>
        /// Returns the badge count for one entrance, chosen by entrance.module. The result is not
        /// capped; the 99 limit is applied only in SetNum. Modules without a case here fall to the
        /// default, which asks ModuleMan using both the module and entrance.id.
        /// </summary>
        public static int NumOfNew(ModuleEntrance entrance)
        {
            int num = 0;
            ModuleName module = entrance.module;
            switch (module)
            {
                case ModuleName.MODULE_NAME_HERO_FASHION:
                    num = Bean<HeroFashionMan>.Instance.NumOfIndicator;
                    break;
                case ModuleName.MODULE_NAME_CAPTAIN:
                    num = Bean<CaptainMan>.Instance.NumOfNewIndicator();
                    break;
                case ModuleName.MODULE_NAME_TASK:
                    // The task count is the sum of three task categories: normal, acceptable and
                    // cycle.
                    num = (Bean<TaskMan>.Instance.NumOfNormalNewIndicator() + Bean<TaskMan>.Instance.NumOfAcceptableNewIndicator()) + Bean<TaskMan>.Instance.NumOfCycleNewIndicator();
                    break;
                case ModuleName.MODULE_NAME_HERO:
                    {
                        // Yes/no checks like this one add exactly 1 when true and 0 otherwise,
                        // however many items qualify.
                        bool canHeroFragmentCompose = Bean<ItemMan>.Instance.GetCanHeroFragmentCompose(false);
                        num = canHeroFragmentCompose ? 1 : 0;
                        break;
                    }
                case ModuleName.MODULE_NAME_HERO_TROOP:
                    {
                        int equipmentCount = Bean<EquipmentMan>.Instance.NumOfNewIndicator();
                        int treasureCount = Bean<TreasureMan>.Instance.NumOfNewIndicator();
                        bool canLevelUpOrEvolve = Bean<HeroMan>.Instance.GetCanHeroLevelUpOrEvolve();
                        bool hasAssistSlot = Bean<HeroMan>.Instance.HasAvailableAssistSlot();
                        int gemCount = Bean<ItemGemMan>.Instance.NumOfHeroNewIndicator();
                        int extraCount = 0;
                        bool canQuickStrengthen = EquipmentTool.HasHeroAbleToQuickStrengthen();
                        bool canStarUp = HeroTool.HasTroopHeroStarUp();
                        int fashionCount = Bean<HeroFashionMan>.Instance.NumOfIndicator;
                        int luaCount = Bean<HeroMan>.Instance.LuaNumOfIndicatorOfTroop() ? 1 : 0;
                        // The troop badge adds counts and flags from many managers. For example, 2
                        // new equipment, 1 new treasure, a possible level-up and 1 gem hint give 2
                        // + 1 + 1 + 1 = 5 before the other terms. extraCount is always 0 and adds
                        // nothing.
                        num = (((((((((equipmentCount + treasureCount) + (canLevelUpOrEvolve ? 1 : 0)) + (hasAssistSlot ? 1 : 0)) + gemCount) + extraCount) + (canQuickStrengthen ? 1 : 0)) + (canStarUp ? 1 : 0)) + fashionCount) + luaCount);
                        break;
                    }
                case ModuleName.MODULE_NAME_DUNGEON:
                    num = Bean<DungeonMan>.Instance.NumOfNewIndicator();
                    break;
                case ModuleName.MODULE_NAME_HERO_CALL_UP:
                    num = Bean<HeroLotteryMan>.Instance.NumOfNewIndicator();
                    break;
                case ModuleName.MODULE_NAME_TOP_RANKING_LIST:
                    num = Bean<TopRankingListMan>.Instance.NumOfNewIndicator();
                    break;
                case ModuleName.MODULE_NAME_ACHIEVEMENT:
                    num = Bean<TaskMan>.Instance.NumOfPageAchievementNewIndicator();
                    break;
                case ModuleName.MODULE_NAME_SHOP:
                    num = Bean<ShopMan>.Instance.NumOfNewIndicator();
                    break;
                case ModuleName.MODULE_NAME_MAINPACKAGE:
                    {
                        // The whole main package badge is one 0 or 1 from
                        // ItemTool.MainEntryForIndicator, not a sum over its tabs.
                        bool hasMainEntryHint = ItemTool.MainEntryForIndicator();
                        num = hasMainEntryHint ? 1 : 0;
                        break;
                    }
                case ModuleName.MODULE_NAME_MAINPACKAGE_EQUIPMENT:
                    {
                        bool canEquipmentFragmentCompose = Bean<ItemMan>.Instance.GetCanEquipmentFragmentCompose();
                        num = canEquipmentFragmentCompose ? 1 : 0;
                        break;
                    }
                case ModuleName.MODULE_NAME_MAINPACKAGE_TREASURE:
                    // The treasure tab always reports 0, as does the farm entrance below.
                    num = 0;
                    break;
                case ModuleName.MODULE_NAME_MAIL:
                    // Unread mail count plus one for any unread alert, so 3 unread mails with a
                    // pending alert give 4.
                    num = Bean<MailMan>.Instance.GetUnreadMailCount() + (Bean<AlertMsgMan>.Instance.HasUnreadAlert ? 1 : 0);
                    break;
                case ModuleName.MODULE_NAME_EIDOLON:
                    num = Bean<EidolonMan>.Instance.OperablesCount;
                    break;
                case ModuleName.MODULE_NAME_TEAM_DUNGEON:
                    num = Bean<TeamDungeonMan>.Instance.NumOfNewIndicator();
                    break;
                case ModuleName.MODULE_NAME_DAILYPLAY:
                    num = Bean<DailyPlayMan>.Instance.DailyPlayTotalHints();
                    break;
                case ModuleName.MODULE_NAME_FACTION:
                    num = FactionUITool.GetNewIndicatorNum(FactionUITool.NewIndicatorBitmask.MainTownMenu);
                    break;
                case ModuleName.MODULE_NAME_FARM:
                    num = 0;
                    break;
                case ModuleName.MODULE_NAME_HERO_MENU:
                case ModuleName.MODULE_NAME_MAINPACKAGE_MENU:
                case ModuleName.MODULE_NAME_FURNACE:
                case ModuleName.MODULE_NAME_OTHERS:
                case ModuleName.MODULE_NAME_MAINHERO_MENU:
                case ModuleName.MODULE_NAME_CALL_UP_MENU:
                case ModuleName.MODULE_NAME_LIMITED_ACTIVITY_MENU:
                case ModuleName.MODULE_NAME_AUGITE_MENU:
                    // Menu entrances have no count of their own. They sum NumOfNew over each
                    // sub-entrance, recursing through nested menus. A null subModules array yields
                    // 0.
                    if (entrance.subModules != null)
                    {
                        for (int i = 0; i < entrance.subModules.Length; i++)
                        {
                            ModuleEntrance subEntrance = entrance.subModules[i];
                            // Task sub-entrances are skipped and add nothing to a menu's total.
                            if (subEntrance.module == ModuleName.MODULE_NAME_TASK)
                            {
                            }
                            else
                            {
                                num += NumOfNew(entrance.subModules[i]);
                            }
                        }
                    }
                    break;
                case ModuleName.MODULE_NAME_FRIEND:
                    num = FriendTool.NumOfNew();
                    break;
                case ModuleName.MODULE_NAME_GEM_LOTTERY:
                    {
                        SubLotteryController subController = Bean<LotteryMan>.Instance.GetSubController(LotteryMan.LotteryType.Gem);
                        // Each lottery count is 0 when LotteryMan has no sub controller for that
                        // lottery type.
                        num = (subController != null) ? subController.NumOfNewIndicator() : 0;
                        break;
                    }
                case ModuleName.MODULE_NAME_EQUIPMENT_LOTTERY:
                    {
                        SubLotteryController equipmentController = Bean<LotteryMan>.Instance.GetSubController(LotteryMan.LotteryType.Equipment);
                        num = (equipmentController != null) ? equipmentController.NumOfNewIndicator() : 0;
                        break;
                    }
                case ModuleName.MODULE_NAME_PET_LOTTERY:
                    {
                        SubLotteryController petController = Bean<LotteryMan>.Instance.GetSubController(LotteryMan.LotteryType.Pet);
                        num = (petController != null) ? petController.NumOfNewIndicator() : 0;
                        break;
                    }
                case ModuleName.MODULE_NAME_HERO_AWAKEN:
                    {
                        bool canAwaken = Bean<HeroAwakenMan>.Instance.CanAffordAwakeningOnCurPage();
                        num = canAwaken ? 1 : 0;
                        break;
                    }
                case ModuleName.MODUEL_NAME_CHARGE_FIRST:
                    {
                        bool canGetFirstCharge = Bean<ChargeMan>.Instance.CanGetFirstChargeAward();
                        num = canGetFirstCharge ? 1 : 0;
                        break;
                    }
                case ModuleName.MODUEL_NAME_CHARGE_MONTH_CARD:
                    {
                        bool canGetMonthCard = Bean<ChargeMan>.Instance.CanGetMonthCardAward();
                        num = canGetMonthCard ? 1 : 0;
                        break;
                    }
                case ModuleName.MODULE_NAME_GEM_SYNTH:
                    {
                        bool hasGemCompose = Bean<ItemGemMan>.Instance.HasGemComposeIndicator();
                        num = hasGemCompose ? 1 : 0;
                        break;
                    }
                case ModuleName.MODULE_NAME_FURNACE_DECOMPOSE:
                    {
                        // The same FurnaceMan check serves both furnace tabs: false here for
                        // decompose and true below for reborn, each reported as 0 or 1.
                        bool hasDecompose = Bean<FurnaceMan>.Instance.CalculateNumOfNew(false);
                        num = hasDecompose ? 1 : 0;
                        break;
                    }
                case ModuleName.MODULE_NAME_FURNACE_REBORN:
                    {
                        bool hasReborn = Bean<FurnaceMan>.Instance.CalculateNumOfNew(true);
                        num = hasReborn ? 1 : 0;
                        break;
                    }
                case ModuleName.MODULE_NAME_TITLE:
                    num = Bean<TitleMan>.Instance.NumOfNewIndicator();
                    break;
                case ModuleName.MODULE_NAME_SYS_COMMINGSOON:
                    num = Bean<ModuleUnlockRewardMan>.Instance.AvailableCount;
                    break;
                case ModuleName.MODULE_NAME_GROW_ADVICE:
                    {
                        bool canGetAwards = Bean<GrowAdviceMan>.Instance.CanGetAwards();
                        num = canGetAwards ? 1 : 0;
                        break;
                    }
                case ModuleName.MODULE_NAME_BOUNTYMISSION:
                    {
                        TrialBountyMissionModule bountyMission = Bean<TrialMan>.Instance.BountyMission as TrialBountyMissionModule;
                        num = bountyMission.CanPlay ? 1 : 0;
                        break;
                    }
                case ModuleName.MODULE_NAME_STOCK:
                    {
                        // The stock hint comes from a static Lua function called through LuaMan
                        // with no arguments, and is mapped to 0 or 1.
                        bool canShowStockHint = Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("CALTAVIA.StockMan", "CanShowRedDotHint", new object[0]);
                        num = canShowStockHint ? 1 : 0;
                        break;
                    }
                case ModuleName.MODULE_NAME_TRADE_CARD:
                    {
                        bool bonusExchangeable = Bean<TradeCardMan>.Instance.CheckBonusIsExchange();
                        num = bonusExchangeable ? 1 : 0;
                        break;
                    }
                default:
                    num = Bean<ModuleMan>.Instance.NumOfNewIndicator(module, entrance.id);
                    break;
            }
            return num;
        }
    }
}
