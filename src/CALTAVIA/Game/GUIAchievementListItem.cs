/*
 * Draws one task row in the achievement list: icon, name, progress text, reward icons, and a state
 * that is finished, claimable or still open. The list view binds data through OnItemDataUpdated.
 * The row's buttons either path-find to the task's target or commit the task as finished through
 * TaskMan and play the list's finish animation. OnBtnGotAward is public so the window's tutorial
 * step can press it.
 */
using UnityEngine;

using CALTAVIA.Unity;

#pragma warning disable 0649

namespace CALTAVIA.Game {
public class GUIAchievementListItem : UILayoutViewItem {

	public UISprite iconSprite;
	public UILabel typeLabel;
	public UILabel nameLabel;
	public UILabel descLabel;
	public GameObject awardArea;
	public UIUnifiedIcon[] dropIcons;
	public GameObject[] dropIconEffects;
	public Collider btnGoPath;
	public UILabel goPathUnlockLabel;
	public GameObject getAwardArea;
	public Collider btnGetAward;
	public GameObject completeFlag;

	private bool started;
	private DataTaskItem dataTask;
	private ConfTask confTask;

	private void Start() {
		if (started) return;
		started = true;
		InitEvents();
	}

	private void InitEvents() {
		// Clearing the handlers before adding them leaves exactly one handler on each button.
		btnGoPath.ResetOnClick();
		btnGetAward.ResetOnClick();
		btnGoPath.OnClick(OnBtnPathFind);
		btnGetAward.OnClick(OnBtnGotAward);
	}

	private void OnBtnPathFind() {
		if (dataTask != null && confTask != null) {
            Bean<UIPathFindingMan>.Instance.TryPathFinding(confTask.path_find, true, confTask.id);
		}
	}

	public void OnBtnGotAward() {
		if (dataTask != null) {
			Bean<TaskMan>.Instance.CommitTaskFinish(dataTask.TaskId, false);
            AddFinishAnimation(DefaultFinishAnimation);
		}
	}

	/// <summary>
	/// The fields are cleared first, so a row bound to non-task data leaves both buttons doing
	/// nothing.
	/// </summary>
	override protected void OnItemDataUpdated(int index, object d) {
		base.OnItemDataUpdated(index, d);
        dataTask = null;
        confTask = null;
		if (d is DataTaskItem) {
			dataTask = d as DataTaskItem;
			confTask = dataTask.Conf;
            RefreshAward(confTask);
            iconSprite.SetSpriteEx(confTask.icon_path);
			typeLabel.SetTextEx("");
            // When EveryWhereShowTaskId is set, the task id is appended to the name.
            if(Bean<TaskMan>.Instance.EveryWhereShowTaskId)
                nameLabel.SetTextEx(dataTask.Name+dataTask.TaskId);
            else
                nameLabel.SetTextEx(dataTask.Name);
			descLabel.SetTextEx(TaskTool.FormatTaskProgressDesc(dataTask, string.IsNullOrEmpty(confTask.desc)? "" : Locale.L(confTask.desc)));
			awardArea.SetActiveEx (true);
			if (dataTask.TaskStatus == TaskStatus.TASK_HAS_FINISHED) {
				completeFlag.SetActiveEx(true);
				btnGoPath.SetActiveEx(false);
				getAwardArea.SetActiveEx(false);
				goPathUnlockLabel.SetTextEx("");
			} else {
				completeFlag.SetActiveEx(false);
				// The claim area shows only for a claimable award. The path button shows only when
				// the award status is TASK_AWARD_INVILID, and both branches inside that case do
				// the same thing.
				getAwardArea.SetActiveEx(dataTask.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT);
				if (dataTask.AwardType == TaskAwardStatus.TASK_AWARD_INVILID) {
					if (dataTask != null && confTask != null ) {
						btnGoPath.SetActiveEx(true);
						goPathUnlockLabel.SetTextEx("");
					} else {
						btnGoPath.SetActiveEx(true);
						goPathUnlockLabel.SetTextEx("");
					}
				} else {
					btnGoPath.SetActiveEx(false);
					goPathUnlockLabel.SetTextEx("");
				}
			}
		}
	}

	/// <summary>
	/// Fills the reward slots in order and hides the rest. The effects array may be shorter than
	/// the icons, so each effect access is bounds-checked. Example: 2 bonuses and 4 slots show
	/// slots 0 and 1 and hide 2 and 3. Bonuses beyond the slot count are not shown.
	/// </summary>
	private void RefreshAward(ConfTask conf) {
		int count = conf.bonuses.Length;
		int iconEffectCount = dropIconEffects.Length;
		int i = 0;
        for (; i < count && i < dropIcons.Length; ++i)
        {
			var bonus = conf.bonuses[i];
			dropIcons[i].SetActiveEx(true);
			dropIcons[i].Params.ShowTip = true;
			dropIcons[i].Show(bonus);
			dropIcons[i].SetText(UIUnifiedIcon.LabelUsage.Count, bonus.bonus_count.ToStringEx(), UIUnifiedIcon.Kth._1);
            if (i < iconEffectCount) {
				dropIconEffects[i].SetActiveEx(bonus.highlight);
			}
		}
		for (; i < dropIcons.Length; ++i) {
			dropIcons[i].SetActiveEx(false);
			if (i < iconEffectCount) {
				dropIconEffects[i].SetActiveEx(false);
			}
		}
	}

}

}
