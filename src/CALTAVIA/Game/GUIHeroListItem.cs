/*
 * Draws one list row for a DataHero: icon, name, level, qualification, a note on an active destiny
 * hero, marks for troop and assist membership, and four function buttons. Each button opens hero
 * info on its own tab. The buttons are wired once in OnStart, and each data update stores the hero
 * the handlers use, so a click before any update does nothing. The level-up and star-up buttons
 * are hidden for the main hero.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIHeroListItem : CALTAVIA.Unity.UIListItem
	{
		public UIUnifiedIcon UnifiedIcon;

		public UILabel hero_name;
		public UILabel level;
		public UILabel qualification;
		public GameObject inTroopMark;
		public GameObject inAssistMark;

		/// <summary>
        /// 功能按钮
        /// </summary>
        public UIFunctionButton btnFucn;

		/// <summary>
		/// 激活缘分
		/// </summary>
		public UILabel heroDestiny;

		/// <summary>
		/// Set only by OnItemDataUpdated; it stays null until the first DataHero arrives.
		/// </summary>
		DataHero hero;

		protected override void OnStart()
		{
			btnFucn.SetActiveEx(true);
			InitEventHandler();
		}

		void InitEventHandler()
        {
            btnFucn.OnInit();
            // Slot numbers 0 to 3 must match the SetBtnVisible indices in OnItemDataUpdated, so
            // reordering a slot means changing both places.
            btnFucn.SetBtnFunc(0, OnClickHeroEvolve,    ModuleName.MODULE_HERO_EVOLVE);
            btnFucn.SetBtnFunc(1, OnClickHeroLevelUp,   ModuleName.MODULE_HERO_LEVELUP);
            btnFucn.SetBtnFunc(2, OnClickHeroBreak,     ModuleName.MODULE_HERO_SKILL_LEVELUP);
            btnFucn.SetBtnFunc(3, OnClickHeroStarUp,    ModuleName.MODULE_NAME_HERO_STAR_UP);
		}

		private void LoadHeroSceneModel()
		{
        }

		void OnClickHeroLevelUp()
		{
			if(hero == null)return;
			LoadHeroSceneModel();
			// dataItem.index passes this row's position, together with the full hero sequence.
			HeroTool.OpenHeroInfo(hero, GUIHeroInfo.HeroInfoTab.LevelUp, GUIHeroInfo.HeroSequence.All, dataItem.index, 0, true);
		}

		void OnClickHeroStarUp()
		{
			if(hero == null)return;
			LoadHeroSceneModel();
			HeroTool.OpenHeroInfo(hero, GUIHeroInfo.HeroInfoTab.StarUp, GUIHeroInfo.HeroSequence.All, dataItem.index, 0, true);
		}

		void OnClickHeroEvolve()
		{
			if(hero == null)return;
			LoadHeroSceneModel();
			HeroTool.OpenHeroInfo(hero, GUIHeroInfo.HeroInfoTab.Evolve, GUIHeroInfo.HeroSequence.All, dataItem.index, 0, true);
		}

		void OnClickHeroBreak()
		{
			if(hero == null)return;
			LoadHeroSceneModel();
			// The button named Break opens the Skill tab, matching slot 2's skill level-up module.
			HeroTool.OpenHeroInfo(hero, GUIHeroInfo.HeroInfoTab.Skill, GUIHeroInfo.HeroSequence.All, dataItem.index, 0, true);
		}

		public override bool IsRightItemForData(object d)
		{
			return d is DataHero;
		}

		public override void OnItemDataUpdated(int index, object d)
		{	
			//在功能按钮还未加载成功，就回收 会出现为null
			if(btnFucn == null || UnifiedIcon == null) return;

			// 关闭之前的动画
			btnFucn.SetClosing();

			base.OnItemDataUpdated(index, d);

			// IsRightItemForData accepts only DataHero; the direct cast throws on any other type,
			// while null returns after base has already run.
			DataHero v = (DataHero)d;
			if (v == null) return;

			hero = v;

			inTroopMark.SetActiveEx(Bean<HeroMan>.Instance.IsInTroop(v));
			inAssistMark.SetActiveEx(Bean<HeroMan>.Instance.IsInAssists(v));
			
			btnFucn.SetBtnVisible(0, true);
			// Slots 1 (level-up) and 3 (star-up) are hidden when the uuid belongs to the main
			// hero.
			btnFucn.SetBtnVisible(1, !Bean<HeroMan>.Instance.IsMain(v.uuid));
			btnFucn.SetBtnVisible(2, true);
			btnFucn.SetBtnVisible(3, !Bean<HeroMan>.Instance.IsMain(v.uuid));

			DataHero d2 = Bean<HeroMan>.Instance.FindDestinyHeroInTroopOrAssist(v);
			// Gives an empty description unless a destiny hero is in the troop or assists; then
			// the localized text includes that hero's name.
			string hactive = d2 != null ? Locale.L("ui.hero.subtitle.active.destiny", d2.Name) : string.Empty;

			UnifiedIcon
				.Show(v)
				.SetName(v.NameColoredWithGrade, UIUnifiedIcon.Kth._1)
				.SetCount(v.level, UIUnifiedIcon.Kth._1)
				.SetDescription(hactive, UIUnifiedIcon.Kth._1)
				.SetText(UIUnifiedIcon.LabelUsage.Custom0, v.Qualification.ToString(), UIUnifiedIcon.Kth._1);
		}
	}
}
