/*
 * Shows a brief banner for an earned achievement or gallery entry, using the id held in
 * TaskMan.ToShowAchievementId or ToShowGalleryId, with the achievement id checked first. While the
 * banner is shown, TaskMan.IsAchievementGotBarAnimating is set. A 3.8 second timer closes the
 * banner through Finish. Hiding cancels the timer and clears both ids and the flag, and
 * destruction cancels the timer.
 */
using UnityEngine;
using CALTAVIA.Unity;

#pragma warning disable 0649

namespace CALTAVIA.Game {
public class GUIAchievementGot : GUIWindow {

    public GameObject root;
	public UISprite iconSprite;
	public UILabel nameLabel;
	public UILabel gotLabel;

	public class Cmd : CmdBase {
        public Cmd() : base(CmdID.CmdAchievementGot) { }
	}

	private Cmd Command {
		get {
			return GetCmd<Cmd>();
		}
	}

	protected override void OnInit() {
		base.OnInit();
	}

    protected override void OnShow()
    {
        base.OnShow();
        Bean<TaskMan>.Instance.IsAchievementGotBarAnimating = true;
    }

    protected override void OnBeforeDestroy() {
		Destroy();
	}

	/// <summary>
	/// Removing the wait action by its delegate keeps TimeFinish from firing after the window is
	/// gone.
	/// </summary>
	private void Destroy() {
		Bean<TimeMan>.Instance.RemoveWaitTimeAction(TimeFinish);
	}

	protected override void OnHide() {
		Destroy();
        Bean<TaskMan>.Instance.IsAchievementGotBarAnimating = false;
        Bean<TaskMan>.Instance.ToShowGalleryId = 0;
        Bean<TaskMan>.Instance.ToShowAchievementId = 0;
	}

	/// <summary>
	/// Any missing piece closes the banner at once instead of starting the timer: no root, no
	/// positive id, or an id with no config row.
	/// </summary>
	protected override void OnRefresh() {
        if(root != null)
        {
            if(Bean<TaskMan>.Instance.ToShowAchievementId > 0)
            {
                var confAchievement = Config.Get<ConfTask>(Bean<TaskMan>.Instance.ToShowAchievementId);
                if(confAchievement != null)
                {
                    nameLabel.SetTextEx(confAchievement.Name);
                    iconSprite.SetSpriteEx(confAchievement.icon_path);

                    Bean<TimeMan>.Instance.AddWaitTimeAction (3.8f, TimeFinish);
                }
                else
                {
                    Finish();
                }
            }
            else if(Bean<TaskMan>.Instance.ToShowGalleryId > 0)
            {
                var conf = Config.Get<ConfGallery>(Bean<TaskMan>.Instance.ToShowGalleryId);
                if(conf != null)
                {
                    nameLabel.SetTextEx(conf.Name);
                    iconSprite.SetSpriteEx(conf.achievement_icon_path);

                    Bean<TimeMan>.Instance.AddWaitTimeAction (3.8f, TimeFinish);
                }
                else
                {
                    Finish();
                }
            }
            else
            {
                Finish();
            }
        }
        else
        {
            Finish();
        }
	}

	private void TimeFinish () {
		Finish ();
	}
}

}
