/*
 * Runs the charge store screen, which shows a goods list and a gift-bag carousel with dot
 * indicators, and on Android with third-party charging switched on, a left menu of payment
 * channels. OnInit builds the list listeners once. OnShow and OnHide pair up the listener,
 * payment-event and second-tick subscriptions. The chosen channel lives in
 * ChargeMan.currChargeChannel: tab clicks write it, and refreshes, the description labels and pay
 * clicks read it. OnRefresh rebuilds both lists from ChargeMan. OnSecondTick advances the
 * carousel, and a manual selection restarts that wait.
 */
using UnityEngine;
using CALTAVIA;
using System.Collections.Generic;
using LANRAREL;
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    /// <summary>
    /// 充值商城界面
    /// </summary>
    public class GUIChargeMain : GUIView
    {
        //普通商品列表(商城购买模块中的“商城”tab)
        public UIList goodsList;
        //礼包列表
        public UIListView giftBagList;
        //礼包列表“VIP购买两个来”标题label
        public UILabel giftBagListTitle;
        //点
        public UITransformStatus progressStatus;
        public GUIChargeGiftBagDotProgressBar[] progressDots;

        /// <summary>
        /// Time of the last carousel flip or manual selection; -1 while hidden, which stops
        /// OnSecondTick from flipping.
        /// </summary>
        private long openTime = -1;
        /// <summary>
        /// Index of the gift bag shown in the carousel. OnRefresh scrolls back to it and the dot
        /// indicator mirrors it.
        /// </summary>
        private int curIndex = 0;

        //新礼包列表Item所在预设，用于UILayout
        public GameObject giftBag;

        public GameObject leftMenu;
        public GameObject[] leftButtonList;
        public UISprite[] leftMenuSpriteList;

        public GameObject generalChargePenel;
        public GameObject thirdChargePanel;
        public GameObject thirdSubmitBtn;

        public UILabel[] descLabelList;

        private ListEventListener goodsListEventListener;
        private ListEventListener giftBagListEventListener;
        //偶数状态机
        private const string evenStatus = "6";
        private const string oddStatus = "7";
        //永久月卡购买后可能出现的Tip
        private const string permanentMonthCardSoldOutStr = "ui.charge.commidties.sold.out.tip";

        private const int flipInterval = 3;


        /// <summary>
        /// Maps each left-menu button to its channel. InitLeftMenu fills it, and OnLeftTabClick
        /// must not run before that.
        /// </summary>
        private Dictionary<GameObject, ChargeChannel> leftMenuDic = new Dictionary<GameObject, ChargeChannel>();
        /// <summary>
        /// Channel rows read from config once, then reused on every later show.
        /// </summary>
        private List<ConfChargeChannel> leftMenuChannelList = new List<ConfChargeChannel>();
        public void OnInit()
        {
            Bean<ChargeMan>.Instance.InitGoodsListData();
            InitUIEvent();
        }

        void InitUIEvent()
        {
            goodsListEventListener = new ListEventListener()
            {
                onClickItem =OnClickGoodsListItem
            };

            giftBagListEventListener = new ListEventListener()
            {
                onClickItem = OnClickGiftBagListItem,
                onSelectChange = OnSelectGiftBagListItem,
            };

            for (var i = 0; i < leftButtonList.Length;i++ )
            {
                if(leftButtonList[i])
                {
                    UIEventListener.Get(leftButtonList[i]).onClick = OnLeftTabClick;
                }
            }
            UIEventUtils.OnClick(thirdSubmitBtn, OnThirdChannelChargeClick);
        }

        /// <summary>
        /// Picks the product code from the current card channel. On any other channel the code
        /// stays empty and no third-party payment is opened.
        /// </summary>
        void OnThirdChannelChargeClick()
        {
            string productCode="";
            switch (Bean<ChargeMan>.Instance.currChargeChannel)
            {
                case ChargeMan.ThirdChargeChannel.Viettel:
                   productCode= "PAY_BM_CARD_VIETTEL";
                   break;
                case ChargeMan.ThirdChargeChannel.Vinaphone:
                   productCode= "PAY_BM_CARD_VINAFONE";
                   break;
                case ChargeMan.ThirdChargeChannel.Mobifone:
                   productCode= "PAY_BM_CARD_MOBIFONE";
                   break;
            }
            if(!string.IsNullOrEmpty(productCode))
            {
                Bean<SDKMan>.Instance.OpenThirdPay(productCode);

            }
           
        }

        /// <summary>
        /// The store and bank channels show the general goods panel, and the three card channels
        /// show the card-submit panel. The shared channel is written, and the screen refreshed,
        /// only when the choice actually changes, so clicking the active tab redraws nothing.
        /// </summary>
        void OnLeftTabClick(GameObject go)
        {
            
            var channel=leftMenuDic[go];
            var isChange = false;
            switch (channel)
            {
                case ChargeChannel.Google:
                    generalChargePenel.SetActive(true);
                    thirdChargePanel.SetActive(false);
                    if(Bean<ChargeMan>.Instance.currChargeChannel != ChargeMan.ThirdChargeChannel.Google)
                    {
                        isChange = true;
                        Bean<ChargeMan>.Instance.currChargeChannel = ChargeMan.ThirdChargeChannel.Google;
                    }
                    break;
                case ChargeChannel.ATM:
                    generalChargePenel.SetActive(true);
                    thirdChargePanel.SetActive(false);
                    if(Bean<ChargeMan>.Instance.currChargeChannel != ChargeMan.ThirdChargeChannel.ATM)
                    {
                        isChange = true;
                        Bean<ChargeMan>.Instance.currChargeChannel = ChargeMan.ThirdChargeChannel.ATM;
                    }
                    break;
                case ChargeChannel.Vinaphone:
                    generalChargePenel.SetActive(false);
                    thirdChargePanel.SetActive(true);
                    if(Bean<ChargeMan>.Instance.currChargeChannel != ChargeMan.ThirdChargeChannel.Vinaphone)
                    {
                        isChange = true;
                        Bean<ChargeMan>.Instance.currChargeChannel = ChargeMan.ThirdChargeChannel.Vinaphone;
                    }
                    break;
                case ChargeChannel.Viettel:
                    generalChargePenel.SetActive(false);
                    
                    thirdChargePanel.SetActive(true);
                    if(Bean<ChargeMan>.Instance.currChargeChannel != ChargeMan.ThirdChargeChannel.Viettel)
                    {
                        isChange = true;
                        Bean<ChargeMan>.Instance.currChargeChannel = ChargeMan.ThirdChargeChannel.Viettel;
                    }
                    break;
                case ChargeChannel.Mobifone:
                    generalChargePenel.SetActive(false);
                    
                    thirdChargePanel.SetActive(true);
                    if(Bean<ChargeMan>.Instance.currChargeChannel != ChargeMan.ThirdChargeChannel.Mobifone)
                    {
                        isChange = true;
                        Bean<ChargeMan>.Instance.currChargeChannel = ChargeMan.ThirdChargeChannel.Mobifone;
                    }
                    break;
            }

            if(isChange)
                OnRefresh();
        }

        /// <summary>
        /// Restarts the carousel timer from now at index 0, then subscribes. Each += here has a
        /// matching -= in OnHide; a show without a hide would stack duplicate handlers, so
        /// PayFinish would refresh more than once.
        /// </summary>
        public void OnShow()
        {
            openTime = Bean<TimeMan>.Instance.Now;
            curIndex = 0;

            goodsList.AddEventListener(goodsListEventListener);
            giftBagList.AddEventListener(giftBagListEventListener);

            Bean<ChargeMan>.Instance.OnPayGoodFinish += PayFinish;
            Bean<ChargeMan>.Instance.OnPayMonthCardFinish += PayFinish;
            Bean<ChargeMan>.Instance.OnPayGiftBagFinish += PayFinish;

            Bean<ChargeMan>.Instance.OnShowAwards += OnShowAwards;

            Bean<TimeMan>.Instance.SecondTickEvent += OnSecondTick;

            if(AppConfig.functionswitchconst.show_thirdparty_charge_interface_android && Platform.Android == PlatformInfo.Platform)
            {
               leftMenu.SetActiveEx(true);
               // The menu is built before the first tab is selected, because OnLeftTabClick looks
               // the button up in leftMenuDic.
               InitLeftMenu();
                OnLeftTabClick(leftButtonList[0]);
                // A role below the configured level loses the menu but keeps the first tab's
                // channel, so payments still go through that channel.
                if(Bean<RoleMan>.Instance.GetLevel() < AppConfig.functionswitchconst.show_thirdpart_charge_interface_rolelevel)
                {
                    leftMenu.SetActiveEx(false);
                }


            }
            else
            {

                // Without third-party charging, the channel is reset to Normal so that
                // card-channel state left from an earlier show is not reused.
                Bean<ChargeMan>.Instance.currChargeChannel = ChargeMan.ThirdChargeChannel.Normal;
                leftMenu.SetActiveEx(false);
                generalChargePenel.SetActiveEx(true);
                thirdChargePanel.SetActiveEx(false);
            }
        }

        public void OnHide()
        {
            openTime = -1;
            curIndex = -1;
            goodsList.RemoveEventListener(goodsListEventListener);
            giftBagList.RemoveEventListener(giftBagListEventListener);

            Bean<ChargeMan>.Instance.OnPayGoodFinish -= PayFinish;
            Bean<ChargeMan>.Instance.OnPayMonthCardFinish -= PayFinish;
            Bean<ChargeMan>.Instance.OnPayGiftBagFinish -= PayFinish;

            Bean<ChargeMan>.Instance.OnShowAwards -= OnShowAwards;

            Bean<TimeMan>.Instance.SecondTickEvent -= OnSecondTick;
        }
        /// <summary>
        /// Each config row's id indexes both the sprite array and the button array. Rows whose id
        /// is not below the sprite count get no icon or button, and a button already in the
        /// dictionary keeps its first channel.
        /// </summary>
        void InitLeftMenu()
        {
            if(leftMenuChannelList==null || leftMenuChannelList.Count==0)
            {
               foreach (ConfChargeChannel channel in Config.ReadFullDict<ConfChargeChannel>().Values)
                {
                    leftMenuChannelList.Add(channel);
                }
            }

            for (int i = 0; i < leftMenuChannelList.Count; i++)
            {
                ConfChargeChannel curChannel = leftMenuChannelList[i];
                if(curChannel.id <leftMenuSpriteList.Length)
                {
                    leftMenuSpriteList[curChannel.id].SetSpriteEx(curChannel.iconPath);
                    if(!leftMenuDic.ContainsKey(leftButtonList[curChannel.id]))
                        leftMenuDic.Add(leftButtonList[curChannel.id], curChannel.channel);
                }
            }
        }

        /// <summary>
        /// Shared by the goods, month-card and gift-bag payment events; only a successful payment
        /// rebuilds the lists, because purchasable items and first-charge bonuses may have changed.
        /// </summary>
        public void PayFinish(bool success)
        {
            if(success)
            {
                OnRefresh();
            }
        }

        /// <summary>
        /// Order matters: the gift-bag data is rebuilt, and the dots reset with it, before
        /// scrolling back to curIndex. The description labels then follow the current channel.
        /// </summary>
        public void OnRefresh()
        {
            UpdateGoodsList();

            giftBag.SetActiveEx(true);

            UpdateGiftBag();
            giftBagList.ScrollTo(curIndex);
            UpdataDescList();
        }
        
        // 更新提示文本
        void UpdataDescList()
        {
            string Account = "";
            
            // Only the three card channels have description texts. For every other channel the
            // labels keep whatever they showed before.
            if(Bean<ChargeMan>.Instance.currChargeChannel == ChargeMan.ThirdChargeChannel.Viettel)
                Account = "viettel";
            else if(Bean<ChargeMan>.Instance.currChargeChannel == ChargeMan.ThirdChargeChannel.Mobifone)
                Account = "mobifone";
            else if(Bean<ChargeMan>.Instance.currChargeChannel == ChargeMan.ThirdChargeChannel.Vinaphone)
                Account = "vinaphone";
            else
                return;

            // Each label gets its own key made of the channel word and its position, so the third
            // label reads a key ending in ".2".
            for(int i = 0; i < descLabelList.Length; i++)
                descLabelList[i].SetTextEx(Locale.L("ui.vip.main." + Account + "." + i));
        }

        private void UpdateGoodsList()
        {
            //更新首充翻倍信息
            //重新init一次商品列表，因为有些商品无法购买
            Bean<ChargeMan>.Instance.UpdateGoodsListData();
            // The goods data is updated before it is wrapped, so the list never shows a stale
            // first-charge state.
            goodsList.SetData(new ListProvider(Bean<ChargeMan>.Instance.GetChargeGoodsData()));
        }


        private void UpdateGiftBag()
        {
            //更新首充翻倍信息
            Bean<ChargeMan>.Instance.InitGiftBagData();
            
            giftBagList.SetData(new UILayoutViewDataProvider(Bean<ChargeMan>.Instance.GetChargeGiftBagData())); 

            UpdateProgressDots();
        }

        private void OnSecondTick()
        {
            // Flip once the wait is over, then restart the wait from this flip.
            if (openTime > 0 && Bean<TimeMan>.Instance.Now - openTime > flipInterval)
            {
                // The wait restarts from this flip, so flips are spaced by more than flipInterval
                // units of Now.
                openTime = Bean<TimeMan>.Instance.Now;
                // 设置翻页
                int count = Bean<ChargeMan>.Instance.GetChargeGiftBagData().Count;
                // With no gift bags there is nothing to cycle, and the modulo below would divide
                // by zero.
                if (count == 0) return;
                // Wraps around: with 3 bags, index 2 goes back to 0.
                curIndex = (curIndex + 1 ) % count;
                
                // 设置点
                SetProgressDots(curIndex);
                
                // 滚动
                giftBagList.ScrollTo(curIndex);
            }
        }

        // -------------------- 点进度条 --------------------
        // 设置进度阶段点
        private void UpdateProgressDots()
        {
            // The even or odd status applies the dot layout that matches the bag count. Then every
            // dot is hidden and only the first count dots are shown, all unselected.
            int count = Bean<ChargeMan>.Instance.GetChargeGiftBagData().Count;
            
            // 设置偶奇状态机
            progressStatus.SetStatus((count & 1) == 0 ? evenStatus : oddStatus);

            // 清除之前的点
            for (var i = 0; i < progressDots.Length; progressDots[i].SetActiveEx(false), ++i);

            for (var i = 0; i < count; ++i)
            {
                progressDots[i].SetActiveEx(true);
                progressDots[i].Select = false;
            }

        }
        
        
        // -------------------- 事件处理 --------------------
        private void OnClickGoodsListItem(EventBase e)
        {
            // A nonzero availableDays marks a month card. A month card that ChargeMan already
            // records as purchased is refused with a sold-out tip instead of being charged again.
            ConfChargeCommodity chargeGood = e.ObjectParam as ConfChargeCommodity;

            //是否为永久月卡且不再支持购买
           //检测是否月卡，根据avaliableDays字段进行检测
           var isMonthCard = (chargeGood.availableDays != 0);
            var isPermanentMonthCardOut = isMonthCard && Bean<ChargeMan>.Instance.IsChargeGoodsPurchased(chargeGood.id);
            if (isPermanentMonthCardOut)
            {
                Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L(permanentMonthCardSoldOutStr));
            }
            else
            {
                // CurBuyType is set before paying, and its integer value is passed along with the
                // price, id and localized name.
                Bean<ChargeMan>.Instance.CurBuyType = Bean<ChargeMan>.Instance.GetBuyType(chargeGood);
                // With third-party payment on Android, only the store or bank channel gives a product
                // code; on any other channel the goods click does nothing.
                if(AppConfig.functionswitchconst.show_thirdparty_charge_interface_android && Platform.Android == PlatformInfo.Platform)
                {
                    string productCode="";
                    if(Bean<ChargeMan>.Instance.currChargeChannel == ChargeMan.ThirdChargeChannel.Google)
                        productCode="PAY_GOOGLE";
                    else if(Bean<ChargeMan>.Instance.currChargeChannel == ChargeMan.ThirdChargeChannel.ATM)
                        productCode="PAY_BM_BANK_VN";

                    if(!string.IsNullOrEmpty(productCode))
                    {
                       Bean<SDKMan>.Instance.PayCash(chargeGood.price, chargeGood.id, (int)(Bean<ChargeMan>.Instance.CurBuyType), Locale.L(chargeGood.name), Locale.L("ui.tip.currency.cash.desc"), productCode);
                       
                    }
                }
                else
                {
                    // Outside the Android third-party setup, goods are always paid with the fixed
                    // "PAY_GOOGLE" code, whatever currChargeChannel holds.
                    Bean<SDKMan>.Instance.PayCash(chargeGood.price, chargeGood.id, (int)(Bean<ChargeMan>.Instance.CurBuyType), Locale.L(chargeGood.name), Locale.L("ui.tip.currency.cash.desc"), "PAY_GOOGLE");
                }
            }
        }


        private void OnClickGiftBagListItem(EventBase e)
        {
            // The clicked row carries its GiftBagData, which is handed to the gift-bag detail
            // view.
            var giftInfo = e.ObjectParam as ChargeMan.GiftBagData;

            // 打开vip详情页面
            Bean<UIMan>.Instance.NavigateShow(new GUIChargeGiftBagDetail.CmdVIP(giftInfo));
        }


        /// <summary>
        /// A manual selection becomes the carousel position and resets openTime, so the automatic
        /// flip waits a full interval from this moment before moving on. The title shows the
        /// selected bag's name.
        /// </summary>
        private void OnSelectGiftBagListItem(EventBase e)
        {
            var le = e as ListEvent;
            if (le.selected)
            {
                var index = le.index;
                curIndex = index;
                openTime = Bean<TimeMan>.Instance.Now;
                SetProgressDots(curIndex);
                giftBagListTitle.SetLocalTextEx((e.ObjectParam as ChargeMan.GiftBagData).confGiftBag.giftBagName);
            }
        }

        // -------------------- 工具 --------------------
        //设置进度点
        private void SetProgressDots(int index)
        {
            // 清除之前的点
            for (var i = 0; i < progressDots.Length; progressDots[i].Select = false, ++i) ;

            //选中
            progressDots[Convert2ProgressDotsIndex(index)].Select = true;
        }

        //转化成当前在整个列表中的位置
        private int Convert2ProgressDotsIndex(int index)
        {
            // Maps a list index to a dot slot by its distance from the middle bag. For 5 bags,
            // indexes 0,1,2,3,4 give dots 3,1,0,2,4, so the middle bag takes dot 0. For 4 bags,
            // indexes 0,1,2,3 give dots 2,0,1,3.
            int count = Bean<ChargeMan>.Instance.GetChargeGiftBagData().Count;
            //奇数
            if ((count & 1) != 0)
            {
                int right = (count >> 1) - index;
                //大于0代表在右边
                return right > 0 ? (right << 1) - 1 : (-right << 1);
            }
            //偶数
            else
            {
                int right = (count >> 1) - 1 - index;
                return right >= 0 ? right << 1 : (-right << 1) - 1;
            }
        }

        /// <summary>
        /// Reward lists raised by ChargeMan while this screen is shown open the bonus display view.
        /// </summary>
        private void OnShowAwards(List<ConfBonus> bonuses)
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIChargeBonusShow.CmdVip(bonuses));
        }
    }
}
