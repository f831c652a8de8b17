/*
 * Displays a hero's icon, name and fight power, plus three grids of attributes whose types come
 * from the base, advanced and rare arrays in Config.detailattrdisplay. OnInit creates one
 * ListProvider and one reusable DataView list per grid, each list sized to its type array. Each
 * refresh writes the current hero and the matching type into those DataViews and hands them to the
 * grid again. OnInit has to run before OnShow or OnRefresh, because the providers and lists are
 * created there. The close colliders hide the view.
 */
namespace CALTAVIA.Game
{
	using System.Collections.Generic;
	using UnityEngine;
	using CALTAVIA.Unity;

	// [来自]属性推荐 探索 展示
	public class GUIHeroDetailAttrDisplay : GUIView
	{
		#region EditorFields

		public Collider[] CloseButtons;
		public UIUnifiedIcon Icon;
		public VerticalLayout AttrList;
		public GridLayout BaseAttrs;
		public GridLayout AdvancedAttrs;
		public GridLayout RareAttrs;

	
		#endregion EditorFields

	
		#region Methods

		public void OnInit()
		{
			BaseListProvider_ = new ListProvider();
			AdvancedListProvider_ = new ListProvider();
			RareListProvider_ = new ListProvider();
			InitDataViewList(ref BaseAttrList_, Config.detailattrdisplay.base_types);
			InitDataViewList(ref AdvancedAttrList_, Config.detailattrdisplay.advanced_types);
			InitDataViewList(ref RareAttrList_, Config.detailattrdisplay.rare_types);

			// 注册响应函数
			for (int i = 0; i < CloseButtons.Length; ++i)
				UIEventUtils.OnClick(CloseButtons[i], OnClickClose);
		}

		/// <summary>
		/// Only empty DataViews are allocated here; hero and type are written on each refresh. The
		/// list length therefore matches attr_types, so four base types give four entries.
		/// </summary>
		void InitDataViewList(ref List<GUIHeroDetailAttrDisplayListItem.DataView> list, RealAttributeType[] attr_types)
		{
			int count = attr_types.Length;
			list = new List<GUIHeroDetailAttrDisplayListItem.DataView>(count);
			
			// Construct the list
			for (int i = 0; i < count; ++i)
				list.Add(new GUIHeroDetailAttrDisplayListItem.DataView());
		}

		void OnDestroy()
		{
			this.BaseListProvider_ = null;
			this.AdvancedListProvider_ = null;
			this.RareListProvider_ = null;

			// 移除响应函数
			for (int i = 0; i < CloseButtons.Length; ++i)
				UIEventUtils.ResetOnClick(CloseButtons[i]);
		}

		public void OnShow(DataHero hero)
		{
			// A null hero hides the view instead of refreshing it.
			bool actived = hero != null;
			this.SetActiveEx(actived);

			if (actived)
				OnRefresh(hero);
		}

		public void OnRefresh(DataHero hero)
		{
			// Refreshing is skipped while the view is inactive, so a hero passed while hidden is
			// not shown; OnShow activates the view first.
			if (hero == null || !this.GetActiveSelfEx())
				return;

			Hero_ = hero;

			// 角色基础属性
			Icon.Show(hero)
				.SetName(hero.NameColoredWithGrade, UIUnifiedIcon.Kth._1)
				.SetCount(hero.FightPower, UIUnifiedIcon.Kth._1);
			RefreshBaseAttributes();
			RefreshAdvancedAttributes();
			RefreshRareAttributes();
			
			// Relayout runs after all three grids are filled, so the vertical stack is measured
			// with their new contents.
			AttrList.Relayout();


		}
		
		void OnClickClose()
		{
			this.SetActiveEx(false);
		}
		#endregion Methods

		
		#region PrivateMethods
		
		void RefreshBaseAttributes()
		{
			FillAttributesData(BaseAttrs, BaseListProvider_, BaseAttrList_, Config.detailattrdisplay.base_types);
		}

		void RefreshAdvancedAttributes()
		{
			FillAttributesData(AdvancedAttrs, AdvancedListProvider_, AdvancedAttrList_, Config.detailattrdisplay.advanced_types);
		}

		void RefreshRareAttributes()
		{
			FillAttributesData(RareAttrs, RareListProvider_, RareAttrList_, Config.detailattrdisplay.rare_types);
		}

		/// <summary>
		/// The list is indexed by position in attr_types, which relies on it having been sized from
		/// the same array in OnInit. A null list, as before OnInit, makes this a no-op.
		/// </summary>
		void FillAttributesData(GridLayout layout, ListProvider provider, List<GUIHeroDetailAttrDisplayListItem.DataView> list, RealAttributeType[] attr_types)
		{
			if (list == null || attr_types == null)
				return;

			int count = attr_types.Length;
			for (int i = 0; i < count; ++i)
			{
				GUIHeroDetailAttrDisplayListItem.DataView dataView = list[i];

				dataView.Hero = Hero_;
				dataView.AttrType = attr_types[i];
			}

			provider.Set(list, null);
			layout.SetData(provider);
		}

		#endregion

		
		#region Fields
		
		ListProvider BaseListProvider_;
		ListProvider AdvancedListProvider_;
		ListProvider RareListProvider_;
		List<GUIHeroDetailAttrDisplayListItem.DataView> BaseAttrList_;
		List<GUIHeroDetailAttrDisplayListItem.DataView> AdvancedAttrList_;
		List<GUIHeroDetailAttrDisplayListItem.DataView> RareAttrList_;

		DataHero Hero_;
		#endregion Fields
		
	}
}
