/*
 * Drives one resource point tile on the faction-war map. Init binds the tile to an area, map and
 * point index and reads the protection length from config. SetContent receives the point's
 * occupant data and stores the faction, player, occupy time and fighting flag, which then drive
 * the flag and colour, owner text, output icon, status and peace countdown. The click handler uses
 * the same stored state to choose between an error, buying attack counts, opening the point's
 * detail window or offering to occupy an empty point. Update clears an expired protection every
 * frame.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    /// <summary>
    /// 野外战争据点.
    /// </summary>
    public class GUIFactionWarResrcPtsItem : GUIView {

        public GUIFactionWarFlags flags;

        public UITransformStatus switchStatus;

        // 据点名称
        public UILabel resrcPtName;
        // 据点占有者
        public UILabel resrcPtOnwer;
        // 战斗力
        public UILabel resrcPtFight;
        // 每小时收益
        public UILabel resrcPtOutPutPerHour;
        // 每小时产出
        public UIUnifiedIcon resrcPtRevenue;

        // 按钮
        public Collider resrcPtBtn;

        // “正在战斗”标记
        public GameObject fightingIcon;

        // 标记和特效
        public GameObject showFX;
        // “和平时间”标记
        public GameObject peaceSign;

        public GUICountdownLabel peaceCountdown;
        
        public UISprite factionIcon;

        public UISprite underTone;

        public int resrcPtIndex { get; set; }

        const string occpuyEmptyDialogTitleStr = "ui.faction.war.occupy.empty.resrcPt.title";
        const string occpuyEmptyDialogMsgStr = "ui.faction.war.occupy.empty.resrcPt.desc";
        const string occpuySameFactionDialogTitleStr = "ui.faction.war.occupy.same.faction.resrcPt.title";
        const string occpuySameFactionDialogMsgStr = "ui.faction.war.occupy.same.faction.resrcPt.desc";
        const string occpuyDialogConfirmStr = "ui.faction.war.occupy.dialog.confirm";
        const string occpuyDialogCancelStr = "ui.faction.war.occupy.dialog.cancel";
        
        const string occupyPlayerFightPower = "ui.faction.war.occupy.player.fight.power";
        const string occupyMyResrcPt = "ui.faction.war.occupy.my.resrcPt";
        const string fightingTipStr = "ui.faction.war.occupy.fighting.tip";
        const string inProtectTimeTipStr = "ui.faction.war.occupy.in.protect.time.tip";
        const string resrcPtColoredMyName = "ui.faction.war.resrcPt.colored.my.name";
        const string noMoreAttackCountToBuyStr = "ui.faction.war.buy.attack.consumed.out";
        /// <summary>
        /// SetStatus turns these status numbers into strings and uses them as state names on
        /// switchStatus.
        /// </summary>
        const int statusNotOccpueid = 1;
        const int statusOccpueid = 2;

        FactionWarAreaType areaType;
        int mapIndex;
        string resrcPtNameStr;
        /// <summary>
        /// occupiedTime and protectTimeLength are compared against TimeMan.Now in
        /// WithInProtectTime, so they are treated as the same unit as Now; protectTimeLength is
        /// whole seconds from config.
        /// </summary>
        long occupiedTime = 0;
        long protectTimeLength = 0;
        /// <summary>
        /// A default faction or player id means there is no occupier; several checks below compare
        /// against default.
        /// </summary>
        EnhancedFactionId factionId = default(EnhancedFactionId);
        PlayerId roleId = default(PlayerId);
        bool fighting = false;

        public void Init(FactionWarAreaType areaType, int mapIndex, int resrcPtIndex) {
            this.areaType = areaType;
            this.mapIndex = mapIndex;
            this.resrcPtIndex = resrcPtIndex;
            resrcPtNameStr = Bean<FactionWarMan>.Instance.GetResrcPtName(areaType, mapIndex, resrcPtIndex, false);
            resrcPtName.SetTextEx(resrcPtNameStr);
            // Existing click handlers are cleared first, so calling Init again on the same tile
            // does not attach the handler twice.
            UIEventUtils.ResetOnClick(resrcPtBtn);
            UIEventUtils.OnClick(resrcPtBtn, OnResrcBtnClick);
            protectTimeLength = (long) Config.factionwarconst.resrcPtProtectTime.ToTimeSpan().TotalSeconds;
        }

        public void SetContent(int status, DataFactionWarOccupiedResrcPtBrief resrcPtInfo, bool shouldPlayFX=false) {

            factionId = resrcPtInfo.occupyFactionId;
            roleId = resrcPtInfo.occupyRoleId;
            occupiedTime = resrcPtInfo.occupiedTime;
            fighting = resrcPtInfo.fighting;

            var flagIndex = Bean<FactionWarMan>.Instance.GetFlagIndex(factionId);

            flags.SetFlagIndex(flagIndex);

            SetFactionColor(flagIndex);

            var playerName = resrcPtInfo.occupyRoleName;
            // The local player's own name is wrapped in a localized format string.
            if (roleId == Bean<FactionWarMan>.Instance.RoleId) {
                playerName = Locale.L(resrcPtColoredMyName, playerName);
            }
            resrcPtOnwer.SetTextEx(playerName);

            resrcPtFight.SetTextEx(Locale.L(occupyPlayerFightPower, resrcPtInfo.fightPower));

            ConfBonus outputBonus;
            // An occupied point shows the score expected from taking it; an empty point shows its
            // configured produce, cast to int.
            if (roleId != default(PlayerId)) {
                outputBonus = new ConfBonus {
                    bonus_type = EGoodsType.GOODS_FACTION_WAR_SCORE,
                    bonus_count = Bean<FactionWarMan>.Instance.GetExpectedScore(resrcPtInfo),
                };
            }
            else {
                outputBonus = new ConfBonus {
                    bonus_type = EGoodsType.GOODS_FACTION_WAR_SCORE,
                    bonus_count = (int)Bean<FactionWarMan>.Instance.GetResrcPtProduce(areaType, mapIndex, resrcPtIndex),
                };
            }
         
            resrcPtRevenue.Show(outputBonus).SetCount(outputBonus.bonus_count);

            fightingIcon.SetActive(resrcPtInfo.fighting);

            if (JustOccpuiedByMe()) {
                flags.PlayAnim();
            }

            SetStatus(roleId != default(PlayerId) ? statusOccpueid : statusNotOccpueid);

            if (WithInProtectTime()) {
                peaceSign.SetActive(true);
                peaceCountdown.On = true;
                // Remaining protection is the length minus the time since occupation: length 3600,
                // occupied at 1000 and now 1600 give 3600 - 1600 + 1000 = 3000.
                peaceCountdown.Begin(protectTimeLength - Bean<TimeMan>.Instance.Now + resrcPtInfo.occupiedTime);
            }
            else {
                peaceSign.SetActive(false);
                peaceCountdown.On = false;
            }

            PlayFX(shouldPlayFX);
        }

        private void SetFactionColor(int flagIndex) {
            // A negative flag index selects the last configured colour as the neutral one: with 5
            // colours, -1 gives index 4.
            var colorIndex = flagIndex >= 0 ? flagIndex : Config.factionwarconst.factionColors.Length-1;
            var factionColor = Config.factionwarconst.factionColors[colorIndex];
            factionIcon.SetSpriteEx(factionColor.spriteName);
            UnityEngine.Color color;
            UnityEngine.ColorUtility.TryParseHtmlString(factionColor.colorValue, out color);
            underTone.SetColorEx(color);
        }

        void OnResrcBtnClick() {
            // Outside the war period only a notice is shown.
            if (Bean<FactionWarMan>.Instance.IsInWarringState) {
                if (roleId == Bean<FactionWarMan>.Instance.RoleId) {
                    Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L(occupyMyResrcPt)); 
                }
                else if (fighting) {
                    Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L(fightingTipStr));  
                }
                else {
                    // During protection the tap is refused unless the point belongs to the local
                    // faction and has no occupying player; that case falls through to the
                    // empty-point dialog.
                    if (WithInProtectTime()) {
                        if (factionId != Bean<FactionWarMan>.Instance.FactionId 
                            || roleId != default(PlayerId)) {
                            Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L(inProtectTimeTipStr));  
                            return;
                        }
                    }
                    else if (factionId != default(EnhancedFactionId) && roleId != default(PlayerId) && roleId != Bean<FactionWarMan>.Instance.RoleId) {
                        if (Bean<FactionWarMan>.Instance.LeftBattleCountToday <= 0) {
                            var shopItem = Bean<ShopMan>.Instance.GetShopItemById(Config.factionwarconst.attackCountShopItemId) as ConfShopHideItems;
                            // Buys left = shop limit + VIP extra - already bought. For example,
                            // limit 2, VIP extra 1 and 3 bought leave 0, so the message is shown
                            // instead of the buy window.
                            var totalBuy = shopItem.buy_limit + Bean<VIPMan>.Instance.GetShopItemBuyCount(shopItem.id, Bean<VIPMan>.Instance.GetVIPLevel());
                            var leftBuy = totalBuy - Bean<ShopMan>.Instance.GetShopItemHasBuyCount(shopItem.id);
                            if (leftBuy > 0) {
                                Bean<UIMan>.Instance.NavigateShow(new GUIShopBuyTimes.CmdMap());
                            }
                            else {
                                Singleton<VirtualUIMan>.Instance.ShowMessage(Locale.L(noMoreAttackCountToBuyStr));
                            }
                        }
                        else {
                            // Attacking a point held by the player's own faction needs
                            // confirmation before the detail window opens; a point of another
                            // faction opens it directly.
                            if (factionId == Bean<FactionWarMan>.Instance.FactionId) {
                                Singleton<VirtualUIMan>.Instance.ShowYesNoMessage(
                                Locale.L(occpuySameFactionDialogTitleStr),
                                Locale.L(occpuySameFactionDialogMsgStr),
                                Locale.L(occpuyDialogConfirmStr),
                                Locale.L(occpuyDialogCancelStr),
                                (confirm) => {
                                    if (confirm) {
                                        Bean<UIMan>.Instance.NavigateShow(
                                            new GUIFactionWarResrcPt.Cmd(areaType, mapIndex, resrcPtIndex, factionId)
                                        );
                                    }
                                });
                            }
                            else {
                                Bean<UIMan>.Instance.NavigateShow(
                                    new GUIFactionWarResrcPt.Cmd(areaType, mapIndex, resrcPtIndex, factionId)
                                );
                            }
                        }
                        // Returns so that the attack path never reaches the empty-point dialog
                        // below.
                        return;
                    }
                    Singleton<VirtualUIMan>.Instance.ShowYesNoMessage(
                    Locale.L(occpuyEmptyDialogTitleStr),
                    Locale.L(occpuyEmptyDialogMsgStr),
                    Locale.L(occpuyDialogConfirmStr),
                    Locale.L(occpuyDialogCancelStr), OnBeingOccupied);
                }
            }
            else {
                Singleton<VirtualUIMan>.Instance.ShowMessage(Locale.L(Bean<FactionWarMan>.Instance.notInWarPeroidStr));  
            }
        }

        public void SetStatus(int status) {
            // A tile with a faction shows the "1" or "2" state; a tile without a faction shows the
            // view's name state, whatever status is passed.
            if (factionId != default(EnhancedFactionId)) {
                switchStatus.SetStatus(status.ToString(), true);
            }else {
                switchStatus.SetStatus(GUIFactionWarResrcPtsView.nameStatus.ToString(), true);
            }
        }

        void OnBeingOccupied(bool attack) {
            if (attack) {
                // The position is stored before TryOccupyResrcPt, so the drop dialog opened on a
                // false result receives this point, and JustOccpuiedByMe can match it later.
                Bean<FactionWarMan>.Instance.AttackingResrcPtPosition = new DataFactionWarResrcPtPosition((int) areaType, mapIndex, resrcPtIndex);
                if (!Bean<FactionWarMan>.Instance.TryOccupyResrcPt(FactionWarMan.ResrcPtSituation.Empty)) {
                    Bean<UIMan>.Instance.NavigateShow(
                        new GUIFactionWarDropResrcPt.Cmd(FactionWarMan.ResrcPtSituation.Empty, Bean<FactionWarMan>.Instance.AttackingResrcPtPosition)
                    );
                }
            }
        }
        
        /// <summary>
        /// Matches the local faction and role ids and compares only the point index with the
        /// manager's attacking position; a null position returns false.
        /// </summary>
        bool JustOccpuiedByMe() {
            var attackingResrcPt = Bean<FactionWarMan>.Instance.AttackingResrcPtPosition;
            if (factionId == Bean<FactionWarMan>.Instance.FactionId 
                && roleId == Bean<FactionWarMan>.Instance.RoleId 
                && attackingResrcPt != null
                && attackingResrcPt.resrcPtIndex == resrcPtIndex) {
                return true;
            }
            return false;
        }

        void PlayFX(bool shouldPlay) {
            showFX.SetActive(shouldPlay);
        }

        void Update() {
            // Runs every frame. Once protection has ended the peace sign is hidden, and a point
            // with no occupying player also loses its faction, which returns the flag and colour
            // to the neutral index -1.
            if (!WithInProtectTime()) {
                peaceSign.SetActive(false);
                if (roleId == default(PlayerId)) {
                    factionId = default(EnhancedFactionId);
                    flags.SetFlagIndex(-1);
                    SetFactionColor(-1);
                }
            }
        }

        bool WithInProtectTime() {
            // Example: a point occupied at 1000 with length 3600 counts as protected while Now is
            // below 4600.
            return (Bean<TimeMan>.Instance.Now - occupiedTime) < protectTimeLength;
        }

    }
}
