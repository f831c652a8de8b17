/*
 * Keeps the client's copy of the player's shops in step with the server and answers the UI's
 * questions about them. The login reply fills a shop list shared through DataRun. Open, buy and
 * refresh requests go out as network tasks, and their finish handlers write the returned shops,
 * item changes, task progress and buy counts back into that list, then raise the public FFAction
 * events. Per-type busy flags in refreshShopState block duplicate open or refresh requests until
 * the reply arrives. OnInit must run first: it binds the data and subscribes to login, logout,
 * level-up, dungeon, faction, tick and config-reload events. The rest computes prices, buy limits,
 * visibility, recommendation text and red-dot hints from config and that list.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using LuaInterface;

using LANRAREL;
using LANRAREL.Realm;
namespace CALTAVIA
{
	/// <summary>
	/// Works as a singleton reached through Bean&lt;ShopMan&gt;.Instance, which the static helpers
	/// below also use. Many instance methods walk data.shops without a null check, so they need a
	/// logged-in role whose shop list has been received.
	/// </summary>
	public class ShopMan : Bean<ShopMan>
	{
        /// <summary>
        /// 开启一个商店
        /// </summary>
        public FFAction OnShopOpened = null;
        /// <summary>
        /// 商店刷新
        /// </summary>
        public FFAction<bool> OnShopRefresh = null;
        /// <summary>
        /// 商店刷新
        /// </summary>
        public FFAction<bool> OnShopRefreshAuto = null;

        /// <summary>
        /// Bound in OnInit to Singleton&lt;DataRun&gt;.Instance.shops, so data.shops and DataRun's
        /// shop list are the same object unless DataRun's shops container is replaced later.
        /// </summary>
        DataShopRun data;

        /// <summary>
        /// Set on the first login so the timed refresh callbacks are registered once per process.
        /// RecvRoleLogout does not clear it, so later logins reuse the callbacks from the first
        /// one.
        /// </summary>
        bool isRegisteredTimeEvent;

        /// <summary>
        /// Busy flags indexed directly by the shop type's integer value, shared by OpenShop,
        /// RefreshShop and AutoRefreshShop. A flag is true from the moment a request is committed
        /// until its finish handler runs, whether or not the server accepted it. Shop type values
        /// must be below 64, or the indexing throws IndexOutOfRangeException.
        /// </summary>
        bool[] refreshShopState = new bool[64];

        /// <summary>
        /// Shop types whose auto-refresh config lists more than one time of day.
        /// RegisterRefreshShopEvent fills it, and only these shops get their local refresh count
        /// reset by CheckRefreshCount.
        /// </summary>
        List<int> multiTimesRrfreshShopType = new List<int>();

        /// <summary>
        /// Set to true by CanRefresh when the mysterious shop is due for a refresh.
        /// NumOfNewIndicator reads it to light the red dot, and no code here sets it back to false.
        /// </summary>
        public bool isMysteriousShopActives = false;

        /// <summary>
        /// Raised after a purchase, after an automatic refresh and after new promotion charge info
        /// arrives, so listeners can redraw shop contents.
        /// </summary>
        public FFAction onShopRefreshCalls = null;
        /// <summary>
        /// Raised on every second tick while a promotion charge timestamp is set, before the expiry
        /// check runs.
        /// </summary>
        public FFAction CheckPromotionShopChargeSecondCallBack = null;
        /// <summary>
        /// Raised once when CheckPromotionShopChargeId finds the promotion charge has outlived its
        /// configured duration and clears it.
        /// </summary>
        public FFAction CheckPromotionShopChargeRemovedCallBack = null;
        /// <summary>
        /// Raised last in both purchase handlers, after local counts and charge points have been
        /// updated.
        /// </summary>
        public FFAction OnItemBoughtSuccess = null;


        /// <summary>
        /// 这里需要自定义对于ConfShopConst.ShopType的Hash和相等比较器
        /// 需要确保Hash值减去基数正好等于枚举的索引值
        /// </summary>
        public static ShopTypeComparer shopTypeComparer = new ShopTypeComparer();
        /// <summary>
        /// Compares shop types by value and uses the enum's underlying int as the hash. The two
        /// dictionaries below are built with it.
        /// </summary>
        public class ShopTypeComparer : IEqualityComparer<ConfShopConst.ShopType>
        {
            public bool Equals(ConfShopConst.ShopType x, ConfShopConst.ShopType y)
            {
                // Two shop types are equal only when their underlying values match.
                return x == y;
            }
            public int GetHashCode(ConfShopConst.ShopType obj)
            {
                // The enum's integer value is the hash, so distinct types never collide.
                return (int)obj;
            }
        }

        /// <summary>
        /// 基本ShopType到id的映射
        /// </summary>
        Dictionary<ConfShopConst.ShopType, int> dicShopTypeToId = new Dictionary<ConfShopConst.ShopType, int>(shopTypeComparer);
        // Pair
        Dictionary<ConfShopConst.ShopType, List<int>> dicMainShopTypeToSubShopIds = new Dictionary<ConfShopConst.ShopType, List<int>>(shopTypeComparer);
        /// <summary>
        /// 这些Shoptype不需要红点
        /// </summary>
        public static List<ConfShopConst.ShopType> donotneedhitShopType = new List<ConfShopConst.ShopType>()
        {
            ConfShopConst.ShopType.SHOP_TYPE_CHESS,
        };

        /// <summary>
        /// Maps the int value of a buy-limit condition type to a locale key for its "locked" hint.
        /// GetShopItemBuyLimitConditionStr returns these keys untranslated and only checks an
        /// item's first condition.
        /// </summary>
        Dictionary<int, string> dicBuyLimitString = new Dictionary<int, string>(){
            {(int)ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_LEVEL, "ui_shop_buy_limit_condition_level"},
            {(int)ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_VIP_LEVEL, "ui_shop_buy_limit_condition_vip_level"},
            {(int)ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_ARENA_RANK, "ui_shop_buy_limit_condition_arena_rank"},
            {(int)ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_BOUNTY_MISSION_STAR, "ui_shop_buy_limit_condition_bounty_mission"},
            {(int)ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_TOWER_FIGHT_COUNT, "ui_shop_buy_limit_condition_tower"},
            {(int)ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_ENDLESS_CHALLENGE_STAR_NUM, "ui_shop_buy_limit_condition_endless_challenge"},
            {(int)ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_FACTION_LEVEL, "ui_shop_buy_limit_condition_faction_level"},
            {(int)ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_FACTION_SHOP_LEVEL, "ui_shop_buy_limit_condition_faction_shop_level"},
            {(int)ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_FINISH_HERO_TRIRL_CHAPTER, "ui_shop_buy_limit_condition_hero_trial"},

        };
        /// <summary>
        /// Condition types whose hint needs a name or level filled in.
        /// GetSpecialShopItemBuyLimitConditionStr takes the format key from here and supplies the
        /// arguments per type.
        /// </summary>
        Dictionary<int, string> dicSpecialBuyLimitString = new Dictionary<int, string>(){
            {(int)ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_CAPTAIN_GRADE, "ui_shop_buy_limit_condition_captiain_grade"},
            {(int)ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_CONTAIN_HERO, "ui_shop_buy_limit_condition_contain_hero"},
            {(int)ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_CONTAIN_PET, "ui_shop_buy_limit_condition_contain_hero"},
            {(int)ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_HOMELAND_BUILDING_LEVEL, "ui_shop_buy_limit_condition_homeland_building_level"},
        };

        /// <summary>
        /// Shop types that OpenShop will never request, even when CheckShopOpen finds them
        /// unlockable and missing.
        /// </summary>
        public List<int> shopTypeServerDontExsit = new List<int>();

        /// <summary>
        /// Reasons a hero fragment is recommended. GetGeroFragmentRecommentReasonType tests them in
        /// this declaration order and returns the first that holds.
        /// </summary>
        public enum HeroFragmentRecommendReason{
            None,   //无
            InTroops,  //已入阵
            ActiveRelation,  //缘分容器
            HighQuality,    //高配等级需求
            Research,   // 研究所需
            InTroopAssistant,  //阵容助战
        }

        /// <summary>
        /// Wires the manager into other managers' events by combining delegates, so existing
        /// subscribers stay attached. Level-ups, dungeon status changes and gaining faction
        /// membership all call CheckShopOpen, because each can unlock a shop. The second tick
        /// drives the promotion charge expiry. Config reloads rebuild the lookup maps.
        /// </summary>
        public override void OnInit()
        {
            // Taken before any login handler can run, so data is non-null from here on. data.shops
            // stays null until a login arrives.
            data = Singleton<DataRun>.Instance.shops;

            UserMan man = Bean<UserMan>.Instance;
            
			man.OnRoleBasicLoginSuccess = (FFAction<NetRoleData>)Delegate.Combine(man.OnRoleBasicLoginSuccess, new FFAction<NetRoleData>(RecvRoleBasicLoginSuccess));
			man.OnUserLogout  = ( FFAction )Delegate.Combine(man.OnUserLogout, new FFAction(RecvRoleLogout));		

            RoleMan rman = Bean<RoleMan>.Instance;
			rman.OnRoleLevelUp = (FFAction<RoleLevelUpInfo>)Delegate.Combine(rman.OnRoleLevelUp, new FFAction<RoleLevelUpInfo>(delegate(RoleLevelUpInfo info)
            {
                this.CheckShopOpen();
            }));

            DungeonMan dungeonMan = Bean<DungeonMan>.Instance;
            dungeonMan.OnDungeonStatusChanged = (FFAction<int>)Delegate.Combine(dungeonMan.OnDungeonStatusChanged, new FFAction<int>(delegate(int id)
            {
                this.CheckShopOpen();
            }));

            LocalUserFactionMan factionMan = Bean<LocalUserFactionMan>.Instance;
            factionMan.GainedMembership = (FFAction)Delegate.Combine(factionMan.GainedMembership, new FFAction(CheckShopOpen));

            TimeMan tman = Bean<TimeMan>.Instance;
            tman.SecondTickEvent = (FFAction)Delegate.Combine(tman.SecondTickEvent, new FFAction(CheckPromotionShopChargeId));

            // Uses += on the static config event, unlike the Delegate.Combine calls above.
            Config.OnConfigLoadOrReload += OnConfigLoadOrReload;
        }

        /// <summary>
        /// Rebuilds both lookup maps from config on the first load and on each reload. Clearing
        /// them first keeps entries from a previous load from surviving.
        /// </summary>
        private void OnConfigLoadOrReload(bool isFirst)
        {
            dicShopTypeToId.Clear();
            dicMainShopTypeToSubShopIds.Clear();

            // When two ConfShopConst rows share a shop_type, the first one the dictionary
            // enumerates keeps the mapping and later rows are ignored.
            foreach (ConfShopConst conf in Config.ReadFullDict<ConfShopConst>().Values)
            {
                if (!dicShopTypeToId.ContainsKey(conf.shop_type))
                    dicShopTypeToId.Add(conf.shop_type, conf.id);
            }

            // Sub-shop id lists from every ConfAddtionalSubShop row with the same main shop are
            // appended into one list. Duplicate ids can appear here, and GetSubShopTypes removes
            // duplicate types when it reads them.
            foreach (ConfAddtionalSubShop extralConf in Config.ReadFullDict<ConfAddtionalSubShop>().Values)
            {
                ConfShopConst m = Config.Get<ConfShopConst>(extralConf.main_shop_id);
                // Rows whose main_shop_id has no ConfShopConst entry are skipped.
                if (m != null)
                {
                    if (!dicMainShopTypeToSubShopIds.ContainsKey(m.shop_type))
                    {
                        List<int> l = new List<int>();
                        l.AddRange(extralConf.sub_addtional_shop_ids);
                        dicMainShopTypeToSubShopIds.Add(m.shop_type, l);
                    } else {
                         dicMainShopTypeToSubShopIds[m.shop_type].AddRange(extralConf.sub_addtional_shop_ids);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the whole local shop list with the one from the login payload. The order of the
        /// steps matters: RegisterRefreshShopEvent fills multiTimesRrfreshShopType, and the loop
        /// below reads it. On the first login, swapping them would leave nothing to check.
        /// </summary>
        void RecvRoleBasicLoginSuccess(NetRoleData argData)
        {
            data.shops = argData.shops.shops;

            GShop mysShop = data.shops.Find((GShop o) => (o.type == (int)ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS));
            // Only logs. An empty or missing mysterious shop does not stop login handling.
            if(mysShop == null || mysShop.items == null || mysShop.items.Count == 0)
                LogMan.Log("mysShopHasNothing~~~~!!!!");
            if (!isRegisteredTimeEvent)
            {
                RegisterRefreshShopEvent();
                isRegisteredTimeEvent = true;
            }
            // Resets the local refresh_count of multi-time shops whose daily reset point passed
            // since their last reset, for example while the player was offline.
            for (int i = 0; i < multiTimesRrfreshShopType.Count; i++)
                CheckRefreshCount(multiTimesRrfreshShopType[i]);

            // Delays the first open check by one unit of TimeMan's wait timer rather than running
            // it inside the login handler.
            Bean<TimeMan>.Instance.AddWaitTimeAction(1, CheckShopOpen);
        }

		void RecvRoleLogout()
		{
			// After logout, the methods that guard on data.shops == null act as if the player has
			// no shops. The others expect a new login first.
			data.shops = null;
		}
        #region 红点规则

        /// <summary>
        /// Runs on every second tick. ChargeIdTime is divided by 1000 before it is compared with
        /// TimeMan.Now, and a zero result means no promotion charge is running. With duration 3600,
        /// a charge stamped at second cid is cleared on the first tick where Now exceeds cid +
        /// 3600. Clearing resets the id, the timestamp and the charge point together, then raises
        /// the removed callback.
        /// </summary>
        public void CheckPromotionShopChargeId()
        {
            // Returns on every tick before login and after logout, because data.shops is null
            // then.
            if (data == null || data.shops == null || !Bean<UserMan>.Instance.HasRole()) { return; }
            long cid = Bean<RoleMan>.Instance.ChargeIdTime / 1000;
            if (cid == 0)
                return;
            if (CheckPromotionShopChargeSecondCallBack != null)
                CheckPromotionShopChargeSecondCallBack();
            if (HasPromotionShopCharge())
            {
                long now = Bean<TimeMan>.Instance.Now;
                if (now - cid > Config.chargepromotionconst.duration)
                {
                    Bean<RoleMan>.Instance.SetChargeId(0);
                    Bean<RoleMan>.Instance.SetChargeIdTime(0);
                    Bean<RoleMan>.Instance.SetChargePoint(0);
                    if (CheckPromotionShopChargeRemovedCallBack != null)
                        CheckPromotionShopChargeRemovedCallBack();
                }
            }
        }
        /// <summary>
        /// 检查开启
        /// </summary>
        public void CheckShopOpen()
        {
            // Nothing can open until the login shop list has arrived and a role exists.
            if (data == null || data.shops == null || !Bean<UserMan>.Instance.HasRole()) { return; }
            // While offline nothing is opened, and the busy flags are cleared.
            if (!Bean<Net.SyncLayer>.Instance.IsUserOnline)
            {
                // Clearing the flags while offline lets the next online call resend open requests
                // whose replies never came.
                System.Array.Clear(refreshShopState, 0, refreshShopState.Length);
                return;
            }
            // Shortcut: once the player holds at least as many shops as there are ConfShopConst
            // rows, no shop can still be missing.
            if (data.shops.Count >= Config.ReadFullDict<ConfShopConst>().Count)
                return;
            foreach (ConfShopConst conf in Config.ReadFullDict<ConfShopConst>().Values)
            {
                // Each missing, unlockable shop gets its own open request. Its sub-shops are
                // requested right after it, skipping any the player already has.
                if (!IsShopExist((int)conf.shop_type))
                {
                    if (CanOpenShop(conf))
                    {
                        OpenShop((int)conf.shop_type);
                        List<ConfShopConst.ShopType> subShopTypes = GetSubShopTypes(conf.shop_type);
                        // GetSubShopTypes returns null for shops without sub-shops, which the null
                        // test in the loop condition handles.
                        for (int i = 0; subShopTypes != null && i < subShopTypes.Count; i++)
                        {
                            if (!IsShopExist((int)subShopTypes[i]))
                                OpenShop((int)subShopTypes[i]);
                        }
                    }
                }
            }
        }
        #endregion
        #region View调用
        /// <summary>
        /// Lets Lua raise the automatic-refresh event with the same false argument the C# callers
        /// pass.
        /// </summary>
        public void OnShopRefreshAuto_Lua()
        {
            if (OnShopRefreshAuto != null) OnShopRefreshAuto(false);
        }

        /// <summary>
        /// Linear search by type over the local list. It returns false before login or after logout
        /// instead of throwing.
        /// </summary>
        public bool IsShopExist(int type)
        {
            if (data.shops == null) return false;
            for (int i = 0; i < data.shops.Count; ++i)
            {
                if (data.shops[i].type == type)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
		#region 商店- 购买

        /// <summary>
        /// 通过shopitemid购买
        /// </summary>
        public void BuyItemWithShopId(int id, int count)
        {
            // Looks up the item's shop type from config and buys through BuyShopItem. An id with
            // no ConfShopItem row makes conf null, and the next line then throws.
            ConfShopItem conf = Config.Get<ConfShopItem>(id);
            BuyShopItem((int)conf.type, id, count);
        }

        /// <summary>
        /// 购买商品
        /// type: 
        /// distype:  交易类型
        /// </summary>
        public void BuyShopItem(int type, int shopId, int itemCount)
        {
            // Commits at once. OnBuyShopItemRe applies the result, including the item-change
            // tracker display.
            TaskBuyShopItem task = new TaskBuyShopItem(type, shopId, itemCount);
            task.OnFinish(OnBuyShopItemRe);

            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// 购买商品,不含流水和提示
        /// </summary>
        public TaskBuyShopItem BuyShopItemWithoutCommitAndForbidTrackerDisplay(int type, int shopId, int itemCount)
        {
            // Builds the same purchase task without committing it. The caller must commit it, and
            // its reply skips the tracker start and stop done by OnBuyShopItemRe.
            TaskBuyShopItem task = new TaskBuyShopItem(type, shopId, itemCount);
            task.OnFinish(OnBuyShopItemReWithoutShowTracker);

            return task;
        }

        /// <summary>
        /// Same reply handling as OnBuyShopItemRe without the tracker calls. Tasks the server did
        /// not accept change nothing locally.
        /// </summary>
        void OnBuyShopItemReWithoutShowTracker(NetworkTask t)
        {
            TaskBuyShopItem task = t as TaskBuyShopItem;
            if (task != null && task.IsAccpeted)
            {
                TaskBuyShopItem.Result res = (TaskBuyShopItem.Result)task.GetResult();
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(res.changes);
                Bean<ItemMan>.Instance.BroadCastItemUsed();

                // Task progress is bumped twice: under key 0 for purchases of any item, and under
                // the shop item id for that item in particular.
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_BUY_SHOP_ITEM, 0, res.itemCount);
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_BUY_SHOP_ITEM, res.shopId, res.itemCount);
                if (res.shopType == (int)ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS)
                {
                    Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_MYSTERIOUS_SHOP_BUY_NUM, 0, res.itemCount);
                }
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_SHOP_TYPE_BUY_NUM, res.shopType, res.itemCount);
                // Raises the local bought count so buy-limit and growing-price lookups are correct
                // before the next full sync.
                AddShopItemCount(res.shopType, res.shopId, res.itemCount);

                // A promotion purchase adds the item's charge_value, capped at the target by
                // AddChargePoint. Reaching the target with no charge id yet asks the server for
                // charge info.
                if (res.shopType == (int)ConfShopConst.ShopType.SHOP_TYPE_PROMOTION)
                {
                    ConfShopPromotionItems c = Config.Get<ConfShopPromotionItems>(res.shopId);
                    if (c != null)
                        this.AddChargePoint(c.charge_value);
                    if (GetChargePoint() >= Config.chargepromotionconst.charge_promotion_target)
                    {
                        if (Bean<RoleMan>.Instance.ChargeId == 0)
                           GetPromotionShopChargeInfo();
                    }
                }
                if (OnShopRefreshAuto != null) OnShopRefreshAuto(false);
                if (onShopRefreshCalls != null) { onShopRefreshCalls(); }
                if (OnItemBoughtSuccess != null) { OnItemBoughtSuccess(); }
            }
        }

        /// <summary>
        /// Handles the reply of a committed purchase. TrackerMan starts tracking before the item
        /// changes are applied and its stop event is broadcast after all listeners ran, so the
        /// tracker sees every change from this purchase. Rejected tasks are ignored.
        /// </summary>
        void OnBuyShopItemRe(NetworkTask t)
        {
            TaskBuyShopItem task = t as TaskBuyShopItem;
            if (task != null && task.IsAccpeted)
            {
                Bean<TrackerMan>.Instance.StartTrack();
                TaskBuyShopItem.Result res = (TaskBuyShopItem.Result)task.GetResult();
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(res.changes);
                Bean<ItemMan>.Instance.BroadCastItemUsed();

                TaskMan _taskman = Bean<TaskMan>.Instance;
                // Key 0 counts purchases of any item, and the second call counts this shop item
                // id.
                _taskman.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_BUY_SHOP_ITEM, 0, res.itemCount);
                _taskman.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_BUY_SHOP_ITEM, res.shopId, res.itemCount);
                if (res.shopType == (int)ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS)
                {
                    _taskman.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_MYSTERIOUS_SHOP_BUY_NUM, 0, res.itemCount);
                }
                _taskman.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_SHOP_TYPE_BUY_NUM, res.shopType, res.itemCount);
                // Must run before the events below, so listeners that read buy counts or remaining
                // limits see the new total.
                AddShopItemCount(res.shopType, res.shopId, res.itemCount);

                // Adds charge_value from the promotion config, capped at the target. Reaching the
                // target with no charge id yet requests the charge id from the server.
                if (res.shopType == (int)ConfShopConst.ShopType.SHOP_TYPE_PROMOTION)
                {
                    ConfShopPromotionItems c = Config.Get<ConfShopPromotionItems>(res.shopId);
                    if (c != null)
                        this.AddChargePoint(c.charge_value);
                    if (GetChargePoint() >= Config.chargepromotionconst.charge_promotion_target)
                    {
                        if (Bean<RoleMan>.Instance.ChargeId == 0)
                           GetPromotionShopChargeInfo();
                    }
                }
                if (OnShopRefreshAuto != null) OnShopRefreshAuto(false);
                if (onShopRefreshCalls != null) { onShopRefreshCalls(); }
                if (OnItemBoughtSuccess != null) { OnItemBoughtSuccess(); }
                Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE, false);
            }
        }

        #endregion

        #region 商店- 刷新

        /// <summary>
        /// 刷新商店
        /// type: 
        /// </summary>
        public void RefreshShop(int shopType, int refreshType)
        {
            // Manual refresh request from the UI. While offline it clears every busy flag and
            // sends nothing, so stuck flags do not block later requests.
            if (!Bean<Net.SyncLayer>.Instance.IsUserOnline)
            {
                System.Array.Clear(refreshShopState, 0, refreshShopState.Length);
                return;
            }
            // One outstanding refresh or open request per shop type: repeated clicks before the
            // reply are dropped.
            if (refreshShopState[shopType]) return;
            TaskRefreshShop task = new TaskRefreshShop(shopType, refreshType);
            task.OnFinish(OnShopRefreshRe);
            Bean<NetworkMan>.Instance.SyncCommit(task);
            refreshShopState[shopType] = true;
        }

        /// <summary>
        /// The busy flag is cleared before the acceptance check, so a rejected refresh can be
        /// retried. On acceptance, cost changes are synced even when res.shop is null.
        /// </summary>
        void OnShopRefreshRe(NetworkTask t)
        {
            TaskRefreshShop task = t as TaskRefreshShop;
            if (task != null)
            {
                refreshShopState[task.shop_type] = false;
                if (task.IsAccpeted)
                {
                    TaskRefreshShop.Result res = (TaskRefreshShop.Result)task.GetResult();
                    if (res.shop != null)
                    {
                        // Task progress counts each manual refresh: once under the mysterious-shop
                        // counter for that shop, and once under its own shop type.
                        if (res.shop.type == (int)ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS)
                            Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_MYSTERIOUS_SHOP_REFRESH_NUM, 0, 1);
                        Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_SHOP_TYPE_REFRESH_NUM, res.shop.type, 1);
                    }


                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(res.cost);
                    List<GShop> shops = Singleton<DataRun>.Instance.shops.shops;
                    // The returned shop replaces the local entry at the same index, so list order
                    // is kept. Only the manual refresh event fires here.
                    for (int i = 0; res.shop != null && i < shops.Count; ++i)
                    {
                        if (shops[i].type == res.shop.type)
                        {
                            shops[i] = res.shop;
                            // data.shops and the DataRun list are the same list when data was
                            // bound in OnInit, so the second write stores the same value again.
                            data.shops[i] = res.shop;
                            if (OnShopRefresh != null) OnShopRefresh(false);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Timed refresh request. Unlike RefreshShop it has no online check, and busy shops are
        /// skipped without a retry.
        /// </summary>
        void AutoRefreshShop(int shopType, int refreshType)
        {
            if (refreshShopState[shopType]) return;
            TaskRefreshShop task = new TaskRefreshShop(shopType, refreshType);
            task.OnFinish(AutoOnShopRefreshRe);
            Bean<NetworkMan>.Instance.SyncCommit(task);
            refreshShopState[shopType] = true;
        }

        /// <summary>
        /// True when the shop has more than one configured auto-refresh time per day.
        /// </summary>
        public bool IsMutiRefreshTimesShop(ConfShopConst.ShopType type)
        {
            return multiTimesRrfreshShopType.Contains((int)type);
        }
        /// <summary>
        /// Clears the busy flag first, then syncs costs. A null res.shop returns before the list
        /// update and the refresh-count check. Accepted shops replace their local entry and fire
        /// the automatic-refresh listeners.
        /// </summary>
        void AutoOnShopRefreshRe(NetworkTask t)
        {
            TaskRefreshShop task = t as TaskRefreshShop;
            if (task != null)
            {
                refreshShopState[task.shop_type] = false;
                if (task.IsAccpeted)
                {
                    TaskRefreshShop.Result res = (TaskRefreshShop.Result)task.GetResult();

                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(res.cost);
                    if (res.shop == null) return;
                    List<GShop> shops = Singleton<DataRun>.Instance.shops.shops;
                    for (int i = 0; i < shops.Count; ++i)
                    {
                        if (shops[i].type == res.shop.type)
                        {
                            shops[i] = res.shop;
                            data.shops[i] = res.shop;
                            if (OnShopRefreshAuto != null) OnShopRefreshAuto(false);
                            if (onShopRefreshCalls != null) { onShopRefreshCalls(); }
                            break;
                        }
                    }
                    // Multi-time shops may pass their daily reset point with this refresh, so
                    // their local refresh_count is checked again.
                    if (multiTimesRrfreshShopType.Contains(res.shop.type))
                    {
                        CheckRefreshCount(res.shop.type);
                    }
                }
            }
        }

        /// <summary>
        /// Sends an open request unless one is already outstanding for the type or the type is
        /// listed in shopTypeServerDontExsit. It uses the same busy flags as refresh, so opening
        /// and refreshing a type cannot overlap.
        /// </summary>
        void OpenShop(int type)
        {
            if (refreshShopState[type]) return;
            if (shopTypeServerDontExsit.Contains(type))
                return;
            TaskShopOpen task = new TaskShopOpen(type);
            task.OnFinish(OnShopOpenRe);
            Bean<NetworkMan>.Instance.SyncCommit(task);
            refreshShopState[type] = true;
        }

        /// <summary>
        /// Clears the busy flag, then adds the returned shop only when no shop of that type is
        /// already in the list, so a duplicate reply cannot add the shop twice. Newly added fortune
        /// shops do not raise the automatic-refresh event, and other shop types do.
        /// </summary>
        void OnShopOpenRe(NetworkTask t)
        {
            TaskShopOpen task = t as TaskShopOpen;
            if (task != null)
            {
                refreshShopState[task.shop_type] = false;
                if (task.IsAccpeted)
                {
                    TaskShopOpen.Result res = (TaskShopOpen.Result)task.GetResult();
                    GShop shop = Singleton<DataRun>.Instance.shops.shops.Find((GShop o) => (o.type == res.gShop.type));
                    if (shop == null)
                    {
                        Singleton<DataRun>.Instance.shops.shops.Add(res.gShop);

                        if (res.gShop.type == (int)ConfShopConst.ShopType.SHOP_TYPE_FORTUNE)
                        {
                            //Do Nothing
                        }
                        else
                        {
                            if (OnShopRefreshAuto != null) OnShopRefreshAuto(false);
                        }
                    }
                }
            }
        }

        #endregion
        #region 界面需求API

        /// <summary>
        /// 获取商店售卖商品
        /// </summary>
        public List<ConfShopItem> GetShopItems(int type)
        {
            // Returns the visible items of the shop, or null when the player has no shop of that
            // type. Unlike the tab overload it does not guard against null data, shop entries or
            // config rows.
            List<ConfShopItem> items = new List<ConfShopItem>();
            for (int i = 0; i < data.shops.Count; ++i)
            {
                if (data.shops[i].type == type)
                {
                    for (int j = 0; j < data.shops[i].items.Count; ++j)
                    {
                        ConfShopItem conf = GetShopItemById(data.shops[i].items[j].shop_item_id);
                        if (IsShopItemCanShow(conf)) items.Add(conf);
                    }
                    return items;
                }
            }

            return null;
        }

        /// <summary>
        /// 获取商品价格，越卖越贵商品按已购买数量累加
        /// </summary>
        public int GetShopItemCostCount(ConfShopItem shopItem, int count)
        {
            // Non-growing items return their first price no matter what count is passed, or 0 with
            // no prices. Growing items add up the price of each next purchase. With 2 already
            // bought and count 3, purchases 3, 4 and 5 are priced one by one and summed.
            if (!shopItem.is_price_growth)
            {
                ConfShopItem.GrowPrice[] prices = shopItem.grow_prices;
                if (prices != null && prices.Length != 0)
                    return prices[0].price;
                return 0;
            }
            // Asking for zero or fewer growing-price purchases costs nothing.
            if (count <= 0)
                return 0;
            int startCount = GetShopItemHasBuyCount(shopItem.id) + 1;
            int total = 0;
            // At least two tiers are required. A single tier logs a config warning and costs 0.
            if (shopItem.grow_prices != null && shopItem.grow_prices.Length > 1)
            {
                for (int i = startCount; i < startCount + count; ++i)
                {
                    total += GetPriceGrowItemCostCountWithBuyCount(shopItem, i);
                }
                return total;
            }
            LogMan.Warning("@策划，越卖越贵商品没有配置对应的价格列表！ ID: %d", new object[] { shopItem.id });
            return 0;
        }

        /// <summary>
        /// 获取越卖越贵商品第count次购买的价格
        /// </summary>
        public int GetPriceGrowItemCostCountWithBuyCount(ConfShopItem shopItem, int count)
        {
            // Finds the last tier whose count threshold is at or below the purchase number. Entry
            // 0 is the base price, and its count is never read. With tiers {_,10}, {3,20}, {5,30}:
            // purchase 1 costs 10, purchases 3 and 4 cost 20, and purchase 6 costs 30.
            if (shopItem.grow_prices != null && shopItem.grow_prices.Length > 1)
            {
                int index = 1;
                while (index < shopItem.grow_prices.Length && count >= shopItem.grow_prices[index].count)
                {
                    index++;
                }
                return shopItem.grow_prices[index - 1].price;
            }
            return 0;
        }

        /// <summary>
        /// Gets the conf for shop item with the type and tab.
        /// </summary>
        /// <returns>The conf shop item with type and tab.</returns>
        public List<ConfShopItem> GetShopItems(ConfShopConst.ShopType type, int tab)
        {
            // Casts the enum and uses the int overload.
            return GetShopItems((int)type, tab);
        }

        /// <summary>
        /// Gets the conf for shop item with the type and tab.
        /// </summary>
        /// <returns>The conf shop item with type and tab.</returns>
        public List<ConfShopItem> GetShopItems(int type, int tab)
        {
            // Always returns a list, empty when data is missing or the shop is absent. Null shop
            // entries, null item entries, items without config, items on other tabs and items
            // whose show condition fails are all skipped.
            List<ConfShopItem> items = new List<ConfShopItem>();
            if (data == null || data.shops == null) return items;
            for (int i = 0; i < data.shops.Count; ++i)
            {
                if (data.shops[i] != null && data.shops[i].type == type)
                {
                    if(data.shops[i].items != null)
                    {
                        for(int j = 0; j < data.shops[i].items.Count; ++j)    //这里修改了跨天刷新的bud，如果请求后一天的商店信息，还没有生成前，会有空值
                        {
                            if (data.shops[i].items[j] != null)
                            {
                                ConfShopItem conf = GetShopItemById(data.shops[i].items[j].shop_item_id);
                                if (conf != null)
                                {
                                    if (IsItemInTab(conf, tab))
                                    {
                                        if (IsShopItemCanShow(conf))
                                            items.Add(conf);
                                    }
                                        
                                }
                            }
                        }
                    }
                    
                    // The first shop of the requested type decides the result, even if it has no
                    // items.
                    return items;
                }
            }

            return items;
        }

        /// <summary>
        /// Tabs are matched by the item's page number, the same index CheckAllShopLocalHint uses
        /// for tab_names.
        /// </summary>
        public bool IsItemInTab(ConfShopItem shop, int tab) { return shop.page == tab; }

        /// <summary>
        /// Direct config lookup. Unknown ids give whatever Config.Get returns for a missing row.
        /// </summary>
        public ConfShopItem GetShopItemById(int id)
        {
            return Config.Get<ConfShopItem>(id);
        }

        /// <summary>
        /// Gets the conf for shop const with the type.
        /// </summary>
        public ConfShopConst GetShopConstByType(ConfShopConst.ShopType type)
        {
            // Uses the type-to-id map built in OnConfigLoadOrReload, so it returns null before the
            // first config load or for types without a row.
            if (dicShopTypeToId.ContainsKey(type))
                return Config.Get<ConfShopConst>(dicShopTypeToId[type]);
            return null;
        }

        /// <summary>
        /// 获取商店开启功能模块等级
        /// </summary>
        public int GetShopShowLevel(ConfShopConst.ShopType type)
        {
            // Role level at which the shop's module becomes visible, read from ConfAccess. Types
            // without a module mapping, or modules without a visibility condition, give 0.
            ConfAccess conf = null;
            switch (type)
            {
                case ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS:
                    conf = Config.Get_E<ModuleName, ConfAccess>(ModuleName.MODULE_SHOP_MYSTERIOUS, false);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_ITEM:
                    conf = Config.Get_E<ModuleName, ConfAccess>(ModuleName.MODULE_SHOP_ITEM, false);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_FACTION:
                    conf = Config.Get_E<ModuleName, ConfAccess>(ModuleName.MODULE_SHOP_FACTION, false);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_ARENA:
                    conf = Config.Get_E<ModuleName, ConfAccess>(ModuleName.MODULE_SHOP_ARENA, false);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_HERO_TRIAL:
                    conf = Config.Get_E<ModuleName, ConfAccess>(ModuleName.MODULE_SHOP_HERO_TRIAL, false);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_TOWER:
                    conf = Config.Get_E<ModuleName, ConfAccess>(ModuleName.MODULE_SHOP_TOWER, false);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_PET:
                    conf = Config.Get_E<ModuleName, ConfAccess>(ModuleName.MODULE_SHOP_PET, false);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_WEDDING:
                    conf = Config.Get_E<ModuleName, ConfAccess>(ModuleName.MODULE_NAME_WEDDING, false);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_HOMELAND:
                    conf = Config.Get_E<ModuleName, ConfAccess>(ModuleName.MODULE_HOMELAND_BLACKMARKET_SHOP, false);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_LIMITED:
                case ConfShopConst.ShopType.SHOP_TYPE_HIDE:
                case ConfShopConst.ShopType.SHOP_TYPE_CROSS_SERVER_BATTLE:
                case ConfShopConst.ShopType.SHOP_TYPE_FORTUNE:
                    break;
            }
            if (conf != null && conf.visibie_condition != null)
                return conf.visibie_condition.role_level;
            return 0;
        }

        /// <summary>
        /// 获取商店开启功能模块等级
        /// </summary>
        public int GetShopOpenLevel(ConfShopConst.ShopType type)
        {
            // Role level needed to unlock the shop's module. Only six shop types are mapped, and
            // all others give 0.
            ConfAccess conf = null;
            switch (type)
            {
                case ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS:
                    conf = Config.Get_E<ModuleName, ConfAccess>(ModuleName.MODULE_SHOP_MYSTERIOUS, false);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_ITEM:
                    conf = Config.Get_E<ModuleName, ConfAccess>(ModuleName.MODULE_SHOP_ITEM, false);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_FACTION:
                    conf = Config.Get_E<ModuleName, ConfAccess>(ModuleName.MODULE_SHOP_FACTION, false);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_ARENA:
                    conf = Config.Get_E<ModuleName, ConfAccess>(ModuleName.MODULE_SHOP_ARENA, false);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_HERO_TRIAL:
                    conf = Config.Get_E<ModuleName, ConfAccess>(ModuleName.MODULE_SHOP_HERO_TRIAL, false);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_TOWER:
                    conf = Config.Get_E<ModuleName, ConfAccess>(ModuleName.MODULE_SHOP_TOWER, false);
                    break;
            }
            if (conf != null && conf.unlock_condition != null)
                return conf.unlock_condition.role_level;
            return 0;
        }

        /// <summary>
        /// 获取未开启提示Locale
        /// </summary>
        public string GetShopUnlockDesc(ConfShopConst.ShopType type, bool showDungeonName)
        {
            // Despite its name, localeKey holds finished display text: either ModuleMan's
            // formatted unlock prompt or an already localized string. Unmapped types log an error
            // and return an empty string.
            string localeKey = string.Empty;
            switch (type)
            {
                case ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS:
                    localeKey = Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_SHOP_MYSTERIOUS, showDungeonName);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_ITEM:
                    localeKey = Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_SHOP_ITEM, showDungeonName);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_FACTION:
                    localeKey = Locale.L("shop_faction_unlock_desc");
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_ARENA:
                    localeKey = Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_SHOP_ARENA, showDungeonName);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_HERO_TRIAL:
                    localeKey = Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_SHOP_HERO_TRIAL, showDungeonName);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_TOWER:
                    localeKey = Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_SHOP_TOWER, showDungeonName);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_AWARD_3:
                    localeKey = Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_SHOP_SUPERWEAPON, showDungeonName);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_PET:
                    localeKey = Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_SHOP_PET, showDungeonName);
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_WEDDING:
                    localeKey = Locale.L("ui.wedding.shop.open.after.married");
                    break;
                case ConfShopConst.ShopType.SHOP_TYPE_HOMELAND:
                    localeKey = Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_HOMELAND_BLACKMARKET_SHOP, showDungeonName);
                    break;
                default:
                    LogMan.Error("快来给撒币代码加枚举~~~~~~！！！", new object[0]);
                    break;
            }
            return localeKey;
        }
        /// <summary>
        /// Determines if the shop can open.
        /// </summary>
        /// <returns><c>true</c> if shop can open; otherwise, <c>false</c>.</returns>
        public bool CanOpenShop(ConfShopConst.ShopType type)
        {
            // Checked in order and returns at the first branch matching the type. Faction needs
            // proper membership, wedding needs the module plus a marriage, the hidden shop is
            // always allowed, and any type not listed is allowed.
            if (type == ConfShopConst.ShopType.SHOP_TYPE_FACTION)
            {
                return Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction;
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_ITEM)
            {
                return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_SHOP_ITEM);
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_ARENA)
            {
                return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_SHOP_ARENA);
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_HERO_TRIAL)
            {
                return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_SHOP_HERO_TRIAL);
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS)
            {
                return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_SHOP_MYSTERIOUS);
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_TOWER)
            {
                return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_SHOP_TOWER);
            }
             else if (type == ConfShopConst.ShopType.SHOP_TYPE_HIDE)
            {
                return true;
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_FESTIVAL)
            {
                return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_FORTUNE_FESTIVAL);
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_AWARD_3)
            {
                return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_SHOP_SUPERWEAPON);
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_PET)
            {
                return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_SHOP_PET);
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_WEDDING)
            {
				// Both conditions are required, so an unlocked wedding module alone does not open
				// the shop.
				return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_WEDDING) && WeddingTool.IsMarried();
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_HOMELAND)
            {
                return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_HOMELAND_BLACKMARKET_SHOP);
            }
			// Types without a branch, such as the chess, promotion or limited shops, count as
			// openable.
			return true;
        }

        /// <summary>
        /// 是否可以打开商店
        /// </summary>
        public bool CanOpenShop(ConfShopConst confShopConst)
        {
            // A null config row counts as not openable instead of throwing.
            return confShopConst != null && CanOpenShop(confShopConst.shop_type);
        }

        /// <summary>
        /// Visibility rules used by shop lists. Unlike CanOpenShop, unlisted types default to
        /// hidden, the hidden shop is never shown, and the faction shop is always shown even
        /// without membership.
        /// </summary>
        public bool CanShowShop(ConfShopConst.ShopType type)
        {
            if (type == ConfShopConst.ShopType.SHOP_TYPE_FACTION)
            {
                return true;
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_ITEM)
            {
                return Bean<ModuleMan>.Instance.IsModuleVisible(ModuleName.MODULE_SHOP_ITEM);
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_ARENA)
            {
                return Bean<ModuleMan>.Instance.IsModuleVisible(ModuleName.MODULE_SHOP_ARENA);
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_HERO_TRIAL)
            {
                return Bean<ModuleMan>.Instance.IsModuleVisible(ModuleName.MODULE_SHOP_HERO_TRIAL);
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS)
            {
                return Bean<ModuleMan>.Instance.IsModuleVisible(ModuleName.MODULE_SHOP_MYSTERIOUS);
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_TOWER)
            {
                return Bean<ModuleMan>.Instance.IsModuleVisible(ModuleName.MODULE_SHOP_TOWER);
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_CHESS)
            {
                return Bean<ModuleMan>.Instance.IsModuleVisible(ModuleName.MODULE_NAME_LUCKY_BOARD);
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_HIDE)
            {
                return false;
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_AWARD_3)
            {
                return Bean<ModuleMan>.Instance.IsModuleVisible(ModuleName.MODULE_SHOP_SUPERWEAPON);
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_PET)
            {
                return Bean<ModuleMan>.Instance.IsModuleVisible(ModuleName.MODULE_SHOP_PET);
            }
	        else if (type == ConfShopConst.ShopType.SHOP_TYPE_WEDDING)
	        {
                return Bean<ModuleMan>.Instance.IsModuleVisible(ModuleName.MODULE_NAME_WEDDING);
            }
            else if (type == ConfShopConst.ShopType.SHOP_TYPE_HOMELAND)
            {
                return Bean<ModuleMan>.Instance.IsModuleVisible(ModuleName.MODULE_HOMELAND_BLACKMARKET_SHOP);
            }
            return false;
        }

        public bool CanShowShop(ConfShopConst confShopConst)
        {
            // The config must not be null; unlike the CanOpenShop overload, no null check is done.
            return CanShowShop(confShopConst.shop_type);
        }

        /// <summary>
        /// Collects every config row whose type is visible. The explicit hidden-shop skip repeats
        /// what CanShowShop already returns for that type.
        /// </summary>
        public List<ConfShopConst> GetAllCanShowShops()
        {
            List<ConfShopConst> shops = new List<ConfShopConst>();
            foreach (ConfShopConst conf in Config.ReadFullDict<ConfShopConst>().Values)
            {
                if (CanShowShop(conf.shop_type))
                {
                    if (conf.shop_type == ConfShopConst.ShopType.SHOP_TYPE_HIDE)
                    {
                        continue;
                    }
                    shops.Add(conf);
                }
            }
            return shops;
        }

        #region 推荐相关
        /// <summary>
        /// Chooses the recommendation text from the item's config subclass. Mystery items that give
        /// an item get hero-fragment reasons or the EXP-medicine check. Award-three items that give
        /// a super weapon or its fragment get super-weapon text. Everything else gives an empty
        /// string.
        /// </summary>
        public string GetItemRecommendDesc(ConfShopItem confShop)
        {
            if (confShop == null)
                return string.Empty;
            ConfShopMysteryItems mystery = confShop as ConfShopMysteryItems;
            if (mystery != null)
            {
                if (mystery.bonus.bonus_type == EGoodsType.GOODS_ITEM)
                {
                    if (Bean<ItemMan>.Instance.IsHeroFragment(mystery.bonus.bonus_id))
                    {
                        return GetHeroFragmentRecommentDesc(mystery);
                    }
                    
                    // Non-fragment items from the mysterious shop still get the EXP-medicine
                    // check, which returns an empty string for other item kinds.
                    return GetItemEXPMedicineRecommentDesc(mystery);
                }
            }

            ConfShopAwardThreeItems awardThree = confShop as ConfShopAwardThreeItems;
            if (awardThree != null && awardThree.bonus != null)
            {
                if (awardThree.bonus.bonus_type == EGoodsType.GOODS_ITEM)
                {
                    if (Bean<ItemMan>.Instance.IsSuperWeaponFragment(awardThree.bonus.bonus_id) || Bean<ItemMan>.Instance.IsSuperWeapon(awardThree.bonus.bonus_id))
                        return GetSuperWeaponRecommentDesc(awardThree);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the first reason that holds, in this order: the fragment's hero is already in
        /// the troop; adding it would activate a relation and the player owns no hero of that
        /// config id; the hero's InitQuality is at least 6; a captain upgrade lacks this fragment;
        /// the hero is an assist. Otherwise it returns None.
        /// </summary>
        HeroFragmentRecommendReason GetGeroFragmentRecommentReasonType(ConfShopMysteryItems shopItem)
        {
            if (shopItem == null)
                return HeroFragmentRecommendReason.None;
            if (Bean<ItemMan>.Instance.IsHeroFragment(shopItem.bonus.bonus_id) || Bean<ItemMan>.Instance.IsHeroFragment(shopItem.bonus.bonus_id))
            {
                ConfItemHeroFragment fragmentCfg = Config.Get<ConfItemHeroFragment>(shopItem.bonus.bonus_id);
                if (Bean<HeroMan>.Instance.IsInTroopByCfgId(fragmentCfg.hero_id))
                    return HeroFragmentRecommendReason.InTroops;
                List<DataHero> heros = Singleton<DataRun>.Instance.heroes.GetTroopHeroes(false);
                // A temporary hero built from the config lets the relation check count relations
                // that would become active if this hero joined the current troop.
                DataHero fakeHero = Bean<HeroMan>.Instance.CreateFakeHero(fragmentCfg.hero_id);
                if (Bean<HeroMan>.Instance.GetRelationCountWillBeActive(heros, fakeHero) > 0)
                {
                    TempList<DataHero> persistentHeroes =  Bean<HeroMan>.Instance.GetHeroesByCfgId(fragmentCfg.hero_id);
                    // The relation reason only applies when the player owns no hero of that config
                    // id yet.
                    if (!(persistentHeroes.Count > 0))
                        return HeroFragmentRecommendReason.ActiveRelation;
                }
                
                ConfHero conf = Bean<HeroMan>.Instance.GetHeroConfigById(fragmentCfg.hero_id);
                if (conf != null && conf.InitQuality >= 6)
                    return HeroFragmentRecommendReason.HighQuality;
                if (Bean<CaptainMan>.Instance.HasCaptainWillUpgradeButLackOfFragment(fragmentCfg.hero_id))
                    return HeroFragmentRecommendReason.Research;
                if (Bean<HeroMan>.Instance.IsInAssistsByCfgId(fragmentCfg.hero_id))
                    return HeroFragmentRecommendReason.InTroopAssistant;
            }
            return HeroFragmentRecommendReason.None;
            
        }

        /// <summary>
        /// Turns the reason into the short label shown on the item icon; None gives an empty
        /// string.
        /// </summary>
        public string GetHeroFragmentRecommentIconDesc(ConfShopMysteryItems shopItem)
        {
            switch (GetGeroFragmentRecommentReasonType(shopItem))
            {
                case HeroFragmentRecommendReason.InTroops:
                    return Locale.L("shop_recomment_hero_icon_in_troop");    
                case HeroFragmentRecommendReason.ActiveRelation:
                    return Locale.L("shop_recomment_hero_icon_relation");
                    
                case HeroFragmentRecommendReason.HighQuality:
                    return Locale.L("shop_recomment_hero_icon_quality");
                case HeroFragmentRecommendReason.Research:
                    return Locale.L("shop_recomment_hero_icon_research");
                case HeroFragmentRecommendReason.InTroopAssistant:
                    return Locale.L("shop_recomment_hero_icon_assistant");
                default:
                    return string.Empty;
            }   
        }

        /// <summary>
        /// Returns -1 when the main hero's config id is among the Lua-supplied hero ids for the
        /// super weapon or its fragment. Otherwise it returns the link_hero_id of the first listed
        /// hero, or 0 when Lua returns nothing or that hero has no config. Lua numbers come back
        /// boxed as double, so each is unboxed as double before the int cast.
        /// </summary>
        int GetSuperWeaponBelongtoHeroId(ConfShopAwardThreeItems shopItem)
        {
            ConfItem item = Config.Get<ConfItem>(shopItem.bonus.bonus_id);
            object[] os = null;
            if (item is ConfItemSuperWeaponFragment)
                os = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.SuperWeaponMan", "GetSuperWeaponFragmentSpecificHeroIds", shopItem.bonus.bonus_id);
            else
                os = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.SuperWeaponMan", "GetSuperWeaponSpecificHeroIds", shopItem.bonus.bonus_id);

            if (os == null || os.Length == 0)
                return 0;

            for (int i = 0; i < os.Length; ++i)
            {
                if (Bean<HeroMan>.Instance.GetMain().cfgId == (int)(double)os[i])
                {
                    return -1;
                }
            }

            ConfHero hero = Config.Get<ConfHero>((int)(double)os[0]);
            if (hero != null)
            {
                return hero.link_hero_id;
            }

            return 0;

        }

        /// <summary>
        /// 根据商品物品类型生成推荐语
        /// </summary>
        /// <param name="shopItem"></param>
        /// <returns></returns>
        public string GetSuperWeaponRecommentDesc(ConfShopAwardThreeItems shopItem)
        {
            // 0 means no text. -1 names the main hero. Any other id produces text only when that
            // hero is in the troop.
            if (shopItem == null)
                return "";
            int belongtoHeroId = GetSuperWeaponBelongtoHeroId(shopItem);
            if (belongtoHeroId == 0)
                return "";
            bool belongToMainHeroId = belongtoHeroId == -1;
            if (belongToMainHeroId)
            {
                return Locale.L("shop_recomment_superweapon", new object[] { Bean<HeroMan>.Instance.GetMain().NameWithColor });
            }
            else if (Bean<HeroMan>.Instance.IsInTroopByCfgId(belongtoHeroId))
            {
                ConfHero hero = Config.Get<ConfHero>(belongtoHeroId);
                return Locale.L("shop_recomment_superweapon", new object[] { hero != null ? hero.NameWithColor : "" });
            }
            return "";
        }

        /// <summary>
        /// 根据shopItem，生成icon的推荐语
        /// </summary>
        public string GetSuperWeaponRecommentIconDesc(ConfShopAwardThreeItems shopItem)
        {
            // Same decision as GetSuperWeaponRecommentDesc, formatted with the icon-label locale
            // key.
            if (shopItem == null)
                return "";
            int belongtoHeroId = GetSuperWeaponBelongtoHeroId(shopItem);
            if (belongtoHeroId == 0)
                return "";
            bool belongToMainHeroId = belongtoHeroId == -1;
            if (belongToMainHeroId)
            {
                return Locale.L("shop_recomment_icon_superweapon", new object[] { Bean<HeroMan>.Instance.GetMain().NameWithColor });
            }
            else if (Bean<HeroMan>.Instance.IsInTroopByCfgId(belongtoHeroId))
            {
                ConfHero hero = Config.Get<ConfHero>(belongtoHeroId);
                return Locale.L("shop_recomment_icon_superweapon", new object[] { hero != null ? hero.NameWithColor : "" });
            }
            return "";
        }
        /// <summary>
        /// 根据shopItem，生成详情界面的推荐语
        /// </summary>
        string GetHeroFragmentRecommentDesc(ConfShopMysteryItems shopItem)
        {
            // Detail-view text for the same reason that GetHeroFragmentRecommentIconDesc turns
            // into an icon label.
            switch (GetGeroFragmentRecommentReasonType(shopItem))
            {
                case HeroFragmentRecommendReason.InTroops:
                    return Locale.L("shop_recomment_hero_in_troop");
                case HeroFragmentRecommendReason.ActiveRelation:
                    return Locale.L("shop_recomment_hero_relation");
                case HeroFragmentRecommendReason.HighQuality:
                    return Locale.L("shop_recomment_hero_quality");
                case HeroFragmentRecommendReason.Research:
                    return Locale.L("shop_recomment_hero_research");
                case HeroFragmentRecommendReason.InTroopAssistant:
                    return Locale.L("shop_recomment_hero_assistant");
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// 根据商品物品类型生成推荐语
        /// </summary>
        /// <param name="confShop"></param>
        /// <returns></returns>
        public string GetItemEXPMedicineRecommentDesc(ConfShopItem confShop)
        {
            // Recommends EXP medicine when a troop hero trails the role level by more than 3. With
            // role level 40, a hero at 36 qualifies (36 + 3 < 40) and one at 37 does not. Assists
            // are checked with the same margin, and only when assist resonance level is above 0.
            // Other item kinds give an empty string.
            int level_greater_than_main = 3;
            int level_greater_than_assist = 3;
            ConfItem item = Config.Get<ConfItem>(confShop.bonus.bonus_id);
            int mainLevel = Bean<RoleMan>.Instance.GetLevel();
            if (item != null && item is ConfItemEXPMedicine)
            {
                List<DataHero> heros = Singleton<DataRun>.Instance.heroes.GetTroopHeroes(false);
                for (int i = 0; i < heros.Count; i++)
                {
                    if (heros[i].level + level_greater_than_main < mainLevel)
                        return Locale.L("shop_recomment_hero_level");
                }

                int currentLevel = Bean<HeroMan>.Instance.GetCurrentAssistResonanceLevel();
                if (currentLevel > 0)
                {
                    List<DataHero> assists = Bean<HeroMan>.Instance.GetAssistsCache(false);
                    for (int i = 0; i < assists.Count; i++)
                    {
                        if (assists[i].level + level_greater_than_assist < mainLevel)
                            return Locale.L("shop_recomment_hero_assist");
                    }
                }
            }   
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// The server refresh_time is divided by 1000 so it can be compared with TimeMan.Now. An
        /// absent shop gives 0.
        /// </summary>
        long GetShopLastRefreshTime(ConfShopConst.ShopType type)
        {
            for (int i = 0; i < data.shops.Count; ++i)
            {
                if (data.shops[i].type == (int)type)
                {
                    long time = data.shops[i].refresh_time / 1000;
                    return time;
                }
            }
            return 0;
        }

        /// <summary>
        /// Gets the shop refreshed time (Is not successfully forwith).
        /// </summary>
        /// <returns>The shop refreshed time.</returns>
        public int GetShopRefreshedTime(ConfShopConst.ShopType type)
        {
            // Returns the shop's refresh_count, the number of refreshes done, or 0 when the player
            // has no shop of the type.
            for (int i = 0; i < data.shops.Count; ++i)
            {
                if (data.shops[i].type == (int)type)
                {
                    return data.shops[i].refresh_count;
                }
            }
            return 0;
        }

        /// <summary>
        /// Gets the next client refresh time.
        /// </summary>
        /// <returns>The foramt refresh time.</returns>
        public string[] GetRefreshTimes(ConfShopConst.ShopType type)
        {
            // Returns the configured time-of-day strings for the type's automatic refresh, or null
            // when the type has none. Elsewhere they are read with TimeSpan.Parse, so "05:00" is
            // 18000 seconds. A null result also selects the shops that CheckAllShopLocalHint and
            // CheckLocalHint handle.
            ConfShopRefreshTime.ShopAutoRefresh[] times = Config.shoprefreshtimes.auto_refresh_shops;
            for (int i = 0; i < times.Length; ++i)
            {
                if (times[i].shop_type == type)
                {
                    return times[i].times;
                }
            }
            return null;
        }

        /// <summary>
        /// Only the first configured time of the promotion shop is returned, or an empty string
        /// when it has none.
        /// </summary>
        public string GetPromotionShopRefreshTime()
        {
            ConfShopRefreshTime.ShopAutoRefresh[] times = Config.shoprefreshtimes.auto_refresh_shops;
            for (int i = 0; i < times.Length; ++i)
            {
                if (times[i].shop_type == ConfShopConst.ShopType.SHOP_TYPE_PROMOTION)
                {
                    return times[i].times[0];
                }
            }
            return "";
        }

        /// <summary>
        /// Walks every ShopType value and registers one TimeMan refresh action per configured time,
        /// at the parsed time of day in seconds plus 20: "05:00" becomes 18020. Shops with more
        /// than one time are recorded in multiTimesRrfreshShopType. The callbacks check that the
        /// shop exists only when they fire, so shops opened later are covered.
        /// </summary>
        void RegisterRefreshShopEvent()
        {

            System.Array values = System.Enum.GetValues(typeof(ConfShopConst.ShopType));
            for (int index = 0; index < values.Length; index++)
            {
                // Declared inside the loop body, so each lambda captures its own copy of type
                // instead of sharing the last value.
                ConfShopConst.ShopType type = (ConfShopConst.ShopType)values.GetValue(index);
                string[] times = GetRefreshTimes(type);
                if (times != null)
                {
                    if (times.Length > 1 && !multiTimesRrfreshShopType.Contains((int)type))
                        multiTimesRrfreshShopType.Add((int)type);
                    for (int i = 0; i < times.Length; ++i)
                    {
                        long add = (long)(System.TimeSpan.Parse(times[i]).TotalSeconds) + 20;
                        Bean<TimeMan>.Instance.AddRefreshTimeAction(add, delegate(int uid)
                        {
                            CommitRefreshIfShopExist(type);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Timed callbacks send only auto-refresh requests, type 0, and only for shops the player
        /// has.
        /// </summary>
        void CommitRefreshIfShopExist(ConfShopConst.ShopType type)
        {
            if (IsShopExist((int)type))
            {
                AutoRefreshShop((int)type, 0);
            }
        }

        /// <summary>
        /// Sends an auto refresh when CanRefresh reports the shop is overdue.
        /// </summary>
        void CheckLastRefreshTime(ConfShopConst.ShopType type)
        {
            if (CanRefresh(type))
            {
                AutoRefreshShop((int)type, 0);
            }
        }

        /// <summary>
        /// Reports whether more time has passed since the last refresh than the gap from it to the
        /// next configured time. With times "05:00" and "21:00" and a last refresh at 22:00 (79200
        /// s into the day), no later time exists that day, so next = 18000 + 86400 − 79200 = 25200
        /// s. The shop is due once Now − last exceeds that. A due mysterious shop also sets
        /// isMysteriousShopActives.
        /// </summary>
        bool CanRefresh(ConfShopConst.ShopType type)
        {
            if (!IsShopExist((int)type)) return false;
            long last = GetShopLastRefreshTime(type);
            long now = Bean<TimeMan>.Instance.Now;
            string[] times = GetRefreshTimes(type);
            double next = 0;
            bool find = false;
            if (times != null)
            {
                long lastTimeTotalSec = Bean<TimeMan>.Instance.TimeOfDay(last);
                for (int i = 0; i < times.Length; ++i)
                {
                    if (lastTimeTotalSec < System.TimeSpan.Parse(times[i]).TotalSeconds)
                    {
                        next = System.TimeSpan.Parse(times[i]).TotalSeconds - lastTimeTotalSec;
                        find = true;
                        break;
                    }
                }
                // No configured time falls later in the last refresh's day, so the first time of
                // the following day is used.
                if (!find)
                {
                    next = System.TimeSpan.Parse(times[0]).Add(new TimeSpan(24, 0, 0)).TotalSeconds - lastTimeTotalSec;
                }
                long diff = now - last;
                if (diff > next)
                {
                    if (type == ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS)
                    {
                        isMysteriousShopActives = true;
                    }
                    return true;
                }
                
                
            }
            return false;
        }

        /// <summary>
        /// Int overload for callers that keep shop types as integers.
        /// </summary>
        void CheckRefreshCount(int type)
        {
            CheckRefreshCount((ConfShopConst.ShopType)type);
        }

        /// <summary>
        /// Resets the count at most once per day. The reset happens when the current time is past
        /// today's reset point and the last recorded reset is before it. With a reset at "04:00", a
        /// check at 09:00 after a reset stamped yesterday resets the count. A second check at 10:00
        /// sees a reset stamped today and does nothing.
        /// </summary>
        void CheckRefreshCount(ConfShopConst.ShopType type)
        {
            if (multiTimesRrfreshShopType.Contains((int)type))
            {
                long last = GetShopLastRefreshCountTime(type);
                long now = Bean<TimeMan>.Instance.Now;
                string time = GetRefreshCountTime();
                double next = System.TimeSpan.Parse(time).TotalSeconds;
                if (now > Bean<TimeMan>.Instance.BeginningOfToday() + next)
                {
                    if (last < Bean<TimeMan>.Instance.BeginningOfToday() + next)
                    {
                        ResetShopRefreshCount(type);
                    }
                }
            }
        }

        /// <summary>
        /// A local-only reset: refresh_count goes to 0 and the reset time is stamped with
        /// TimeMan.Now. Each matching shop raises the automatic-refresh event.
        /// </summary>
        void ResetShopRefreshCount(ConfShopConst.ShopType type)
        {
            for (int i = 0; i < data.shops.Count; ++i)
            {
                if (data.shops[i].type == (int)type)
                {
                    data.shops[i].refresh_count = 0;
                    data.shops[i].reset_refresh_count_time = Bean<TimeMan>.Instance.Now;
                    if (OnShopRefreshAuto != null) OnShopRefreshAuto(false);
                }
            }
        }

        /// <summary>
        /// Divides the stored reset_refresh_count_time by 1000 before CheckRefreshCount compares it
        /// with today's reset point. An absent shop gives 0, which counts as never reset.
        /// </summary>
        long GetShopLastRefreshCountTime(ConfShopConst.ShopType type)
        {
            for (int i = 0; i < data.shops.Count; ++i)
            {
                if (data.shops[i].type == (int)type)
                {
                    return data.shops[i].reset_refresh_count_time / 1000;
                }
            }
            return 0;
        }

        /// <summary>
        /// A single time-of-day string shared by every multi-time shop, parsed with TimeSpan.Parse.
        /// </summary>
        string GetRefreshCountTime()
        {
            return Config.shoprefreshtimes.refresh_count_reset_time;
        }

        /// <summary>
        /// 获取下次刷新时间
        /// </summary>
        public long GetDiffWithNextRefreshTime(ConfShopConst.ShopType type)
        {
            // Seconds from now until the next configured refresh. Despite its name, beginingOfDay
            // holds the current second of the day. At 22:00 with times "05:00" and "21:00", the
            // result is 18000 − 79200 + 86400 = 25200. Shops without times give 0.
            long next = 0;
            long beginingOfDay = Bean<TimeMan>.Instance.TimeOfDay(Bean<TimeMan>.Instance.Now);
            string[] times = GetRefreshTimes(type);
            if (times != null)
            {
                for (int i = 0; i < times.Length; ++i)
                {
                    if (beginingOfDay < System.TimeSpan.Parse(times[i]).TotalSeconds)
                    {
                        next = (long)(System.TimeSpan.Parse(times[i]).TotalSeconds) - beginingOfDay;
                        break;
                    }
                }
                // Zero means no time remained today, so the first time of tomorrow is used.
                if (next == 0)
                {
                    next = (long)(System.TimeSpan.Parse(times[0]).TotalSeconds) - beginingOfDay + 24 * 3600;//+1天
                }
            }
            return next;
        }

        /// <summary>
        /// Gets the manual refresh cost count of the shop with the specify type.
        /// </summary>
        /// <returns>The refresh cost count.</returns>
        public int GetManuallyShopRefreshCostCount(ConfShopConst.ShopType type)
        {
            // Returns 0 when the shop has no manual refresh cost table.
            ConfShopConst.RefershCost cost = this.GetManuallyShopRefreshCost(type);
            return cost != null ? cost.cost_count : 0;
        }

        /// <summary>
        /// Gets the manual refresh cost of the shop with the specify type.
        /// </summary>
        /// <returns>The refresh cost.</returns>
        public ConfShopConst.RefershCost GetManuallyShopRefreshCost(ConfShopConst.ShopType type)
        {
            // The number of refreshes already done selects the cost entry, clamped against the
            // last index of refresh_costs. With three entries, a shop refreshed once pays entry 1.
            // Shops without a cost table give null.
            int time = GetShopRefreshedTime(type);
            ConfShopConst conf = GetShopConstByType(type);
            if (conf != null && conf.refresh_costs != null && conf.refresh_costs.Length > 0)
            {
                int clampedRefreshTime = FFMathf.Clamp(time, time, conf.refresh_costs.Length - 1);
                return conf.refresh_costs[clampedRefreshTime];
            }
            else
                return null;
        }

        /// <summary>
        /// Gets the total count of the shop item with the id that might be bought.
        /// </summary>
        /// <returns>The total count.</returns>
        public int GetShopItemCanBuyTotleCount(int shopItemId)
        {
            // Returns 0 for an unknown id instead of passing null to the overload.
            ConfShopItem shopItem = Config.Get<ConfShopItem>(shopItemId);
            return shopItem != null ? GetShopItemCanBuyTotleCount(shopItem) : 0;
        }

        /// <summary>
        /// 计算当前商品理论上可购买数量总和， 忽略余额
        /// </summary>
        /// <returns>The shop item might buy total.</returns>
        /// <param name="shopItem">Shop item.</param>
        public int GetShopItemCanBuyTotleCount(ConfShopItem shopItem)
        {
            // Remaining plus already bought gives the theoretical total. With a limit of 5 and 2
            // bought, the remaining 3 plus 2 gives 5. Balances are not considered.
            int shopItemRest = GetShopRestItemCount(shopItem);
            int shopItemHasBuy = GetShopItemHasBuyCount(shopItem.id);
            return shopItemRest + shopItemHasBuy;
        }

        /// <summary>
        /// Gets the rest count of the shop item with the id.
        /// </summary>
        /// <returns>The rest count.</returns>
        public int GetShopRestItemCount(int shopItemId)
        {
            // Unknown ids give 0.
            ConfShopItem shopItem = Config.Get<ConfShopItem>(shopItemId);
            return shopItem != null ? GetShopRestItemCount(shopItem) : 0;
        }

        /// <summary>
        /// Gets the rest count of the shop item.
        /// </summary>
        /// <returns>The rest count.</returns>
        public int GetShopRestItemCount(ConfShopItem shopItem)
        {
            // VIP-controlled items take their remaining count from VIPMan and ignore the shop's
            // own counters.
            if (shopItem == null) return 0;
            if (Bean<VIPMan>.Instance.IsVipControlShopItem(shopItem.id))
                return Bean<VIPMan>.Instance.GetShopItemBuyCount(shopItem.id);
            return GetShopItemRestCountIgnoreVip(shopItem.id);
        }

        /// <summary>
        /// Gets the shop item rest count ignore vip.
        /// </summary>
        /// <returns>The shop item rest count ignore vip.</returns>
        /// <param name="id">Identifier.</param>
        public int GetShopItemRestCountIgnoreVip(int id)
        {
            // Reads the buy limit from the config subclass. Mystery and award-three items are
            // limited to 1, festival items ask Lua and return its value directly, and any other
            // subclass is read through reflection. A positive limit returns the limit minus the
            // bought count, so a limit of 5 with 2 bought gives 3. A limit of 0 or less returns
            // the shop's max_count_once_buy instead.
            ConfShopItem shopItem = Config.Get<ConfShopItem>(id);
            if (shopItem == null)
            {
                LogMan.Warning("@策划，没有配置这个商品，商品ID: %d", new object[] { id });
                return 0;
            }
            int count = 0;
            if (shopItem is ConfShopArenaItems)
            {
                ConfShopArenaItems conf = (shopItem) as ConfShopArenaItems;
                count = conf.buy_limit;
            }
            else if (shopItem is ConfShopFactionItems)
            {
                ConfShopFactionItems conf = (shopItem) as ConfShopFactionItems;
                count = conf.buy_limit;
            }
            else if (shopItem is ConfShopHideItems)
            {
                ConfShopHideItems conf = shopItem as ConfShopHideItems;
                count = conf.buy_limit;
            }
            else if (shopItem is ConfShopMysteryItems)
            {
                count = 1;
            }
            else if (shopItem is ConfShopAwardThreeItems)
            {
                count = 1;
            }
            else if (shopItem is ConfShopPropItems)
            {
                ConfShopPropItems conf = (shopItem) as ConfShopPropItems;
                count = conf.buy_limit;
            }
            else if (shopItem is ConfShopTowerItems)
            {
                ConfShopTowerItems conf = (shopItem) as ConfShopTowerItems;
                count = conf.buy_limit;
            }
            else if (shopItem is ConfShopCrossServerBattleItems)
            {
                ConfShopCrossServerBattleItems conf = (shopItem) as ConfShopCrossServerBattleItems;
                count = conf.buy_limit;
            }
            else if (shopItem is ConfShopPromotionItems)
            {
                ConfShopPromotionItems conf = (shopItem) as ConfShopPromotionItems;
                count = conf.buy_limit;
            }
            else if (shopItem is ConfShopHeroTrialItems)
            {
                ConfShopHeroTrialItems conf = (shopItem) as ConfShopHeroTrialItems;
                count = conf.buy_limit;
            }
            else if (shopItem is ConShopAwardItems)
            {
                ConShopAwardItems conf = (shopItem) as ConShopAwardItems;
                count = conf.buy_limit;

            }
            else if (shopItem is ConfShopFestivalItems)
            {
                ConfShopFestivalItems conf = (shopItem) as ConfShopFestivalItems;
                // Lua returns numbers boxed as double, so the value is unboxed before the int
                // cast. An empty result means 0 can be bought.
                object[] res = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.ActivityMan", "GetFestivalShopItemBuyLimitCount", conf.id);
                if (res != null && res.Length > 0)
                    return (int)(double)res[0];
                return 0;

            }
            else if (shopItem is ConfShopLuckyBoardItems)
            {
                ConfShopLuckyBoardItems conf = (shopItem) as ConfShopLuckyBoardItems;
                count = conf.buy_limit;
            }
            else if (shopItem is ConfShopPetItems)
            {
                ConfShopPetItems conf = (shopItem) as ConfShopPetItems;
                count = conf.buy_limit;
            }
            else
            {
                // Fallback for config subclasses not listed above. The public field must be
                // declared int, because unboxing to any other type throws InvalidCastException.
                Type type = shopItem.GetType();
                FieldInfo limitField = type.GetField("buy_limit");
                if (limitField != null)
                {
                    count = (int)limitField.GetValue(shopItem);
                }
            }
            if (count > 0)
            {
                return count - GetShopItemHasBuyCount(shopItem.id);
            }
            else
            {
                // A limit of 0 or less means no purchase cap, so only the shop's per-purchase
                // maximum applies.
                ConfShopConst conf = GetShopConstByType(shopItem.type);
                return conf.max_count_once_buy;
            }
        }

        /// <summary>
        /// Gets the shop item has buy count.与vip无关
        /// </summary>
        public int GetShopItemHasBuyCount(int id)
        {
            // The server counter is used only when item_count_limit is set on the entry; unlimited
            // entries, absent items and absent shops report 0 bought. Only shops of the item's
            // configured type are searched.
            ConfShopItem shopItem = Config.Get<ConfShopItem>(id);
            if (shopItem == null) return 0;
            for (int i = 0; i < data.shops.Count; ++i)
            {
                if (data.shops[i].type == (int)shopItem.type)
                {
                    for (int j = 0; j < data.shops[i].items.Count; ++j)
                    {
                        if (data.shops[i].items[j].shop_item_id == shopItem.id)
                        {
                            if (data.shops[i].items[j].item_count_limit)
                            {
                                return data.shops[i].items[j].shop_item_count;
                            }
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Items not present in the local shop list are treated as limited.
        /// </summary>
        public bool HasBuyLimit(ConfShopItem shopItem)
        {
            for (int i = 0; i < data.shops.Count; ++i)
            {
                if (data.shops[i].type == (int)shopItem.type)
                {
                    for (int j = 0; j < data.shops[i].items.Count; ++j)
                    {
                        if (data.shops[i].items[j].shop_item_id == shopItem.id)
                        {
                            return data.shops[i].items[j].item_count_limit;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Adds to the first matching entry and stops. If no entry matches, nothing changes.
        /// </summary>
        public void AddShopItemCount(int shopType, int shopId, int itemCount)
        {
            for (int i = 0; i < data.shops.Count; ++i)
            {
                if (data.shops[i].type == shopType)
                {
                    for (int j = 0; j < data.shops[i].items.Count; ++j)
                    {
                        if (data.shops[i].items[j].shop_item_id == shopId)
                        {
                            GShopItem shopItem = data.shops[i].items[j];
                            shopItem.shop_item_count = shopItem.shop_item_count + itemCount;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 是随机商品
        /// </summary>
        public bool IsRandomShopItem(ConfShopItem conf)
        {
            // Only mysterious-shop items count as random.
            bool isRandomItem = false;
            if (conf.type == ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS)
            {
                isRandomItem = true;
            }
            return isRandomItem;
        }

        /// <summary>
        /// Gets the shop item max buy count.
        /// </summary>
        /// <returns>The shop item max count can buy.</returns>
        public int GetShopItemMaxBuyCount(ConfShopItem conf)
        {
            // Divides each balance by its unit cost and keeps the smallest result. With 250 gold
            // at 30 each and 100 crystals at 20 each, the result is min(8, 5) = 5. Only the first
            // two costs are read. A grow price is checked against cash at the first tier's price.
            // An item with neither costs nor grow prices gives 0.
            int maxCountcanBuy = 0;
            if (conf.costs != null)
            {
                if (conf.costs[0].cost_type == EGoodsType.GOODS_ITEM)
                {
                    maxCountcanBuy = CheckCostMaxBuyCount(conf, Bean<ItemMan>.Instance.GetItemCountByID(conf.costs[0].cost_id), conf.costs[0].cost_count);
                }
                else
                {
                    maxCountcanBuy = CheckCostMaxBuyCount(conf, Bean<CurrencyMan>.Instance.GetCurrencyCount(conf.costs[0].cost_type), conf.costs[0].cost_count);
                }
                if (conf.costs.Length == 2)
                {
                    if (conf.costs[1].cost_type == EGoodsType.GOODS_ITEM)
                    {
                        maxCountcanBuy = System.Math.Min(maxCountcanBuy, CheckCostMaxBuyCount(conf, Bean<ItemMan>.Instance.GetItemCountByID(conf.costs[1].cost_id), conf.costs[1].cost_count));
                    }
                    else
                    {
                        maxCountcanBuy = System.Math.Min(maxCountcanBuy, CheckCostMaxBuyCount(conf, Bean<CurrencyMan>.Instance.GetCurrencyCount(conf.costs[1].cost_type), conf.costs[1].cost_count));
                    }
                }
            }
            if (conf.grow_prices != null)
            {
                int maxCountcanBuyWithGrowPrice = CheckCostMaxBuyCount(conf, Bean<CurrencyMan>.Instance.GetCurrencyCount(EGoodsType.GOODS_CASH), conf.grow_prices[0].price);
                if (conf.costs != null)
                {
                    maxCountcanBuy = System.Math.Min(maxCountcanBuy, maxCountcanBuyWithGrowPrice);
                }
                else
                {
                    maxCountcanBuy = maxCountcanBuyWithGrowPrice;
                }
            }
            return maxCountcanBuy;
        }

        /// <summary>
        /// Gets the shop item max buy count ignore money.
        /// </summary>
        /// <returns>The shop item max buy count ignore money.</returns>
        public int GetShopItemMaxBuyCountIgnoreMoney(ConfShopItem conf)
        {
            // Ignores balances and uses only the remaining buy limit.
            int maxCountcanBuy = 0;
            maxCountcanBuy = CheckCostMaxBuyCountIgnoreMoney(conf);
            return maxCountcanBuy;
        }

        /// <summary>
        /// Gets the shop item pile limit.
        /// </summary>
        /// <returns>The shop item pile limit.</returns>
        public int GetShopItemPileLimit(ConfShopItem conf)
        {
            // Reads the stack limit of the bonus item; the bonus must refer to an existing
            // ConfItem.
            ConfItem item = Config.Get<ConfItem>(conf.bonus.bonus_id);
            return item.pile_limit;
        }

        /// <summary>
        /// Integer division rounds down, so 250 at 30 each gives 8. costCount must be nonzero,
        /// because long division by zero throws DivideByZeroException.
        /// </summary>
        int CheckCostMaxBuyCount(ConfShopItem conf, long currency, int costCount)
        {
            int maxCountcanBuy = (int)(currency / costCount);
            return maxCountcanBuy;
        }

        /// <summary>
        /// Remaining buy count, VIP rules included.
        /// </summary>
        int CheckCostMaxBuyCountIgnoreMoney(ConfShopItem conf)
        {
            int maxCountcanBuy = GetShopRestItemCount(conf);
            return maxCountcanBuy;
        }

        /// <summary>
        /// 计算当前商品理论上可购买数量
        /// </summary>
        /// <returns>The count can buy.</returns>
        /// <param name="conf">Conf.</param>
        public int GetMaxCountCanBuy(ConfShopItem conf)
        {
            // Takes the smaller of the remaining buy limit and the free room in the stack.
            int shopItemRest = GetShopRestItemCount(conf);
            int countWithPackageLimit = GetMainPackageLimit(conf);
            return System.Math.Min(shopItemRest, countWithPackageLimit);
        }

        /// <summary>
        /// Gets the main package limit.
        /// </summary>
        /// <returns>The main package limit.</returns>
        int GetMainPackageLimit(ConfShopItem conf)
        {
            // Virtual items have no stack limit. Other items leave pile_limit minus the owned
            // count, for example 99 − 90 = 9. Bonuses that are not GOODS_ITEM give 0, which caps
            // GetMaxCountCanBuy at 0.
            int count = 0;
            if (conf.bonus.bonus_type == EGoodsType.GOODS_ITEM)
            {
                ConfItem item = Config.Get<ConfItem>(conf.bonus.bonus_id);
                if (item is ConfItemVirtual)
                {
                    count = int.MaxValue;
                }
                else
                {
                    int itemCount = Bean<ItemMan>.Instance.GetItemCountByID(conf.bonus.bonus_id);
                    count = item.pile_limit - itemCount;
                }
            }
            return count;
        }

        /// <summary>
        /// 主界面商店新品红点的个数
        /// </summary>
        /// <returns></returns>
        public int NumOfNewIndicator()
        {
            // Refreshes the stored hints before reading them. The result is 1 when the mysterious
            // shop is flagged due and can be opened, or when any shop hint is pending; otherwise
            // 0.
            CheckAllShopLocalHint();
            bool needHint = Bean<SettingsMan>.Instance.dataSaveLocal.ShopHint.DoesAnyShopNeedHint();
            // The bitwise | evaluates both operands and combines them as a boolean OR. The && on
            // the left calls CanOpenShop only when the flag is set.
            return ((this.isMysteriousShopActives && this.CanOpenShop(ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS)) | needHint) ? 1 : 0;
            
        }
        /// <summary>
        /// 商店可以刷新次数
        /// </summary>
        public static int GetAvailableShopRefreshCount(ConfShopConst.ShopType type)
        {
            // The configured limit plus the VIP bonus. A limit of 3 with 2 VIP extras gives 5. A
            // type without config gives the VIP bonus alone.
            ConfShopConst shopConf = Bean<ShopMan>.Instance.GetShopConstByType(type);
            int limitCount = shopConf != null ? shopConf.refresh_limit_count : 0;
            int vipAdditionalTimes = Bean<VIPMan>.Instance.GetShopRefreshPrivilegeValue(type, 0);
            return limitCount + vipAdditionalTimes;

        }

        /// <summary>
        /// Shop item ids of the festival shop in server order, or null when the player does not
        /// have it.
        /// </summary>
        public int[] GetFestivalShopItems()
        {
            List<int> items = new List<int>() { };
            for (int i = 0; i < data.shops.Count; ++i)
            {
                if (data.shops[i].type == (int)ConfShopConst.ShopType.SHOP_TYPE_FESTIVAL)
                {
                    for (int j = 0; j < data.shops[i].items.Count; ++j)
                    {
                        items.Add(data.shops[i].items[j].shop_item_id);
                    }
                    return items.ToArray();
                }
            }
            return null;


        }

        /// <summary>
        /// Shop item ids of the promotion shop, or null when the player does not have it.
        /// </summary>
        public int[] GetPromotionShopItems()
        {
            List<int> items = new List<int>() { };
            for (int i = 0; i < data.shops.Count; ++i)
            {
                if (data.shops[i].type == (int)ConfShopConst.ShopType.SHOP_TYPE_PROMOTION)
                {
                    for (int j = 0; j < data.shops[i].items.Count; ++j)
                    {
                        items.Add(data.shops[i].items[j].shop_item_id);
                    }
                    return items.ToArray();
                }
            }
            return null;
        }

        /// <summary>
        /// Returns -1 when the id has no promotion config.
        /// </summary>
        public int GetPromotionShopItemDiscount(int itemId)
        {
                    ConfShopPromotionItems conf = Config.Get<ConfShopPromotionItems>(itemId);
                    
                    if (conf != null)
                    {
                        return conf.discount;
                    }

            return -1;
        }

        /// <summary>
        /// Returns null when the id has no promotion config.
        /// </summary>
        public ConfBonus GetPromotionShopItemBonus(int itemId)
        {
                    ConfShopPromotionItems conf = Config.Get<ConfShopPromotionItems>(itemId);
                                                                                        
                    if (conf != null)
                    {
                        return conf.bonus;
                    }
            return null;
        }
        /// <summary>
        /// Returns the configured item_name, or an empty string when there is no promotion config.
        /// </summary>
        public string GetPromotionShopItemName(int itemId)
        {
                    ConfShopPromotionItems conf = Config.Get<ConfShopPromotionItems>(itemId);
                    if (conf != null)
                    {
                        return conf.item_name;
                    }
            return "";
        }

        /// <summary>
        /// Returns -1 when the id has no promotion config.
        /// </summary>
        public int GetPromotionShopItemOldPrice(int itemId)
        {
                    ConfShopPromotionItems conf = Config.Get<ConfShopPromotionItems>(itemId);
                    if (conf != null)
                    {
                        return conf.original_price;
                    }
            return -1;
        }

        /// <summary>
        /// The current price is the first grow_prices tier, and grow_prices must be set on the
        /// config. Returns -1 when the id has no promotion config.
        /// </summary>
        public int GetPromotionShopItemNewPrice(int itemId)
        {
                    ConfShopPromotionItems conf = Config.Get<ConfShopPromotionItems>(itemId);
                    if (conf != null)
                    {
                        return conf.grow_prices[0].price;
                    }
            return -1;
        }
        #region 商店充值相关

        /// <summary>
        /// Charge points are kept on RoleMan; this manager only reads and updates them.
        /// </summary>
        public int GetChargePoint()
        {
            return Bean<RoleMan>.Instance.ChargePoint;
        }

        /// <summary>
        /// 充值点加上购买商品的可增加充值点
        /// </summary>
        /// <param name="count"></param>
        public void AddChargePoint(int count)
        {
            // Caps the total at the target. With a target of 100, 90 points plus 20 sets exactly
            // 100; plus 5 adds normally to 95.
            if (Bean<RoleMan>.Instance.ChargePoint + count > GetChargePromotionTarget())
            {
                Bean<RoleMan>.Instance.SetChargePoint(GetChargePromotionTarget());
            }
            else
            {
                Bean<RoleMan>.Instance.AddChargePoint(count);
            }
            
        }

        /// <summary>
        /// Gets the charge promotion target percent.百分比
        /// </summary>
        /// <returns>The charge promotion target percent.</returns>
        public float GetChargePromotionTargetPercent()
        {
            // Float division, so 50 of 200 gives 0.25. A target of 0 produces infinity or NaN
            // rather than throwing.
            return (float)GetChargePoint() / (float)Config.chargepromotionconst.charge_promotion_target;
        }

        /// <summary>
        /// Gets the charge promotion target.
        /// </summary>
        /// <returns>The charge promotion target.</returns>
        public int GetChargePromotionTarget()
        {
            return Config.chargepromotionconst.charge_promotion_target;
        }

        /// <summary>
        /// 请求刷新充值点和充值ID
        /// </summary>
        public void GetPromotionShopChargeInfo()
        {
            // Asks the server for the current charge id, points and timestamp. The purchase
            // handlers call this once the target is reached with no charge id set.
            TaskShopChargeInfo task = new TaskShopChargeInfo();
            task.OnFinish(GetPromotionShopChargeInfoRe);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }
        /// <summary>
        /// Overwrites all three charge values from the server, then notifies the content listeners.
        /// Rejected tasks change nothing.
        /// </summary>
        void GetPromotionShopChargeInfoRe(NetworkTask t)
        {
            TaskShopChargeInfo task = t as TaskShopChargeInfo;
            if (task != null && task.IsAccpeted)
            {
                var res = (TaskShopChargeInfo.Result)task.GetResult();
                Bean<RoleMan>.Instance.SetChargeId(res.charge_id);
                Bean<RoleMan>.Instance.SetChargePoint(res.charge_point);
                Bean<RoleMan>.Instance.SetChargeIdTime(res.charge_id_time);
                if (onShopRefreshCalls != null) { onShopRefreshCalls(); }
            }
        }

        /// <summary>
        /// 是否有活动商店充值
        /// </summary>
        /// <returns><c>true</c>, if promotion shop charge was shoped, <c>false</c> otherwise.</returns>
        public bool HasPromotionShopCharge()
        {
            // Any positive charge id counts as an active promotion charge, and 0 means none.
            if (Bean<RoleMan>.Instance.ChargeId > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Gets the promotion shop charge identifier.
        /// </summary>
        /// <returns>The promotion shop charge identifier.</returns>
        public int GetPromotionShopChargeId()
        {
            return Bean<RoleMan>.Instance.ChargeId;
        }
        
        /// <summary>
        /// Fills the format with the VIP level that unlocks more daily purchases of this item and
        /// its localized name. Null input gives null.
        /// </summary>
        public static string GetStringBuyShopItemButVIPInsufficient(ConfShopItem shopItem)
        {
            if (shopItem == null)
            {
                return null;
            }
            int vipLevel = Bean<VIPMan>.Instance.GetMorePrivilegesLevel(ConfVIP.PrivilegeType.SHOPITEM_DAILY_BUY, shopItem.id);
            return string.Format(Locale.L("ui_shop_up_to_vip_can_buy"), vipLevel.ToString(), Locale.L(shopItem.item_name));
        }

        /// <summary>
        /// Gets the real costs of a shop item.
        /// </summary>
        /// <returns>The cost shop item.</returns>
        public static List<ConfCost> GetShopItemReallllllCosts(int shopItemId, int buyCount = 1)
        {
            // Growing-price items get one cash cost summed over buyCount purchases. Items with
            // neither costs nor grow prices log a warning and return an empty list. Items with
            // only costs get copies scaled by buyCount. Items with grow prices pay the first tier
            // times buyCount in cash, so a price of 50 bought 3 times costs 150, plus any other
            // costs scaled the same way.
            List<ConfCost> list = new List<ConfCost>();
            ConfShopItem conf = Bean<ShopMan>.Instance.GetShopItemById(shopItemId);
            if (conf == null)
            {
                LogMan.Warning(string.Format("can't find confShopItem where id == {0}", shopItemId.ToString()));
                return list;
            }
            if (conf.is_price_growth)
            {
                int count = Bean<ShopMan>.Instance.GetShopItemCostCount(conf, buyCount);
                list.Add(ConfCost.NewConfCost(EGoodsType.GOODS_CASH, count, 0));
            }
            else
            {
                if (conf.grow_prices == null)
                {
                    if (conf.costs != null)
                    {
                        for (int i = 0; i < conf.costs.Length; ++i)
                        {
                            list.Add(ConfCost.GetCopyedConfCost(conf.costs[i], buyCount));
                        }
                    }
                    else
                    {
                        LogMan.Warning("@策划，商品没有配置对应的价格列表！ ID: %d", new object[] { conf.id.ToString() });
                    }
                }
                else
                {
                    if (conf.costs == null)  //没有代币，只有rmb
                    {
                        list.Add(ConfCost.NewConfCost(EGoodsType.GOODS_CASH, conf.grow_prices[0].price * buyCount, 0));
                    }
                    else  //有代币和rmb
                    {
                        // A zero first-tier price adds no cash entry, so items paid only in other
                        // currencies do not show a 0-cash cost.
                        if (conf.grow_prices != null && conf.grow_prices.Length > 0 && conf.grow_prices[0].price != 0)
                            list.Add(ConfCost.NewConfCost(EGoodsType.GOODS_CASH, conf.grow_prices[0].price * buyCount, 0));
                        for (int i = 0; i < conf.costs.Length; ++i)
                            list.Add(ConfCost.NewConfCost(conf.costs[i].cost_type, conf.costs[i].cost_count * buyCount, conf.costs[i].cost_id));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Array form of the cost list.
        /// </summary>
        public static ConfCost[] GetShopItemRealCosts(int shopItemId, int buyCount = 1) 
        {
            return GetShopItemReallllllCosts(shopItemId, buyCount).ToArray();
        }

		/// <summary>
		/// Price of one purchase of a hidden-shop item, charged as GOODS_SHOP_CASH. The price comes
		/// from its grow prices and counts purchases already made.
		/// </summary>
		public static ConfCost GetBuyGrowPriceCleanoutCost(int itemId)
		{
            return new ConfCost { cost_type = EGoodsType.GOODS_SHOP_CASH, cost_id = 0, cost_count = Bean<ShopMan>.Instance.GetShopItemCostCount(Config.Get<ConfShopHideItems>(itemId), 1) };
		}

        /// <summary>
        /// Manual refresh needs a non-empty refresh_costs table. Types without config cannot be
        /// refreshed by hand.
        /// </summary>
        public static bool CanShopRefreshManually(ConfShopConst.ShopType type)
        {
            ConfShopConst shopConf = Bean<ShopMan>.Instance.GetShopConstByType(type);
            return shopConf != null ? (shopConf.refresh_costs != null && shopConf.refresh_costs.Length > 0) : false;
        }

        /// <summary>
        /// True when the shop config defines prior_refresh_cost.
        /// </summary>
        public static bool CanUsePriorCostToRefresh(ConfShopConst.ShopType type)
        {
            return GetPriorCostToRefresh(type) != null;
        }

        /// <summary>
        /// Returns null when the type has no shop config.
        /// </summary>
        public static ConfShopConst.RefershCost GetPriorCostToRefresh(ConfShopConst.ShopType type)
        {
            ConfShopConst shopConf = Bean<ShopMan>.Instance.GetShopConstByType(type);
            return shopConf != null ? shopConf.prior_refresh_cost : null;
        }

        #endregion
        /// <summary>
        /// Converts the sub-shop ids of a main shop into distinct shop types and skips ids without
        /// config. Returns null when the main shop has no sub-shops, which CheckShopOpen handles.
        /// </summary>
        public List<ConfShopConst.ShopType> GetSubShopTypes(ConfShopConst.ShopType mainShopType)
        {
            if (dicMainShopTypeToSubShopIds.ContainsKey(mainShopType))
            {
                
                List<ConfShopConst.ShopType> subShopTypes = new List<ConfShopConst.ShopType>();
                for (int i = 0; i < dicMainShopTypeToSubShopIds[mainShopType].Count; i++)
                {
                    ConfShopConst conf = Config.Get<ConfShopConst>(dicMainShopTypeToSubShopIds[mainShopType][i]);
                    if (conf != null && !subShopTypes.Contains(conf.shop_type))
                        subShopTypes.Add(conf.shop_type);
                }
                return subShopTypes;
            }
            return null;
        }
        /// <summary>
        /// 获取类型对应的ID
        /// </summary>
        public int GetIdByShopType(ConfShopConst.ShopType type)
        {
            // Returns 0 for types missing from the map, including every type before the first
            // config load.
            return dicShopTypeToId.ContainsKey(type) ? dicShopTypeToId[type] : 0;
        }
        /// <summary>
        /// 判断指定类型是否是附属商店类型
        /// </summary>
        public bool IsSubShop(ConfShopConst.ShopType type)
        {
            // True when any main shop's sub-shop id list holds this type's config id.
            var idList = dicMainShopTypeToSubShopIds.Values.GetEnumerator();
            while (idList.MoveNext())
            {
                if (idList.Current.Contains(GetIdByShopType(type)))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 获取子商店的主商店Id
        /// </summary>
        public int GetMainShopIdBySubShopType(ConfShopConst.ShopType type)
        {
            // Reads ConfAddtionalSubShop directly instead of the cached map and returns the main
            // shop of the first row listing the id. Returns 0 when no row lists it.
            int subShopId = GetIdByShopType(type);
            IEnumerator<ConfAddtionalSubShop> enumerator = Config.ReadFullDict<ConfAddtionalSubShop>().Values.GetEnumerator();
            while (enumerator.MoveNext())
            {
                for (int i = 0; enumerator.Current.sub_addtional_shop_ids != null && i < enumerator.Current.sub_addtional_shop_ids.Length; i++)
                    if (enumerator.Current.sub_addtional_shop_ids[i] == subShopId) return enumerator.Current.main_shop_id;
            }
            return 0;
        }
        /// <summary>
        /// Determines if the shop limit condition satified.
        /// </summary>
        /// <returns><c>true</c> if shop limit condition satified; otherwise, <c>false</c>.</returns>
        public static bool IsShopLimitConditionSatisfed(ConfShopItem.ShopBuyLimitConditionType type, int key, int value)
        {
            // Compares the player's progress with value; hero-trial, captain, hero, pet and
            // building conditions use key as the target id. The tower condition counts one grade
            // less until every chapter is passed: with 10 chapters, 7 passed and difficulty grade
            // 3, the grade used is 2. The None type and unknown types count as satisfied.
            switch (type)
            {
                case ConfShopItem.ShopBuyLimitConditionType.None:
                    return true;
                case ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_LEVEL:
                    return Bean<RoleMan>.Instance.GetLevel() >= value;
                case ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_VIP_LEVEL:
                    return Bean<VIPMan>.Instance.GetVIPLevel() >= value;
                case ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_ARENA_RANK:
                    return Bean<TrialMan>.Instance.CurArenaRank >= value;
                case ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_BOUNTY_MISSION_STAR:
                    return Bean<TrialMan>.Instance.TotalBountyMissionStarCount >= value;
                case ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_TOWER_FIGHT_COUNT:
                    int grade;
                    if (Bean<TrialMan>.Instance.CurPassMaxTowerChapterId >= Config.towerconst.tower_chapter_count)
                    {
                        grade = Bean<TrialMan>.Instance.CurTowerDifficultyGrade;
                    }
                    else
                    {
                        grade = Bean<TrialMan>.Instance.CurTowerDifficultyGrade - 1;
                    }
                    return grade >= value;
                case ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_ENDLESS_CHALLENGE_STAR_NUM:
                    return Bean<EndlessChallengeMan>.Instance.HistoryHighestStarCount >= value;
                case ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_FACTION_LEVEL:
                    return Bean<LocalUserFactionMan>.Instance.GetFactionLevel() >= value;
                case ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_FACTION_SHOP_LEVEL:
                    return Bean<LocalUserFactionMan>.Instance.GetFacilityLevel(FactionFacilityType.Shop) >= value;
                case ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_FINISH_HERO_TRIRL_CHAPTER:
                    return Bean<HeroTrialMan>.Instance.IsChapterDone(key);
                case ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_CAPTAIN_GRADE:
                    DataCaptain captin = Bean<CaptainMan>.Instance.GetDataCaptain(key);
                    // A missing captain fails the condition rather than throwing.
                    if (captin == null) return false;
                    return captin.grade >= value;
                case ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_CONTAIN_HERO:
                    DataHero hero = Bean<HeroMan>.Instance.GetHeroByCfgId(key, false);
                    return hero != null;
                case ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_CONTAIN_PET:
                    return Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.PetMan", "HasPet", key);
                case ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_HOMELAND_BUILDING_LEVEL:
                    // Lua returns the building level as a number, which is cast to int before the
                    // comparison.
                    int buildingLevel = (int)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("FF.HomeLandBuildingMan", "GetBuildingLevel", key);
                    return buildingLevel >= value;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Determines if the shop buy limit condition satified.
        /// </summary>
        /// <returns><c>true</c> if shop buy limit condition satified; otherwise, <c>false</c>.</returns>
        public static bool IsShopBuyLimitConditionSatisfed(ConfShopItem.BuyLimitCondition condition)
        {
            // A null condition fails. Because IsShopItemOpened ANDs the results, a null entry in
            // the condition array locks the item.
            if (condition == null) return false;
            return IsShopLimitConditionSatisfed(condition.buy_limit_condition_type, condition.key, condition.value);
        }

        /// <summary>
        /// Determines if the shop show limit condition satified.
        /// </summary>
        /// <returns><c>true</c> if shop show limit condition satified; otherwise, <c>false</c>.</returns>
        public static bool IsShopShowLimitConditionSatisfed(ConfShopItem.BuyLimitCondition condition)
        {
            // Same check as the buy-limit version, applied to show conditions. Null also fails
            // here, but IsShopItemCanShow never passes null.
            if (condition == null) return false;
            return IsShopLimitConditionSatisfed(condition.buy_limit_condition_type, condition.key, condition.value);
        }

        #region 商店红点

        /// <summary>
        /// Chgeck the hints of all shop items.检查是否有任何新品，用于主按钮和商店按钮的红点显示
        /// </summary>
        public void CheckAllShopLocalHint()
        {
            // Runs only for shops without automatic refresh times and walks every tab by index.
            // Each opened item is passed to ShopHint.Check, which records it for the red-dot
            // logic. Unlike CheckLocalHint it does not save settings, so NumOfNewIndicator can
            // call it often without writing to disk.
            foreach (ConfShopConst c in Config.ReadFullDict<ConfShopConst>().Values)
            {
                if (c == null)
                {
                }
                else if (GetRefreshTimes(c.shop_type) == null)
                {
                    for (int i = 0; c.tab_names != null && i < c.tab_names.Length; ++i)
                    {
                        List<ConfShopItem> list = GetShopItems((int)c.shop_type, i);
                        for (int j = 0; list != null && j < list.Count; ++j)
                        {
                            if (IsShopItemOpened(list[j]))
                                Bean<SettingsMan>.Instance.dataSaveLocal.ShopHint.Check(c.shop_type, i, list[j].id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the hints of specific type.设置某个类型的所有物品都已为已查看
        /// </summary>
        public void CheckLocalHint(ConfShopConst.ShopType type, int tab)
        {
            // Handles one tab and then saves the local settings, so the viewed state persists.
            // Shops with automatic refresh are skipped entirely.
            if (GetRefreshTimes(type) == null)
            {
                List<ConfShopItem> list = GetShopItems((int)type, tab);
                for (int j = 0; list != null && j < list.Count; ++j)
                {
                    if (IsShopItemOpened(list[j]))
                        Bean<SettingsMan>.Instance.dataSaveLocal.ShopHint.Check(type, tab, list[j].id);
                }
                Bean<SettingsMan>.Instance.SaveLocal();
            }
        }
        /// <summary>
        /// Determines if the shop item opened.判断某个物品是否已开放
        /// </summary>
        /// <returns><c>true</c> if the specified id is shop item opened; otherwise, <c>false</c>.</returns>
        public static bool IsShopItemOpened(ConfShopItem conf)
        {
            // An item is open only when every buy-limit condition holds. A null condition array
            // counts as open.
            if (conf == null) return false;
            bool result = true;
            for (int i = 0; conf.buy_limit_conditions != null && i < conf.buy_limit_conditions.Length; ++i)
                result &= IsShopBuyLimitConditionSatisfed(conf.buy_limit_conditions[i]);
            return result;
        }

        /// <summary>
        /// 判断某个物品是否应该显示
        /// </summary>
        public bool IsShopItemCanShow(ConfShopItem conf)
        {
            // Items without a show condition are always shown.
            var needconf = conf.show_condition;
            if (needconf != null)
            {
                return IsShopShowLimitConditionSatisfed(conf.show_condition);
            }
            return true;
        }

        #endregion
        #region 新加富文本购买次数限制
        /// <summary>
        /// Returns the untranslated locale key for the item's first buy-limit condition, or null
        /// when that condition type is not in dicBuyLimitString or the item has no conditions.
        /// </summary>
        public string GetShopItemBuyLimitConditionStr(int itemId)
        {
            ConfShopItem conf = Config.Get<ConfShopItem>(itemId);
            if (conf != null && conf.buy_limit_conditions != null && conf.buy_limit_conditions.Length > 0)
            {
                if (dicBuyLimitString.ContainsKey((int)conf.buy_limit_conditions[0].buy_limit_condition_type))
                    return dicBuyLimitString[(int)conf.buy_limit_conditions[0].buy_limit_condition_type];
            }
            return null;

        }

        /// <summary>
        /// Produces the finished hint text for the first condition's type, filled with the hero,
        /// pet or building name and the required grade or level. A missing hero or pet config
        /// passes null as the name. Types not covered give null.
        /// </summary>
        public string GetSpecialShopItemBuyLimitConditionStr(int itemId)
        {
            ConfShopItem conf = Config.Get<ConfShopItem>(itemId);
            if (conf != null && conf.buy_limit_conditions != null && conf.buy_limit_conditions.Length > 0)
            {
                if (dicSpecialBuyLimitString.ContainsKey((int)conf.buy_limit_conditions[0].buy_limit_condition_type))
                {
                    string formatKey = dicSpecialBuyLimitString[(int)conf.buy_limit_conditions[0].buy_limit_condition_type];
                    switch (conf.buy_limit_conditions[0].buy_limit_condition_type)
                    {
                        case ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_GLOBAL_CAPTAIN_GRADE:
                            ConfHero heroConf = Config.Get<ConfHero>(conf.buy_limit_conditions[0].key);
                            string heroName = heroConf != null ? heroConf.Name : null;
                            return Locale.L(formatKey, heroName, CaptainTool.CaptainGradeTitle(conf.buy_limit_conditions[0].value, false));
                        case ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_CONTAIN_HERO:
                            ConfHero confH = Config.Get<ConfHero>(conf.buy_limit_conditions[0].key);
                            string nameH = confH != null ? confH.Name : null;
                            return Locale.L(formatKey, nameH);
                        case ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_CONTAIN_PET:
                            ConfPet conp = Config.Get<ConfPet>(conf.buy_limit_conditions[0].key);
                            string namep = conp != null ? conp.Name : null;
                            return Locale.L(formatKey, namep);
                        case ConfShopItem.ShopBuyLimitConditionType.BuyLimit_CONDITION_HOMELAND_BUILDING_LEVEL:
                            string buildingName = GetHomeLandBuildingName(conf.buy_limit_conditions[0].key);
                            return Locale.L(formatKey, new object[] { buildingName, conf.buy_limit_conditions[0].value});
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Only building types 0 through 5 have a name key; others give an empty string.
        /// </summary>
        private string GetHomeLandBuildingName(int type)
        {
            if (type >= 0 && type <= 5)
            {
                string name = string.Format("homelandbuildingname_{0}", type.ToString());
                return Locale.L(name);
            }
            return "";
        }
        #endregion
        #endregion
    }

}
