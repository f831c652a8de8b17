/*
 * Shows the result of a hero skill level-up. GUIHeroSkillLevelUpSuccess reads its Cmd, finds the
 * hero by uuid and the skill by slot, and has two GUIHeroSkillDetail views render the level before
 * and after. A GUIHeroSkillRelation panel is shown only when a skill-breakthrough relation is
 * reported for that slot and level.
 */
using UnityEngine;
using Unique;
using Client;
using LuaInterface;
using Client.Character;
using Metadata;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	/// <summary>
	/// Skill detail.
	/// </summary>
	public class GUIHeroSkillDetail : GUIView
	{
		public UIUnifiedIcon icon;

		public UILabel addictive;

		/// <summary>
		/// Null data leaves the view unchanged. The description comes from the first non-empty of
		/// these, in order: the level-up description, the first personal attribute pack's text, the
		/// first team attribute pack's text. If all are empty, it is an empty string.
		/// </summary>
		public void SetSkillData(HeroSkillData data, int skillLevel)
		{
			if (data != null)
			{
				ConfSkill skillConf = data.Skill;
				string skillDesc = HeroUtils.GetSkillLevelupDesc(data.Hero, skillConf, skillLevel, data.IsDestinyActived);
				SkillCommonData skillLevelupData = skillConf.GetSkillCommonData(skillLevel);

				if (string.IsNullOrEmpty(skillDesc))
				{
					ConfCommonAttrSetPack[] packs = skillLevelupData != null ? skillLevelupData.personal_attrs : null;
					skillDesc = packs != null && packs.Length > 0 ? packs[0].AttrSetDesc : string.Empty;
				}

				if (string.IsNullOrEmpty(skillDesc))
				{
					ConfCommonAttrSetPack[] packs = skillLevelupData != null ? skillLevelupData.team_attrs : null;
					skillDesc = packs != null && packs.Length > 0 ? packs[0].AttrSetDesc : string.Empty;
				}

				addictive.SetTextEx(skillConf.levelupAddDesc);
				if (icon != null) icon.ShowEx(data).SetDescription(skillDesc, UIUnifiedIcon.Kth._1);
			}
		}
	}

	/// <summary>
	/// Skill level up success.
	/// </summary>
	public class GUIHeroSkillLevelUpSuccess : GUIWindow
	{
		/// <summary>
		/// heroUuid and slotIdx select the hero and the skill slot that OnShow reads.
		/// </summary>
		public class Cmd : CmdBase
		{
			public int slotIdx;
			public int skillDestLevel;
			public long heroUuid;
	
			public Cmd() : base(CmdID.CmdHeroSkillLevelUpSuccess) { }
		}	

		public GUIHeroSkillDetail last;
		public GUIHeroSkillDetail current;
		public GUIHeroSkillRelation relation;

		protected override void OnShow()
		{
			base.OnShow();

			Cmd param = GetCmd<Cmd>();
			if (param != null)
			{
				DataHero hero = Bean<HeroMan>.Instance.GetHeroFromUUID(param.heroUuid);
				if (hero != null)
				{
					HeroSkillData skillData = HeroUtils.GetSkillDataBySlotIndex(hero, param.slotIdx);
					if (skillData != null)
					{
						// The hero's data already holds the new level, so the previous one is
						// SkillLevel - 1. For example, level 4 shows 3 on the left and 4 on the
						// right.
						last.SetSkillData(skillData, skillData.SkillLevel - 1);		
						current.SetSkillData(skillData, skillData.SkillLevel);

						int relationId;
						int relationLevel;
						// Asks for a skill-breakthrough relation matching this slot and new level.
						// On success, the out values give the relation id and level for the panel.
						if (Bean<HeroMan>.Instance.GetHeroRelationLevel(hero, ConfHeroRelation.HeroRelationType.HRT_SKILL_BREAKTHROUGH, skillData.SlotIndex, skillData.SkillLevel, out relationLevel, out relationId))
						{
							relation.SetActiveEx(true);
							relation.SetRelation(relationId, relationLevel);
						}
						else
						{
							relation.SetActiveEx(false);
						}
					}
				}
				else
				{
					// 英雄已经没了
					Finish();
				}
			}
		}
	}

	public class GUIHeroSkillRelation : GUIView
	{
		public UILabel relationName;
		public UILabel desc;

		/// <summary>
		/// The title is the relation name followed by GetRomanNumber(level - 1); for example, level
		/// 3 passes 2. An unknown linkId hides this panel.
		/// </summary>
		public void SetRelation(int linkId, int level)
		{
			ConfHeroRelation relationConf = Config.Get<ConfHeroRelation>(linkId);
			if (relationConf != null)
			{
				relationName.SetTextEx(relationConf.Name + CommonTools.GetRomanNumber(level - 1));
				desc.SetTextEx(relationConf.GetAttributeDescription(level));
			}
			else
			{
				this.SetActiveEx(false);
			}
		}
	}
}
