/*
 * Renders one tower point mission row from its first reward. It shows that reward's icon, name and
 * description along with the player's record and the required points. It marks finished missions
 * and shows the claim button only for unfinished missions whose requirement the record meets.
 * Clicking claim requests the award for the mission id stored at the last data update.
 * GetGoodsName and GetGoodsDes turn a goods type and id into localized text.
 */
using UnityEngine;
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUITowerPointMissionItem : UIListItem
    {
        public UIUnifiedIcon reward;
        public UILabel missionName;
        public UILabel missionDes;
        public GameObject hasFinish;
        public Collider getReward;
        /// <summary>
        /// Set only when a data update gets past every early return; otherwise a click still sends
        /// the previously bound id.
        /// </summary>
        int id;
        protected override void OnStart()
        {
            base.OnStart();
            // getReward is expected to be assigned, since OnStart wires its click without a null
            // check.
            getReward.OnClick(OnClickGetRewardButton);
        }

        void OnClickGetRewardButton()
        {
            Bean<TrialMan>.Instance.RequestTowerPointMissionAward(id);
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            // Data of any other type, or null, leaves the row showing its previous content.
            var castedData = d as TowerPointMissionData;
            if (castedData == null)
            {
                return;
            }
            var confData = castedData.confData;
            if (confData == null)
            {
                return;
            }
            // Only rewards[0] is displayed, so a mission needs at least one reward.
            if (confData.rewards.Length < 1)
            {
                LogMan.Crash("GUITowerPointMissionItem .OnItemDataUpdated called but ");
                return;
            }
            id = castedData.confData.id;
            // The record used both in the description and in the claim check is read from
            // TrialMan.
            long serverValue = Bean<TrialMan>.Instance.TowerPointMaxHistoricalRecord;
            var reward1 = confData.rewards[0];
            reward.Show(reward1);
            missionName.SetTextEx(Locale.L("ui_tower_point_mission_item_name_style", GetGoodsName(reward1.bonus_type, reward1.bonus_id)));
            missionDes.SetTextEx(Locale.L("ui_tower_point_mission_item_des_style",
                                          GetGoodsDes(reward1.bonus_type, reward1.bonus_id),
                                          serverValue,
                                          confData.requirePoints));
            var reached = castedData.hasFinished;
            hasFinish.SetActiveEx(reached);
            // Example: record 1200 and requirePoints 1000 make couldReach true, so an unfinished
            // mission shows the button; a record of 900 hides it.
            var couldReach = serverValue >= confData.requirePoints;
            // A finished mission hides the button even when its requirement is met, so it cannot
            // be claimed twice from this row.
            if (!reached && couldReach)
            {
                getReward.SetActiveEx(true);
            }
            else
            {
                getReward.SetActiveEx(false);
            }
        }

        /// <summary>
        /// Known currency types map to fixed locale keys. GOODS_ITEM looks up the item config and
        /// returns the literal "null" when the id is missing. Any other type returns a message
        /// naming the type.
        /// </summary>
        public static string GetGoodsName(EGoodsType type, int id)
        {
            switch (type)
            {
                case EGoodsType.GOODS_MONEY:
                    return Locale.L("ui.base.name.money");
                case EGoodsType.GOODS_CASH:
                    return Locale.L("ui.base.name.cash");
                case EGoodsType.GOODS_TOWER_MONEY:
                    return Locale.L("ui.base.name.tower.money");
                case EGoodsType.GOODS_ITEM:
                    {
                        var conf = Config.Get<ConfItem>(id);
                        if (conf == null)
                        {
                            return "null";
                        }
                        return conf.Name;
                    }
            }
            return string.Format("unexpected type {0}", type);
        }
        /// <summary>
        /// Works like GetGoodsName but for descriptions; for items, the config's desc1 is treated
        /// as a locale key and passed through Locale.L.
        /// </summary>
        public static string GetGoodsDes(EGoodsType type, int id)
        {
            switch (type)
            {
                case EGoodsType.GOODS_MONEY:
                    return Locale.L("ui.base.desc.money");
                case EGoodsType.GOODS_CASH:
                    return Locale.L("ui.base.desc.cash");
                case EGoodsType.GOODS_TOWER_MONEY:
                    return Locale.L("ui.base.desc.tower.money");
                case EGoodsType.GOODS_ITEM:
                    {
                        var conf = Config.Get<ConfItem>(id);
                        if (conf == null)
                        {
                            return "null";
                        }
                        return Locale.L(conf.desc1);
                    }
            }
            return string.Format("unexpected type {0}", type);
        }
    }
}
