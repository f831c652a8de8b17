/*
 * Draws one row of the treasure food list and forwards clicks on its choose button to the list
 * window. The row keeps the FoodListItem it was given and shows the treasure's icon, exp and
 * stats. It sets its own choosed flag according to the window's answer.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITreasureFoodListItem : UIListItem {
        
        public UIUnifiedIcon icon;
        public UILabel attack_label;
        public UILabel crit_label;
        public UILabel strengthen_label;
        public UILabel refine_label;
        public UILabel exp_label;
        public Collider choose_btn;
        public UISprite choose_icon;

        private GUITreasureFoodList.FoodListItem listItem;

        protected override void OnStart() {
		    InitEventHandler();
        }

        private void InitEventHandler()
        {
            choose_btn.OnClick(OnClickChoose);
        }

        /// <summary>
        /// Asks the window to add when the row is unchosen and to remove when it is chosen, then
        /// flips the flag. A refused add, when the selection is full, forces the flag back to false
        /// and shows an error, so the check mark stays off.
        /// </summary>
        private void OnClickChoose()
        {
            if(listItem != null) {
                bool getResult = listItem.OnListItemClicked(!listItem.choosed, listItem.treasure);
                listItem.choosed = !listItem.choosed;
                if(!getResult) {
                    listItem.choosed = false;
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.treasure.food.has.choosed.too.mush"));
                }
                    
                choose_icon.SetActiveEx(listItem.choosed);
            }
        }

        /// <summary>
        /// Data of any other type is ignored and the row keeps its previous item; OnConsumerRefresh
        /// runs after the row has been redrawn.
        /// </summary>
        public override void OnItemDataUpdated(int i, object d) {
            base.OnItemDataUpdated(i, d);
            if(d == null) return;
            GUITreasureFoodList.FoodListItem item = d as GUITreasureFoodList.FoodListItem;
            if(item != null) {
                listItem = item;
                RefreshTreasure();
                if(listItem.OnConsumerRefresh != null)
                    listItem.OnConsumerRefresh(this);
            }
        }

        public override bool IsRightItemForData(object d) {
            return (d is GUITreasureFoodList.FoodListItem);
        }

        private void RefreshTreasure() {
            // If the manager no longer holds the treasure, the row is left as it was.
            if(Bean<TreasureMan>.Instance.GetDataItemTreasure(listItem.treasure.uuid) == null)
                return;
            
            choose_icon.SetActiveEx(listItem.choosed);

            icon.Show(listItem.treasure.TreasureConf)
				.SetName(Bean<TreasureMan>.Instance.GetTreasureName(listItem.treasure.uuid), UIUnifiedIcon.Kth._1);
            
            // The strengthen label shows only above level 1 and the refine label only above level
            // 0; their texts are filled below.
            strengthen_label.SetActiveEx(listItem.treasure.StrengthenLevel > 1);
            refine_label.SetActiveEx(listItem.treasure.RefineLevel > 0);
            
            exp_label.SetActiveEx(true);
            exp_label.SetTextEx(string.Format(Locale.L("ui.treasure.develop.exp.contained"), 
                                              Bean<TreasureMan>.Instance.GetTreasureStrengthenExp(listItem.treasure.uuid)));
        
            // Treasures that cannot be equipped show a general description in the attack slot and
            // blank the other three labels.
            if(Bean<TreasureMan>.Instance.IsTreasureCanEquip(listItem.treasure.uuid)) {
                attack_label.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrDesc (listItem.treasure.uuid, 1));
                crit_label.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrDesc (listItem.treasure.uuid, 2));
                strengthen_label.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenLevelDesc(listItem.treasure.uuid)); 
                refine_label.SetTextEx(Bean<TreasureMan>.Instance.GetRefineLevelDesc(listItem.treasure.uuid)); 
            } else {
                attack_label.SetTextEx(Bean<TreasureMan>.Instance.GetTreasureDesc1(listItem.treasure.uuid));
                crit_label.SetTextEx("");
                strengthen_label.SetTextEx("");
                refine_label.SetTextEx("");
            }
            
        }
    }
}
