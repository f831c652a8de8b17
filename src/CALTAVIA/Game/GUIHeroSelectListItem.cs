/*
 * A row in a hero selection list that shows one hero and, through its button, either places that
 * hero into the troop or hands the hero back as the selection. OnItemDataUpdated stores the row's
 * HeroSelectData, marks whether the hero is in the troop or the assists, fills the icon, and picks
 * the button caption by the data's Type. A button click branches on the same Type. Troop rows
 * rebuild and commit the troop and assist UUID arrays, and potential rows close the list and
 * return the hero's uuid. Clicking the row itself opens the hero info dialog. Both handlers are
 * bound in OnStart.
 */
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUIHeroSelectListItem : UIListItem
    {
        #region CachedObjects
        public UIUnifiedIcon icon;
        public UnityEngine.GameObject inTroopMark;
        public UnityEngine.GameObject inAssistMark;

        public UnityEngine.GameObject btnGetInTroop;
        public UILabel btnGetInTroopLabel;
        #endregion //CachedObjects

        #region Private Fields
        /// <summary>
        /// Null until the first data update; all click handlers read the row data from here.
        /// </summary>
        private GUIHeroSelectList.HeroSelectData data;
        #endregion //Private Fields

        #region Override

        protected override void OnStart()
        {
            InitEventHandler();
        }

        public override bool IsRightItemForData(object d)
        {
            return d is GUIHeroSelectList.HeroSelectData;
        }

        public override void OnItemDataUpdated(int index, object d)
        {
            // A null d leaves data null and the row unchanged. IsRightItemForData lets only this
            // type reach the cast.
            data = (GUIHeroSelectList.HeroSelectData)d;
            if (data == null)
                return;

            bool inTroop = Bean<HeroMan>.Instance.IsInTroop(data.Hero);
            bool inAssist = Bean<HeroMan>.Instance.IsInAssists(data.Hero);
            // This matches by config id, so a troop row whose hero shares a config id with a
            // placed hero also counts as sent to battle.
            bool inTroopByCfg = Bean<HeroMan>.Instance.IsInTroopByCfgId(data.Hero.cfgId);

            inTroopMark.SetActiveEx(inTroop);
            inAssistMark.SetActiveEx(inAssist);

            // The level goes into the count label. The description is cleared here, so the Update
            // methods below only need to set it when they have a message.
            icon.Show(data.Hero)
                .SetCount(data.Hero.level)
                .SetName(data.Hero.NameColoredWithGrade)
                .SetTextEmpty(UIUnifiedIcon.LabelUsage.Description);

            bool sendToBattle = false;
            switch (data.Type)
            {
                case GUIHeroSelectList.HeroSelectData.DataType.HeroTroop:
                    // Troop rows show the switch caption when the hero, or one with the same
                    // config id, is already placed in the troop or the assists. Otherwise they
                    // show the join caption.
                    sendToBattle = inTroop || inAssist || inTroopByCfg;
                    UpdateHeroTroopData();
                    break;
                case GUIHeroSelectList.HeroSelectData.DataType.HeroPotential:
                    // A non-negative PotentialIndex means the hero already fills a potential slot.
                    // For example, 0 gives the switch caption and -1 gives the join caption.
                    sendToBattle = data.PotentialIndex >= 0;
                    UpdateHeroPotentialData();
                    break;
                default:
                    break;
            }

            string btl = sendToBattle
                    ? Locale.L("ui.hero.troop.switch")
                    : Locale.L("ui.hero.troop.get.into.troop");

            btnGetInTroopLabel.SetTextEx(btl);
        }
        #endregion //Override

        #region Private Methods

        private void UpdateHeroTroopData()
        {
            if (data.WillActiveDestiny)
            {
                // The destiny hero's name is inserted into the message. The destiny text takes
                // priority over the relation count.
                var destinyHero = Config.Get<ConfHero>(data.Hero.Conf.destiny_hero_id, true);
                icon.SetDescription(Locale.L("ui.hero.subtitle.active.destiny", destinyHero.Name));
            }
            else
            {
                // When the count is 0, the description stays empty from the clear in
                // OnItemDataUpdated.
                var count = Bean<HeroMan>.Instance.GetTroopRelationCountWillBeActive(data.Hero);
                if (count > 0)
                {
                    string message = Locale.L("ui.hero.assist.relation.item.will_active_description", count);
                    icon.SetDescription(message);
                }
            }
        }

        private void UpdateHeroPotentialData()
        {
            // The destiny text wins over the already-on text when both apply. When neither
            // applies, the description stays empty.
            if (data.WillActiveDestiny)
            {
                icon.SetDescription(Locale.L("ui.potential.select.list.active.exclusive"));
            }
            else if (data.PotentialIndex >= 0)
            {
                icon.SetDescription(Locale.L("ui.potential.select.list.already.on"));
            }
        }

        private void InitEventHandler()
        { 
            // A click anywhere on the row opens hero info. The button has its own commit handler.
            gameObject.OnClick(OnClickHeroInfo);
            btnGetInTroop.OnClick(OnClickCommitButton);
        }
        #endregion //Private Methods

        #region UIEvent

        public void OnClickCommitButton()
        {
            // Any Type other than these two cases does nothing.
            switch (data.Type)
            {
                case GUIHeroSelectList.HeroSelectData.DataType.HeroTroop:
                    OnClickGetInTroop();
                    break;
                case GUIHeroSelectList.HeroSelectData.DataType.HeroPotential:
                    OnClickGetInPotential();
                    break;
            }


        }
        private void OnClickGetInPotential()
        {
            if (data == null || data.Hero == null)
            {
                // With no hero, the list still closes and passes null instead of a uuid.
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroSelectList, null, false);
                return;
            }


            // The hero's uuid goes back to the caller as the selection result through
            // NavigateHide.
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroSelectList, data.Hero.uuid, false);
        }

        private void OnClickGetInTroop()
        {
            if (data == null || data.Hero == null)
                return;

            // These arrays are passed to GetSwitchedHeroTroop and then committed, so the commit
            // uses whatever they hold after that call.
            var troopUUIDs = Bean<HeroMan>.Instance.GetTroopHeroUUIDs().ToArray();
            var assistUUIDs = Bean<HeroMan>.Instance.GetAssistHeroUUIDs().ToArray();


            bool hasSwapedPos;
            long hmUUID, htUUID;
            // A swap is reported only when the chosen hero is already in the troop and slot
            // SelectedHeroIndex holds a hero. In that case hmUUID is the hero now in that slot and
            // htUUID is the chosen one. Otherwise both are 0.
            bool inTroop = Bean<HeroMan>.Instance.IsInTroop(data.Hero.uuid);
            var hero = Bean<HeroMan>.Instance.GetTroopHero(data.SelectedHeroIndex);
            if (inTroop && null != hero)
            {
                hasSwapedPos = true;
                hmUUID = troopUUIDs[data.SelectedHeroIndex];
                htUUID = data.Hero.uuid;
            }
            else
            {
                hasSwapedPos = false;
                hmUUID = 0;
                htUUID = 0;
            }


            // The troop is committed and the list closed only when GetSwitchedHeroTroop returns
            // true. Otherwise nothing is sent and the list stays open.
            if (HeroUtils.GetSwitchedHeroTroop(data.SelectedHeroIndex, data.Hero.uuid, troopUUIDs, assistUUIDs))
            {
                // The destiny flag is computed from the switched arrays, before the commit.
                GUIHeroTroop.IsDestinyWillActive = HeroUtils.IsDestinyInList(data.Hero.uuid, troopUUIDs, assistUUIDs);
                Bean<HeroMan>.Instance.CommitTroops(troopUUIDs, assistUUIDs, hasSwapedPos, hmUUID, htUUID);
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroSelectList, null, false);
            }
        }

        private void OnClickHeroInfo()
        {
            HeroTool.OpenHeroInfoDialog(data.Hero, UIEnums.MainMenuMode.Dungeon);
        }

        #endregion
    }
}
