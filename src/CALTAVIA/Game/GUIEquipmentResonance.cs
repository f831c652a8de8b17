/*
 * Shows one hero's equipment strengthen resonance. The open command carries a hero index, and
 * OnRefresh hands the window to that command's action. Refresh then reads the resonance level and
 * its configs from EquipmentMan, fills the current and next attribute labels, and sets every
 * equipment slot against the level it is measured by.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	/// <summary>
	/// 装备共鸣界面: the strengthen resonance of one troop hero's equipment — the level reached
	/// (the lowest among the slots), its attributes, the next level's attributes and how far each
	/// worn equipment is from it.
	/// </summary>
	public class GUIEquipmentResonance : GUIWindow
	{
		public class Cmd : CmdBase
		{
			public Cmd() : base(CmdID.CmdEquipmentResonance) { }

			public ICmdAction<GUIEquipmentResonance> action;
		}

		public class CmdActionOpen : ICmdAction<GUIEquipmentResonance>
		{
			public int HeroIndex;

			public void OnRefresh(GUIEquipmentResonance win)
			{
				win.Refresh(HeroIndex);
			}
		}

		public GUIEquipmentResonanceSuitItem[] equips;
		public UILabel current_level_label;
		public UILabel current_attrs_label;
		public UILabel next_level_label;
		public UILabel next_attrs_label;
		public GameObject next_root;
		public Collider close_btn;

		protected override void OnInit()
		{
			close_btn.OnClick(OnCloseWindow);
			// Each slot item is initialised once here, before any Refresh calls SetEquipment on
			// it.
			for (int i = 0; i < equips.Length; i++)
				equips[i].Init();
		}

		protected override void OnRefresh()
		{
			var cmd = GetCmd<Cmd>();
			// Without an action nothing is redrawn, so the labels keep their previous text.
			if (cmd != null && cmd.action != null)
				cmd.action.OnRefresh(this);
		}

		private void Refresh(int heroIndex)
		{
			EquipmentMan man = Bean<EquipmentMan>.Instance;
			int level = man.GetEquipmentResonanceLv(heroIndex);
			// Level 0 has no current row, so the current attributes label is left empty.
			ConfEquipmentStrengthenResonance current = level > 0 ? man.GetEquipmentResonanceConfWithResonanceLv(level) : null;
			ConfEquipmentStrengthenResonance next = man.GetEquipmentResonanceConfWithResonanceLv(level + 1);
			// A row returned for level + 1 that is not above the current level is dropped. This
			// hides the whole next section, just as a missing row does.
			if (next != null && next.resonance_lv <= level)
				next = null;

			current_level_label.SetTextEx(level.ToString());
			current_attrs_label.SetTextEx(current != null ? AttributesTool.FormatCommonAttrSetPackDesc(current.resonance_attrs, false, " ", 1) : string.Empty);

			next_root.SetActiveEx(next != null);
			if (next != null)
			{
				next_level_label.SetTextEx(next.resonance_lv.ToString());
				next_attrs_label.SetTextEx(AttributesTool.FormatCommonAttrSetPackDesc(next.resonance_attrs, false, " ", 1));
			}

			// Each slot shows its equipment's strengthen level against the next level's need.
			int shownLevel = next != null ? next.resonance_lv : level;
			// Example: at level 3 with a level 4 row, every slot is compared with 4; with no next
			// row, it is compared with 3. Slots past the per-hero equipment count get no equipment
			// and are hidden.
			for (int i = 0; i < equips.Length; i++)
			{
				DataItemEquipment equipment = i < Config.equipconst.equipment_count_per_hero_pos
					? man.GetDataItemEquipmentOfPos(man.GetPosIndex(heroIndex, i)) : null;
				equips[i].SetActiveEx(equipment != null);
				equips[i].SetEquipment(equipment);
				equips[i].RefreshWithSpecificResonanceLv(shownLevel);
			}
		}

		private void OnCloseWindow()
		{
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEquipmentResonance);
		}
	}
}
