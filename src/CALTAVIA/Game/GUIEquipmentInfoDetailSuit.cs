/*
 * Shows the suit an equipment belongs to: the suit name, one icon per member piece, and a list of
 * suit bonus conditions. For a template, every member icon is darkened and no piece count is set,
 * so each condition row receives a count of 0. For an owned item, it finds the hero troop index
 * where this item is equipped, lights each member piece equipped on that same index, and counts
 * them. That count goes to every condition row, so GUIEquipmentInfoDetailSuitAttrItem can grey the
 * bonuses that are not met.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIEquipmentInfoDetailSuit : GUIView
    {
        public UILabel suit_name;
        public UIUnifiedIcon[] suits;
        public DataSetLayout layout;

        private readonly ListProvider provider = new ListProvider();

        public void OnInit()
        {
        }

        public void Refresh(ConfItemEquipment conf)
        {
            if (conf == null)
                return;
            var suitConf = Config.Get<ConfEquipmentSuit>(conf.suit_id, true);
            if (suitConf == null)
                return;
            suit_name.SetTextEx(Locale.L(suitConf.name));
            var suitIds = suitConf.suit_ids;
            if (suitIds == null)
                return;
            // Icon slots pair with suit_ids by position, so slot i shows member i.
            for (int i = 0, count = suitIds.Length; i < count; i++) {
                int tmpId = suitIds[i];
                if (suits.Length == 0)
                    continue;
                UIUnifiedIcon suit = suits[i];
                suit.Show(Config.Get<ConfItemEquipment>(tmpId, true));
                suit.SetDarkenEx(true);
            }
            var dataList = new System.Collections.Generic.List<GUIEquipmentInfoDetailSuitAttrItem.SuitDataDisplay>();
            foreach (var condition in suitConf.conditions) {
                dataList.Add(new GUIEquipmentInfoDetailSuitAttrItem.SuitDataDisplay { Conf = condition });
            }
            provider.Set(dataList, null);
            layout.SetData(provider);
        }

        public void Refresh(DataItemEquipment data)
        {
            if (data == null)
                return;
            var suitConf = Config.Get<ConfEquipmentSuit>(data.EquipmentConf.suit_id, true);
            if (suitConf == null)
                return;
            suit_name.SetTextEx(Locale.L(suitConf.name));
            // Every member is checked against this one index, so only pieces worn alongside this
            // item count toward the bonus.
            int hero = Bean<EquipmentMan>.Instance.GetEquippedHeroTroopIndex(data.uuid);
            int clots = 0;
            var suitIds = suitConf.suit_ids;
            for (int i = 0, count = suitIds.Length; i < count; i++) {
                int tmpId = suitIds[i];
                UIUnifiedIcon suit = suits[i];
                var tmpDataSuit = Config.Get<ConfItemEquipment>(tmpId, true);
                // The member that is this item's own template shows the owned instance, so its
                // icon can carry item data such as its strengthen level; other members show their
                // templates.
                if (tmpDataSuit.id == data.EquipmentConf.id)
                    suit.Show(data);
                else
                    suit.Show(tmpDataSuit);

                // Example: in a four-piece suit where the hero wears two members, clots ends at 2
                // and only those two icons are lit.
                if (EquipmentTool.IsEquippedOnHeroById(hero, tmpId)) {
                    suit.SetDarkenEx(false);
                    clots++;
                } else {
                    suit.SetDarkenEx(true);
                }
            }
            var dataList = new System.Collections.Generic.List<GUIEquipmentInfoDetailSuitAttrItem.SuitDataDisplay>();
            foreach (var condition in suitConf.conditions) {
                // Every condition gets the same piece count; each row compares it with its own
                // need_count.
                dataList.Add(new GUIEquipmentInfoDetailSuitAttrItem.SuitDataDisplay {
                    Conf = condition,
                    SuitCount = clots
                });
            }
            provider.Set(dataList, null);
            layout.SetData(provider);
        }
    }
}
