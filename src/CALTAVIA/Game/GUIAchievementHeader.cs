/*
 * Shows the player's achievement level: current points against the shown level's threshold, the
 * level icon and name, a progress slider and a reward box button. While enabled, it listens to
 * RoleMan point changes and TaskMan box award changes. A point change animates the slider from the
 * last shown value to the new one. Only one animation runs at a time, and the finish callback
 * checks again so that a change made during an animation is still shown. When no level is left to
 * show, the highest configured level appears with a full slider and no box buttons.
 */
using System.Linq;
using UnityEngine;

using CALTAVIA.Unity;

namespace CALTAVIA.Game {
public class GUIAchievementHeader: GUIView {

	public UISlider pointSlider;
	public UILabel totalPointLabel;
	public UISprite achievementIcon;
	public UILabel nowLevelLabel;
	public GameObject btnBox;
	public GameObject btnBoxCanGet;
    public UISprite vip;
	/// <summary>
	/// Start is also called from OnEnable, OnDisable and RefreshContent, because Unity runs
	/// OnEnable before Start; the flag makes the setup happen only once.
	/// </summary>
	private bool started;
	private TaskMan taskMan;
    private ConfAchievementLevel confShow = null;
    /// <summary>
    /// Point value the slider last showed or animated to; the next animation starts here.
    /// </summary>
    private int lastPoint;
    private int nowPoint;
    private bool pointAnimating;
	private bool reachedMaxLevel;

	void Start() {
		if (started) return;
		started = true;
		taskMan = Bean<TaskMan>.Instance;
		InitEvents();
        vip.SetActiveEx(false);
	}

	private void InitEvents() {
		btnBox.OnClick(OnShowTip);
		btnBoxCanGet.OnClick(OnAwardGet);
	}

	private void OnShowTip() {
        // Relies on confShow being set; both box buttons are hidden whenever it is null.
        DialogCreator.ShowAwardDialog(Locale.L("ui.achievement.dialog.title"), Locale.L(confShow.name), confShow.bonuses);
	}

	private void OnAwardGet() {
        // The level award is committed only from the dialog's callback.
        DialogCreator.ShowAwardDialog(Locale.L("ui.achievement.dialog.title"), Locale.L(confShow.name), confShow.bonuses, false, true, () =>
            taskMan.CommitAchievementPointAwardGot(confShow.level)
        );
	}

	void OnEnable() {
		Start();
		Bean<RoleMan>.Instance.OnAchievementPointChange += OnAchievementPointChange;
		taskMan.OnAchievementBoxAwardChanged += OnAchievementBoxAwardChanged;
        // Clears the animation state and refreshes with firstOpen, so the slider jumps to the
        // current value instead of animating.
        pointAnimating = false;
        reachedMaxLevel = false;
        RefreshContent(true);
	}
	
	void OnDisable() {
		Start();
		Bean<RoleMan>.Instance.OnAchievementPointChange -= OnAchievementPointChange;
		taskMan.OnAchievementBoxAwardChanged -= OnAchievementBoxAwardChanged;
	}

	private void OnAchievementPointChange() {
        RefreshContent(false, true);
	}

	private void OnAchievementBoxAwardChanged() {
		RefreshContent();
	}

	private void RefreshContent(bool firstOpen=false, bool needCheckAnimation=false) {
        Start();
		nowPoint = Bean<RoleMan>.Instance.GetAchievementPoint();
        confShow = TaskTool.UIShowAchievementLevelConf();
        if (confShow != null) {
            reachedMaxLevel = false;
            totalPointLabel.SetTextEx(string.Format("{0}/{1}", nowPoint, confShow.achievement_point));
            achievementIcon.SetSpriteEx(confShow.icon_path);
            nowLevelLabel.SetTextEx(Locale.L(confShow.level_name));
            // The box can be claimed when the points reach the threshold and that level's award
            // has not been taken. Example: 120 points against 100 with the award unclaimed shows
            // btnBoxCanGet.
            var getAward = !taskMan.HasAchievementLevelAwardGot(confShow.level) && nowPoint >= confShow.achievement_point;

            btnBox.SetActiveEx(!getAward);
            btnBoxCanGet.SetActiveEx(getAward);
        } else {
            reachedMaxLevel = true;
            // The highest level key selects the row shown when there is no further level.
            var maxLevel = Config.ReadFullDict<ConfAchievementLevel>().Keys.Max();
            var confMax = Config.ReadFullDict<ConfAchievementLevel>()[maxLevel];

            totalPointLabel.SetTextEx(string.Format("{0}/{1}", nowPoint, confMax.achievement_point));
            achievementIcon.SetSpriteEx(confMax.icon_path);
            nowLevelLabel.SetTextEx(Locale.L(confMax.level_name));

            btnBox.SetActiveEx(false);
            btnBoxCanGet.SetActiveEx(false);
        }
        if (reachedMaxLevel) {
            pointSlider.SetSliderValueEx (1);
        } else {

            if (firstOpen || !needCheckAnimation) {//首次打开或者无需检测动画
                // Dividing integer points by a float gives a fraction, e.g. 30 of 120 gives 0.25;
                // a zero threshold divides by 1 instead.
                float progress = nowPoint / (confShow.achievement_point > 0 ? confShow.achievement_point : 1f);
                pointSlider.SetSliderValueEx(progress);
                lastPoint = nowPoint;
            } else {//检测动画
                CheckPointAnimation();
            }
        }
	}

    private void CheckPointAnimation()
    {
        if (pointAnimating)
            return;

        // Fills the bar when there is no range to animate, including when lastPoint is already
        // above the threshold.
        if (reachedMaxLevel || confShow == null || confShow.achievement_point == 0 ||
            lastPoint > confShow.achievement_point) {
            pointSlider.SetSliderValueEx(1);
            return;
        }

        var previous = lastPoint / ((float)confShow.achievement_point);
        // The target stays at the previous ratio if points did not rise and is capped at 1 at the
        // threshold. Example: threshold 200, last 50, now 150 animates from 0.25 to 0.75.
        var now = nowPoint <= lastPoint ? previous : (nowPoint >= confShow.achievement_point ? 1 :
                          (nowPoint / ((float)confShow.achievement_point)));
        if (lastPoint == nowPoint) {
            pointSlider.SetSliderValueEx(now);
            pointAnimating = false;
        } else {
            var bar = new ProgressAnimation(pointSlider, previous, now);
            AnimationEventListener listener = new AnimationEventListener {
                onFinish = OnFinish
            };
            pointAnimating = true;
            bar.AddAnimationListener(listener);
            Bean<UIMan>.Instance.animationMan.AddAnim(bar);
            // lastPoint moves to the target at once, so the recheck in OnFinish only sees later
            // changes.
            lastPoint = nowPoint;
        }
    }

    private void OnFinish(AnimationEvent evt) {
        pointAnimating = false;
        CheckPointAnimation();
    }

}
}
