/*
 * Gives UIUnifiedIcon null-tolerant, chainable helpers. Each returns the icon it was given and
 * does nothing when the icon or its main data argument is null. The ShowEx overloads call the
 * icon's Show for one kind of config or runtime data, then set a name and often a count.
 * Configured items take their count live from ItemMan, and runtime data objects use their own
 * count field. Costs and bonuses show configured amounts unless a fraction is asked for.
 */
using System;
using System.Linq;
using Client.Character;
using UnityEngine;

namespace CALTAVIA.Game
{
	using UnityEngine;

	/// <summary>
	/// 统一展示模块中部分功能包装性的封装
	/// </summary>
	public static class UIUnifiedIconExtension
	{
		/// <summary>
		/// Extension of `UIUnifiedIcon.SetDarken`
		/// </summary>
		public static UIUnifiedIcon SetDarkenEx(this UIUnifiedIcon icon, bool is_darken)
		{
			// Returning the icon even when null lets a chain of Ex calls go on without checks.
			if (icon != null) icon.SetDarken(is_darken);
			return icon;
		}

		/// <summary>
		/// Extension of `UIUnifiedIcon.SetActive`
		/// </summary>
		public static UIUnifiedIcon SetActiveEx(this UIUnifiedIcon icon, bool is_active)
		{
			if (icon != null) icon.SetActive(is_active);
			return icon;
		}

		/// <summary>
		/// Extension of `UIUnifiedIcon.SetAlpha`
		/// </summary>
		public static UIUnifiedIcon SetAlphaEx(this UIUnifiedIcon icon, float alpha)
		{
			if (icon != null) icon.SetAlpha(alpha);
			return icon;
		}

		public static UIUnifiedIcon SetOnClick(this UIUnifiedIcon icon, LuaInterface.LuaFunction func)
		{
			// Each call adds another handler, so two calls run func twice per click; ResetOnClick
			// clears them. func itself is not checked and is only called when a click happens.
			if (icon != null) icon.OnClickIcon += () => func.Call();
			return icon;
		}

		public static UIUnifiedIcon ResetOnClick(this UIUnifiedIcon icon)
		{
			if (icon != null) icon.ResetClickEvent();
			return icon;
		}

		/// <summary>
		/// Live count of an item id from ItemMan; the ShowEx overloads for configured items pass
		/// their id here.
		/// </summary>
		private static int GetCount(int item_id)
		{
			return Bean<ItemMan>.Instance.GetItemCountByID(item_id);
		}

		/// <summary>
		/// The currency count is a long.
		/// </summary>
		private static long GetCount(EGoodsType goods_type)
		{
			return Bean<CurrencyMan>.Instance.GetCurrencyCount(goods_type);
		}

		/// <summary>
		/// Show conf cost to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfCost data)
		{
			if (icon == null || data == null) return icon;
			icon.Show(data).SetName(data.NameWithColor);
			// In Fraction mode the label shows owned over required. For example, 3 owned and a
			// cost of 5 gives SetCount(3, 5); in any other mode only the configured 5 is shown.
			if (icon.Params.CountDisplayMode == UIUnifiedIcon.CountDisplayMode.Fraction)
				icon.SetCount(Bean<ItemMan>.Instance.GetItemCostOwnedCount(data), data.cost_count);
			else
				icon.SetCount(data.cost_count);//道具消耗只显示配置值
			return icon;
		}

		/// <summary>
		/// Show conf bonus to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfBonus data)
		{
			// Shows the configured bonus amount, not what the player owns.
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor).SetCount(data.bonus_count);
			return icon;
		}

		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, DataAward data)
		{
			// Uses the award's own num.
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor).SetCount(data.num);
			return icon;
		}

		/// <summary>
		/// Show conf currency to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfCurrency data)
		{
			// Currencies use the plain Name and the player's current balance from CurrencyMan.
			if (icon != null && data != null)
				icon.Show(data).SetName(data.Name).SetCount(Bean<CurrencyMan>.Instance.GetCurrencyCount(data.type));
			return icon;
		}

		/// <summary>
		/// Show conf pet to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfPet data)
		{
			// Pets get only a name; no count is set here.
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor);
			return icon;
		}

		/// <summary>
		/// Show conf item to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfItem data)
		{
			// The count comes live from ItemMan by id, so it reflects the player's stock at call
			// time, not a configured amount.
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor).SetCount(GetCount(data.id));
			return icon;
		}

		/// <summary>
		/// Show conf hero to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfHero data)
		{
			// Like pets, heroes get only a name.
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor);
			return icon;
		}

		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfEidolon data)
		{
			// Uses the plain Name rather than a colored one.
			if (icon != null && data != null)
				icon.Show(data).SetName(data.Name);
			return icon;
		}

		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfTitle data)
		{
			// Same as the eidolon overload: plain Name, no count.
			if (icon != null && data != null)
				icon.Show(data).SetName(data.Name);
			return icon;
		}

		/// <summary>
		/// Show conf item gem to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfItemGem data)
		{
			// Gems from config get a name and no count.
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor);
			return icon;
		}

		/// <summary>
		/// Show conf item magic to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfItemMagic data)
		{
			// Live stock count by id, as for ConfItem; the treasure, equipment and fragment
			// overloads below follow the same pattern.
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor).SetCount(GetCount(data.id));
			return icon;
		}

		/// <summary>
		/// Show conf item treasure to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfItemTreasure data)
		{
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor).SetCount(GetCount(data.id));
			return icon;
		}

		/// <summary>
		/// Show conf item equipment to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfItemEquipment data)
		{
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor).SetCount(GetCount(data.id));
			return icon;
		}


		/// <summary>
		/// Show conf item pet fragment to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfItemPetFragment data)
		{
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor).SetCount(GetCount(data.id));
			return icon;
		}

		/// <summary>
		/// Show conf item hero fragment to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfItemHeroFragment data)
		{
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor).SetCount(GetCount(data.id));
			return icon;
		}

		/// <summary>
		/// Show conf item treasure fragment to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfItemTreasureFragment data)
		{
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor).SetCount(GetCount(data.id));
			return icon;
		}

		/// <summary>
		/// Show conf item equipment fragment to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfItemEquipmentFragment data)
		{
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor).SetCount(GetCount(data.id));
			return icon;
		}

		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, DataItem data)
		{
			// Runtime items show the count stored on the data object rather than a fresh lookup.
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor).SetCount(data.count);
			return icon;
		}

		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, DataLuckyBoardChangeCard data)
		{
			// Only Show is called; name and count are left untouched.
			if (icon != null && data != null)
				icon.Show(data);
			return icon;
		}


		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, DataHero data,bool useOwnerName)
		{
			// useOwnerName picks OwnerNameColoredWithGrade; otherwise NameColoredWithGrade is
			// used.
			if (icon != null && data != null)
				icon.Show(data).SetName(useOwnerName ? data.OwnerNameColoredWithGrade : data.NameColoredWithGrade);
			return icon;
		}

		/// <summary>
		/// Show data hero to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, DataHero data)
		{
			// Passing false keeps the plain grade-colored name; a null icon or data is handled by
			// the overload called.
			return icon.ShowEx(data, false);
		}

		/// <summary>
		/// Show conf home land decoration base to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfHomeLandDecorationBase data)
		{
			// Decorations blank the count label through SetTextEmpty instead of showing a number.
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor)
					.SetTextEmpty(UIUnifiedIcon.LabelUsage.Count);
			return icon;
		}

		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, DataEidolon data)
		{
			// Runtime eidolons use the plain Name, as their config does.
			if (icon != null && data != null)
				icon.Show(data).SetName(data.Name);
			return icon;
		}



		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, DataItemGem data)
		{
			// The count label carries the gem's Level rather than a quantity.
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor).SetCount(data.Level);
			return icon;
		}

		/// <summary>
		/// Show data item magic to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, DataItemMagic data)
		{
			// The magic, treasure, equipment and fragment data overloads here all use the stored
			// count field.
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor).SetCount(data.count);
			return icon;
		}

		/// <summary>
		/// Show data item treasure to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, DataItemTreasure data)
		{
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor).SetCount(data.count);
			return icon;
		}

		/// <summary>
		/// Show data item equipment to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, DataItemEquipment data)
		{
			// Equipment uses ShowNameWithColor instead of NameWithColor.
			if (icon != null && data != null)
				icon.Show(data).SetName(data.ShowNameWithColor).SetCount(data.count);
			return icon;
		}

		/// <summary>
		/// Show data item hero fragment to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, DataItemHeroFragment data)
		{
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor).SetCount(data.count);
			return icon;
		}

		/// <summary>
		/// Show data item treasure fragment to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, DataItemTreasureFragment data)
		{
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor).SetCount(data.count);
			return icon;
		}

		/// <summary>
		/// Show data item equipment fragment to icon
		/// </summary>
		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, DataItemEquipmentFragment data)
		{
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor).SetCount(data.count);
			return icon;
		}

		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfLuckyBoardBonus data)
		{
			// Always shows 0 and sets no name.
			if (icon != null && data != null)
				icon.Show(data).SetCount(0);
			return icon;
		}

		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, HeroSkillData data)
		{
			if (icon != null && data != null)
				icon.Show(data).SetName(data.Skill.Name).SetCount(Math.Max(1, data.SkillLevel));
			return icon;
		}

		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, DataPetIconView	data)
		{
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor).SetCount(Math.Max(1, data.level));
			return icon;
		}

		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, DataCharacterSkin data, DataHero data2, bool useOwnerName)
		{
			// Only icon and data are checked; the name is read from data2, so data2 must be
			// non-null too.
			if(icon != null && data != null)
				icon.Show(data,data2).SetName(useOwnerName ? data2.OwnerNameColoredWithGrade : data2.NameColoredWithGrade);
			return icon;
		}

		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, DataCharacterSkin data, DataHero data2)
		{
			// Defaults to the plain grade-colored hero name.
			return ShowEx(icon, data, data2, false);
		}

		public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfFarmArea.ConfFarmAssistant data)
		{
			if (icon != null && data != null)
				icon.Show(data).SetName(Locale.L(data.name)).SetDescription(Locale.L(data.desc));
            return icon;
		}

        public static UIUnifiedIcon ShowEx(this UIUnifiedIcon icon, ConfSkill data)
        {
            // Only Show is called; no name or count is set.
            if(icon != null && data != null)
                icon.Show(data);
            return icon;
        }

		public static UIUnifiedIcon ShowFractionEx(this UIUnifiedIcon icon, ConfCost data)
		{
			// Always shows owned over required, whatever the icon's CountDisplayMode.
			if (icon != null && data != null)
				icon.Show(data).SetName(data.NameWithColor)
					.SetCount(Bean<ItemMan>.Instance.GetItemCostOwnedCount(data), data.cost_count);
			return icon;
		}

		public static UIUnifiedIcon ShowIconSpriteEx(this UIUnifiedIcon icon, string path)
		{
			// A null or empty path leaves the current sprite as it is.
			if (icon != null && !string.IsNullOrEmpty(path))
				icon.ShowIconSprite(path);
			return icon;
		}

	}
}
