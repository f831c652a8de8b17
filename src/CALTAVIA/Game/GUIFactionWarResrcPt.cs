/*
 * Detail window for one faction-war resource point, where the player can adjust troops and start a
 * battle for it. The Cmd carries the area, map, point index and the occupying faction's id, and
 * every handler reads them back through Command. On show the window requests the point's detail
 * data and subscribes UpdateWindow to the manager's detail event. UpdateWindow fills the occupant,
 * the fight-power comparison, the rival heroes and the expected score. On hide the window
 * unsubscribes and asks for the current map's data again.
 */
using UnityEngine;
using CALTAVIA.Unity;
using LANRAREL.Realm;

namespace CALTAVIA.Game {
    /// <summary>
    /// “资源分部”详情
    /// </summary>
    public class GUIFactionWarResrcPt : GUIWindow {
        // 右上关闭按钮
        public Collider closeBtn;
        // 标题
        public UILabel title;
        // 部分产出
        public UILabel scoreProduceDesc;
        // 占领信息描述
        public UILabel occupiedInfoDesc;
        // 战力对比描述
        public UILabel fightPowerVersus;
        // 敌方英雄队列描述
        public UILabel rivalHeroesDesc;
        // 敌方英雄队列
        public UIUnifiedIcon[] rivalHeroes;
        // 请求进攻可能获得的收益描述
        public UILabel revenueDesc;
        // 请求进攻可能获得的收益
        public UIUnifiedIcon[] revenues;
        // 战斗调整按钮
        public Collider battleAdjust;
        // 战斗调整按钮描述
        public UILabel battleAdjustDesc;
        // 开战按钮
        public Collider beginBattle;

        const string rivalHeroesStr = "ui.faction.war.resrcPt.rival.heroes.desc";
        const string revenueStr = "ui.faction.war.resrcPt.revenue.desc";
        const string battleAdjustStr = "ui.faction.war.resrcPt.battle.adjust";
        const string occupiedInfoStr = "ui.faction.war.resrcPt.rival.occupied.info";
        const string fightPowerVersusStr = "ui.faction.war.resrcPt.rival.fight.power.versus";
        const string noMoreAttackCountToBuyStr = "ui.faction.war.buy.attack.consumed.out";

        const string scoreProduceDescStr = "ui.faction.war.resrcPt.produce.per.hour";

        public class Cmd : CmdBase {
            public FactionWarAreaType aeraType;
            public int mapIndex;
            public int resrcPtIndex;
            public EnhancedFactionId enhancedFactionId;

            public Cmd(FactionWarAreaType areaType, int mapIndex, int resrcPtIndex, EnhancedFactionId enhancedFactionId) : base(CmdID.CmdFactionWarResrcPt) {
                aeraType = areaType;
                this.mapIndex = mapIndex;
                this.resrcPtIndex = resrcPtIndex;
                this.enhancedFactionId = enhancedFactionId;
            }
        }
        
        public Cmd Command {
            get { return GetCmd<Cmd>(); }
        }

        /// <summary>
        /// Labels and click handlers are set once, and every hero and revenue icon is hidden so
        /// that only slots filled by UpdateWindow become visible.
        /// </summary>
        protected override void OnInit() {
            InitUIDescs();
            InitUIEvent();
            ResetUIState();
        }

        void InitUIDescs() {
            rivalHeroesDesc.SetLocalTextEx(rivalHeroesStr);
            revenueDesc.SetLocalTextEx(revenueStr);
            battleAdjustDesc.SetLocalTextEx(battleAdjustStr);
        }

        void InitUIEvent() {
            UIEventUtils.OnClick(closeBtn, () => Finish());
            UIEventUtils.OnClick(battleAdjust, OnBattleAdjustBtnClick);
            UIEventUtils.OnClick(beginBattle, OnBeginBattleBtnClick);
        }

        void ResetUIState() {
            for (var index = 0; index < rivalHeroes.Length; index++) {
                rivalHeroes[index].SetActiveEx(false);
            }
            foreach (var revenue in revenues) {
                revenue.SetActiveEx(false);
            }
        }

        protected override void OnShow() {
            Bean<FactionWarMan>.Instance.CommitResrcPtDetailPanelData(Command.aeraType, Command.mapIndex, Command.resrcPtIndex);
            Bean<FactionWarMan>.Instance.OnUpdateResrcDetailPanel += UpdateWindow;
            // The hourly produce text depends only on the point's position, so it is set
            // immediately rather than waiting for the detail reply.
            scoreProduceDesc.SetTextEx(Locale.L(scoreProduceDescStr, Bean<FactionWarMan>.Instance.GetResrcPtProduce(Command.aeraType, Command.mapIndex, Command.resrcPtIndex)));
        }

        protected override void OnHide() {
            Bean<FactionWarMan>.Instance.OnUpdateResrcDetailPanel -= UpdateWindow;
            // Requesting the map data for the manager's current area and map refreshes the map
            // underneath after this window closes.
            Bean<FactionWarMan>.Instance.CommitMapPanelData(Bean<FactionWarMan>.Instance.CurAreaType, Bean<FactionWarMan>.Instance.CurMapIndex);
        }

        void OnBattleAdjustBtnClick() {
            HeroTool.OpenSwitchWarTroopDialog(BattlePositionType.Attack);
        }

        void OnBeginBattleBtnClick() {
            // Enters the faction battle dungeon with the configured PVE battle id, the point's
            // position and the server id taken from the occupying faction's enhanced id.
            Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.FactionBattle,
                Config.factionwarconst.PVEBattleId, 0, 0,
                Command.aeraType, Command.mapIndex, Command.resrcPtIndex, Command.enhancedFactionId.serverId
                );
        }

        #region ModelView

        void UpdateWindow(object sender, FactionResrcDetailPanelEventArgs e) {
            title.SetTextEx(Bean<FactionWarMan>.Instance.GetResrcPtName(Command.aeraType, Command.mapIndex, Command.resrcPtIndex, true));
            var resrcPtInfo = e.resrcPtDetail.occupiedResrcPtBrief;
            // The manager turns the occupying faction's id into a display name, which is shown
            // together with the occupying player's name.
            occupiedInfoDesc.SetTextEx(Locale.L(occupiedInfoStr, Bean<FactionWarMan>.Instance.GetFactionName(resrcPtInfo.occupyFactionId), resrcPtInfo.occupyRoleName));
            // Compares the occupant's fight power with the local player's current fight power.
            fightPowerVersus.SetTextEx(Locale.L(fightPowerVersusStr, resrcPtInfo.fightPower, Bean<FightPowerMan>.Instance.FightPower));
            var role = e.resrcPtDetail.roleInfo;
            var heroes = e.resrcPtDetail.roleInfo.heros;
            // One HeroIconViewData is reused for all heroes. Face, hair and hair colour are
            // written only for the main partner, and each hero fills the rivalHeroes slot with the
            // same index.
            HeroIconViewData heroIconData = new HeroIconViewData();
            for (int i2 = 0; i2 < heroes.Count; i2++) {
                heroIconData.isMain = heroes[i2].main_partner;
                if (heroes[i2].main_partner) {
                    heroIconData.faceId = role.face_id;
                    heroIconData.hairId = role.hair_id;
                    heroIconData.hairColorId = role.haircolor;
                }
                heroIconData.upStar = heroes[i2].star;
                heroIconData.heroId = heroes[i2].heroid;
                heroIconData.augiteId = heroes[i2].augiteId;
                rivalHeroes[i2].SetActiveEx(true);
                rivalHeroes[i2].Show(heroIconData);
            }

            // Only the first revenue slot is used; it shows the faction-war score expected from
            // taking this point.
            revenues[0].SetActiveEx(true);

            var bonusInfo = new ConfBonus {
                bonus_type = EGoodsType.GOODS_FACTION_WAR_SCORE,
                bonus_count = Bean<FactionWarMan>.Instance.GetExpectedScore(resrcPtInfo),
            };

            revenues[0].Show(bonusInfo).SetCount(bonusInfo.bonus_count);
        }

        #endregion
    }
}
