/*
 * List cell for one farm assistant skill in an area, showing its icon, a chosen mark and a
 * purchase state. Bought skills appear normal. Unbought ones are darkened and show either a buy
 * indicator, when FarmMan reports the condition met, or the unmet condition text. Tapping the icon
 * shows the skill tip, and the embedded info panel is refreshed on each data update.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class UIListFarmSkillItem : UIListItem
	{
		public class FarmSkillData
		{
			public int areaId;
			public ConfFarmArea.ConfFarmAssistant conf;
			public bool chosen;
			public Action<ConfFarmArea.ConfFarmAssistant> onClick;
		}
		public UISprite icon;
		public UILabel restriction;
		public GameObject blackcover;
		public UISprite chosen;
		public GameObject Indicator;

		public GUIFarmSkillInfo info;
		
		protected override void OnStart()
		{
			base.OnStart();
			// Initializes the info panel once, before the first Refresh in OnItemDataUpdated.
			info.OnInit();
			this.icon.OnClick(this.OnIconClick);
		}

		void OnIconClick()
		{
			if (this.DataItem.data != null)
			{
				var data = this.DataItem.data as FarmSkillData;
				if (data != null)
				{
					Bean<UITipMan>.Instance.ShowFarmSkillTip(data.conf, icon.gameObject);
				}
			}

		}

		public override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			var data = d as FarmSkillData;
			if (data != null)
			{
				this.icon.SetSpriteEx(data.conf.icon);
				this.chosen.SetActiveEx(data.chosen);
				FarmAreaData areaData = Bean<FarmMan>.Instance.GetFarmAreaData(data.areaId);
				if (areaData.IsSkillBought(data.conf))
				{
					this.restriction.SetActiveEx(false);
					this.Indicator.SetActiveEx(false);
					this.icon.gameObject.SetDarkenEx(false);
				}
				else
				{
					this.icon.gameObject.SetDarkenEx(true);
					if (Bean<FarmMan>.Instance.IsBuyRestrictionIsMeet(data.conf))
					{
						this.restriction.SetActiveEx(false);
						this.Indicator.SetActiveEx(true);
					}
					else
					{
						this.Indicator.SetActiveEx(false);
						this.restriction.SetActiveEx(true);
						this.restriction.SetTextEx(GetAssistantRestriction(data.conf));
					}
				}
				info.Refresh(data.areaId, data.conf);
				
			}
		}

		public void OnSkillBuySuccess()
		{
			info.PlayBuySuccessEffect();
		}
		
		public static string GetAssistantRestriction(ConfFarmArea.ConfFarmAssistant conf)
		{
			switch (conf.condition_type)
			{
				case ConfFarmArea.AssistantConditionType.ACT_VIP_LEVEL:
					return Locale.L("ui.farm.assistant.vip.restrict.short", conf.condition_value);
				case ConfFarmArea.AssistantConditionType.ACT_PLAYER_LEVEL:
					return Locale.L("ui.farm.assistant.role.restrict.short", conf.condition_value);
				case ConfFarmArea.AssistantConditionType.ACT_DUNGEON_FINISH:
					return string.Empty;//由于 现在分布式编辑器还不支持化id到名字，为了考虑隐藏，这边也不显示名字
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
	}
}
