/*
 * Shows the two-line name of a stage. The stage id comes from the stage unit of the first
 * animation playing for the command's template, or else from the current stage. The window closes
 * with a warning when no id is found. It can also close by itself after 2 unscaled seconds.
 */
using System.Collections.Generic;
using Client.Character;
using CALTAVIA.Fight;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {

public class GUISceneOnStage : CALTAVIA.Unity.GUIWindow {
	public class Cmd : CALTAVIA.Unity.CmdBase
	{
        public readonly Anim.Config.AnimTemplate template;
		public readonly string parameter;
        /// <summary>
        /// Set only by the bool constructor; windows opened with a template keep it false and never
        /// close by themselves.
        /// </summary>
        public readonly bool autoClose;  

        public Cmd(bool auto)
			: base(CmdID.CmdSceneOnStage)
		{
            autoClose = auto;
		}
		public Cmd(Anim.Config.AnimTemplate template, string parameter)
			: base(CmdID.CmdSceneOnStage)
		{
			this.template = template;
			this.parameter = parameter;
		}
	}

	Unique.Counter _autoCloseTimer = new Unique.Counter(2f);
	public UILabel labelTop;
	public UILabel labelBottom;
	private Anim.AnimController controller;
	
	private Cmd Command
	{
        get { return GetCmd<Cmd>(); }
    }

    protected override void _OnLateUpdate()
	{
        base._OnLateUpdate();

        if (Command != null && Command.autoClose)
        {
            if (_autoCloseTimer.IsNotExceed())
            {
                // Unscaled time, as in the MVP window; a timeScale of 0 stops the countdown.
                if (_autoCloseTimer.Increase(Time.timeScale > 0f ? Time.deltaTime / Time.timeScale : 0f))
                {
                    Finish();
                }
            }
        }
	}

	protected override void OnShow()
	{
        // Each show starts a fresh countdown.
        _autoCloseTimer.Reset();

        Anim.Config.AnimTemplate template = Command.template;
        if (template != null)
        {
            List<Anim.AnimController> controllersList = Anim.AnimManager.Instance.GetPlayingControllers(Command.template.id);
            if (controllersList.Count > 0)
                controller = controllersList[0];
            if (controller != null)
            {
                Anim.Config.AnimUnit unit = controller.Context.FindUnitWithType(Anim.Config.AnimUnitType.AnimUnitStage);
                if (unit != null)
                {
                    // The unit's id is used only if a stage template with that id exists in
                    // config.
                    Metadata.StageTemplate st = Config.Get<Metadata.StageTemplate>(unit.id);
                    if (st != null)
                    {
                        SetInfo(unit.id);
                        return;
                    }
                }
            }
        }

        int id = StageManager.Instance.CurrentStageID;
        // Only positive ids count as a stage.
        if(id>0)
        {
            SetInfo(id);
        }
        else
        {
            LogMan.Warning("无法显示Stage信息");
            Finish();
        }
	}

    private void SetInfo(int id)
    {
        // Locale keys end in the id: stage 12 reads "ui.scene.onstage.firstname.12" and
        // "ui.scene.onstage.secondname.12".
        labelTop.SetTextEx(Locale.L("ui.scene.onstage.firstname." + id));
        labelBottom.SetTextEx(Locale.L("ui.scene.onstage.secondname." + id));
    }
}

} // end namespace
