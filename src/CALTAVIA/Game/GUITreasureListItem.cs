/*
 * One row of the treasure list. It binds a SelectTreasureData, shows the treasure's icon, stats
 * and equipped state, and puts it into the stored slot when either button is pressed.
 * OnItemDataUpdated stores the treasure and pos that RefreshTreasure and the click handlers read.
 */
namespace CALTAVIA.Game
{
    using CALTAVIA.Unity;
    using UnityEngine;

    public class GUITreasureListItem : UIListItem
	{
		protected override void OnStart()
		{
			InitEventHandler();
		}

		private void InitEventHandler()
		{
			// The equip and change buttons share one handler; both commit this treasure to pos and
			// close the list.
			icon.OnClick(OnShowTreasureInfo);
			change_btn.OnClick(OnTreasureChange);
			equip_btn.OnClick(OnTreasureChange);
		}

		/// <summary>
		/// Opens the info window in bag mode, so no slot or put-off action is offered there.
		/// </summary>
		private void OnShowTreasureInfo()
		{
			if (treasure != null)
				TreasureTool.OpenTreasureInfoFromBag(treasure);
		}

		public void OnTreasureChange()
		{
		    Bean<TreasureMan>.Instance.CommitPutOnTreasure(treasure.uuid, pos);
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasureList);
	    }

	    /// <summary>
	    /// Rows whose data is not SelectTreasureData, or has no treasure, keep their previous
	    /// treasure and pos.
	    /// </summary>
	    public override void OnItemDataUpdated(int i, object d) {
	        base.OnItemDataUpdated(i, d);
	        var dataItem = d as GUITreasureList.SelectTreasureData;
	        if (dataItem == null)
	            return;

	        var tm = dataItem.Treasure;
            if (tm != null) {
                treasure = tm;
                pos = dataItem.Pos;
                RefreshTreasure();
            }
	    }

	    public override bool IsRightItemForData(object d) {
	        return d is GUITreasureList.SelectTreasureData;
	    }

	    private void RefreshTreasure() {
	        icon.Show(treasure.TreasureConf).SetName(Bean<TreasureMan>.Instance.GetTreasureName(treasure.uuid), UIUnifiedIcon.Kth._1);
	        
	        strengthen_label.SetActiveEx(treasure.StrengthenLevel > 1); //没强化过，不显示
	        refine_label.SetActiveEx(treasure.RefineLevel > 0); //没精炼过，不显示
	        // Equippable treasures show attack and crit from strengthen attribute descriptions 1
	        // and 2, plus level and refine text. The others show one description and blank the
	        // other labels.
	        if (Bean<TreasureMan>.Instance.IsTreasureCanEquip(treasure.uuid)) {
                attack_label.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrDesc(treasure.uuid, 1));
                crit_label.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrDesc(treasure.uuid, 2));
                strengthen_label.SetTextEx(string.Format(StringConstants.LevelTemplate, treasure.StrengthenLevel));
                refine_label.SetTextEx(Bean<TreasureMan>.Instance.GetRefineLevelDesc(treasure.uuid));
            } else {
                attack_label.SetTextEx(Bean<TreasureMan>.Instance.GetTreasureDesc1(treasure.uuid));
                crit_label.SetTextEx(string.Empty);
                strengthen_label.SetTextEx(string.Empty);
                refine_label.SetTextEx(string.Empty);
	        }

	        // Exactly one of equip and change is visible, chosen by whether any hero wears the
	        // treasure.
	        var onHero = Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(treasure.uuid);
	        equip_btn.SetActiveEx(!onHero);
	        change_btn.SetActiveEx(onHero);
            if (onHero) {
                //被装备中了，显示位置
                equip_desc_label.SetTextEx(Bean<TreasureMan>.Instance.GetTreasureEquippedOnDesc(treasure.uuid));
            } else {
                equip_desc_label.SetTextEx(string.Empty);
            }
            // The relation count depends on the target slot pos as well as the treasure.
            relation_desc.SetTextEx(Bean<TreasureMan>.Instance.GetTreasureRelationCountDesc(pos, treasure.uuid));
        }
	    
		public UIUnifiedIcon icon;
		public UILabel attack_label;
		public UILabel crit_label;
		public UILabel strengthen_label;
		public UILabel refine_label;
		public UILabel equip_desc_label;
		public UILabel relation_desc;
		public Collider equip_btn;
		public Collider change_btn;

	    /// <summary>
	    /// Set only in OnItemDataUpdated; OnShowTreasureInfo checks it for null before opening the
	    /// info window.
	    /// </summary>
	    private DataItemTreasure treasure;
	    private int pos;
	}
}
