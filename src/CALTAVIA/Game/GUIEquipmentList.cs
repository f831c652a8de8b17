using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	/// <summary>
	/// 装备列表界面: the owned equipment that fits one slot of a troop hero (put on or swapped from
	/// a row), and the equipment recommended for the hero's level, which opens its obtain ways.
	/// </summary>
	public class GUIEquipmentList : GUIWindow
	{
		public class Cmd : CmdBase
		{
			public Cmd() : base(CmdID.CmdEquipmentList) { }

			public ICmdAction<GUIEquipmentList> action;
		}

		/// <summary>
		/// EquipmentPos is the flat slot being filled (numbered from 1); HeroLevel picks the
		/// recommendations; ShowOnlyAvailable leaves out equipment worn by any hero.
		/// </summary>
		public class CmdActionOpen : ICmdAction<GUIEquipmentList>
		{
			public int HeroLevel;
			public int EquipmentPos;
			public bool ShowOnlyAvailable;

			public void OnRefresh(GUIEquipmentList win)
			{
				win.Refresh(HeroLevel, EquipmentPos, ShowOnlyAvailable);
			}
		}

		/// <summary>
		/// One row of the owned list; Pos is the slot a put-on from this row targets.
		/// </summary>
		public class SelectEquipmentData
		{
			public int Pos;
			public DataItemEquipment Equipment;
		}

		public GridLayout has_layout;
		public GridLayout recommend_layout;
		public UIScrollView scroll_view;
		public VerticalLayout layout;
		public UILabel no_equipment;

		public Collider close_btn;
		public UIToggle check_box;

		private int heroLevel;
		private int equipmentPos;
		private bool showOnlyAvailable = true;

		protected override void OnInit()
		{
			close_btn.OnClick(OnCloseWindow);
			check_box.OnClick(OnClickCheckBox);
		}

		protected override void OnRefresh()
		{
			var cmd = GetCmd<Cmd>();
			if (cmd != null && cmd.action != null)
				cmd.action.OnRefresh(this);
		}

		private void Refresh(int heroLevel, int equipmentPos, bool showOnlyAvailable)
		{
			this.heroLevel = heroLevel;
			this.equipmentPos = equipmentPos;
			this.showOnlyAvailable = showOnlyAvailable;
			check_box.value = showOnlyAvailable;
			RefreshLists();
		}

		private void RefreshLists()
		{
			RefreshEquipmentHas();
			RefreshEquipmentRecommend();
			layout.Relayout();
			scroll_view.ResetPosition();
		}

		private void RefreshEquipmentHas()
		{
			ConfItemEquipment.EquipPosition position = EquipmentTool.GetEquipmentPos(equipmentPos);
			List<DataItemEquipment> equipments = Bean<EquipmentMan>.Instance.GetEquipmentByContition(e =>
				e.EquipmentConf != null && e.EquipmentConf.equip_position == position
				&& !(showOnlyAvailable && EquipmentTool.IsEquippedOnAnyHero(e.uuid)));

			var data = new List<SelectEquipmentData>();
			var scores = new Dictionary<long, int>();
			for (int i = 0; i < equipments.Count; i++)
			{
				data.Add(new SelectEquipmentData { Pos = equipmentPos, Equipment = equipments[i] });
				scores[equipments[i].uuid] = Bean<WearablesGradingMan>.Instance.CalcEquipmentScore(equipments[i]);
			}
			// Equipment worn by a hero first, then by score, highest first.
			data.Sort((l, r) =>
			{
				bool lOn = EquipmentTool.IsEquippedOnAnyHero(l.Equipment.uuid);
				bool rOn = EquipmentTool.IsEquippedOnAnyHero(r.Equipment.uuid);
				if (lOn != rOn) return lOn ? -1 : 1;
				return scores[r.Equipment.uuid].CompareTo(scores[l.Equipment.uuid]);
			});
			has_layout.SetData(new ListProvider(data));
			no_equipment.SetActiveEx(data.Count == 0);
		}

		private void RefreshEquipmentRecommend()
		{
			List<int> data = Bean<EquipmentMan>.Instance.GetEquipmentRecommends(heroLevel, EquipmentTool.GetEquipmentPos(equipmentPos));
			recommend_layout.SetData(new ListProvider(data ?? new List<int>()));
		}

		private void OnClickCheckBox()
		{
			showOnlyAvailable = check_box.value;
			RefreshLists();
		}

		private void OnCloseWindow()
		{
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEquipmentList);
		}
	}
}
