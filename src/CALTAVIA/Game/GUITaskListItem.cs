/*
 * Shows one task config as a row with its icon, its localized name prefixed by the task type, its
 * bonus icons and a go-accept button. Start binds the button once. A click auto-paths to the
 * accept NPC only for tasks accepted at an NPC, and passes 0 as the last argument.
 */
using CALTAVIA.Unity;
using CALTAVIA.Game;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUITaskListItem : UIListItem
	{
		public UISprite iconSprite;
		public UILabel nameLabel;
		public UILabel descLabel;
		public GameObject awardArea;
		public UIUnifiedIcon[] dropIcons;
		public Collider btnGoAccept;
		private bool started = false;
		private ConfTask confTask = null;
		private void Start()
		{
			if (started)
				return;
			started = true;
			InitEvents();
		}

		private void InitEvents()
		{
			UIEventUtils.ResetOnClick(btnGoAccept);
			UIEventUtils.OnClick(btnGoAccept, OnBtnGoAccept);
		}

		private void OnBtnGoAccept()
		{
			if (confTask != null && confTask.accept_type == TaskAcceptType.TASK_ACCEPT_NPC)
			{
				Bean<UIPathFindingMan>.Instance.TryNPCAutoPathFind(confTask.task_accept_npc_stage_id, confTask.task_accept_npc,false,0);
			}
		}
		public override void OnItemDataUpdated(int index, object d)
		{
			base.OnItemDataUpdated(index, d);
			// Cleared first so a row given data of another type cannot act on its previous task.
			confTask = null;
			// Data of another type leaves the row's visuals as they were.
			if (d is ConfTask)
			{
				confTask = d as ConfTask;
				RefreshAward(confTask);
				iconSprite.SetSpriteEx(confTask.icon_path);
				nameLabel.SetTextEx(TaskTypeExtension.LocaleName(confTask.task_type) + Locale.L(confTask.name));
				awardArea.SetActiveEx(false);
				btnGoAccept.SetActiveEx(true);
			}
		}

		/// <summary>
		/// The first loop fills icons up to the smaller of the bonus count and the icon count, and
		/// the second hides the rest. With 2 bonuses and 4 icons, icons 0–1 show and 2–3 hide; with
		/// 5 bonuses and 4 icons, the fifth bonus is not shown.
		/// </summary>
		private void RefreshAward(ConfTask conf)
		{
			var bonusLen = conf.bonuses.Length;
			int i = 0;
			for (; i < bonusLen && i < dropIcons.Length; i++)
			{
				var bonus = conf.bonuses[i];
				dropIcons[i].SetActiveEx(true);
				dropIcons[i].Params.ShowTip = true;
				dropIcons[i].Show(bonus);
			}
			for (; i < dropIcons.Length; i++)
			{
				dropIcons[i].SetActiveEx(false);
			}
		}
	}
}
