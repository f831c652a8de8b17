using System.Collections.Generic;
using CALTAVIA.Unity;
using LANRAREL.Realm;
using UnityEngine;

namespace CALTAVIA.Game
{
	/// <summary>
	/// 英雄十连抽结果界面: the heroes one multiple draw gave, one icon each in draw order, and the
	/// bonus the draw added; finishes when closed.
	/// </summary>
	public class GUIHeroLotteryResultList : GUIWindow
	{
		public class Cmd : CmdBase
		{
			public Cmd() : base(CmdID.CmdHeroLotteryResultList) { }

			public ICmdAction<GUIHeroLotteryResultList> action;
		}

		public class CmdActionOpenResultList : ICmdAction<GUIHeroLotteryResultList>
		{
			public TaskHeroLottery.LotteryMode mode;
			public List<GHero> heroes;
			public ConfBonus bonus;

			public void OnRefresh(GUIHeroLotteryResultList win)
			{
				win.Refresh(new HeroLotteryResultListModel { mode = mode, heroes = heroes, harmoniousBonus = bonus });
			}
		}

		/// <summary>
		/// One step of the result list: the index-th hero of the draw.
		/// </summary>
		public class StepData
		{
			public int Index;
			public GHero Hero;
		}

		public UIUnifiedIcon[] hero_icons;
		public UILabel bonus_label;
		public Collider close_btn;

		protected override void OnInit()
		{
			close_btn.OnClick(OnClickClose);
		}

		protected override void OnRefresh()
		{
			var cmd = GetCmd<Cmd>();
			if (cmd != null && cmd.action != null)
				cmd.action.OnRefresh(this);
		}

		private void Refresh(HeroLotteryResultListModel model)
		{
			int count = model.heroes != null ? model.heroes.Count : 0;
			for (int i = 0; i < hero_icons.Length; i++)
			{
				ConfHero conf = i < count ? Config.Get<ConfHero>(model.heroes[i].heroid) : null;
				hero_icons[i].SetActiveEx(conf != null);
				if (conf != null)
					hero_icons[i].Show(conf);
			}

			ConfBonus bonus = model.harmoniousBonus;
			bonus_label.SetActiveEx(bonus != null);
			if (bonus != null)
				bonus_label.SetTextEx(Locale.L("ui.hero.lottery.reward.get", ItemMan.BonusToString(bonus.bonus_type, bonus.bonus_count, bonus.bonus_id)));
		}

		private void OnClickClose()
		{
			Finish();
		}
	}
}
