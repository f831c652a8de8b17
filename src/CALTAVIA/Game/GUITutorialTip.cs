/*
 * Timed tutorial tip: it shows a step's localized text, can pause the stage, and closes itself
 * when the step's time is up. OnShow sets the hide deadline, and OnRefresh writes the text and
 * pauses stage and animation if the step asks for it. Update watches the deadline, then resumes
 * with the same flags and reason, reports the step to TutorialMan and finishes the window.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;
using CALTAVIA.Fight;

namespace CALTAVIA.Game
{
	public class GUITutorialTip : GUIWindow
	{
		new public class Cmd : CmdBase
		{
			public Cmd() : base(CmdID.CmdTutorialTip)
			{
			}
			
			/// <summary>
			/// Chains to the parameterless constructor so the command ID is set before the step
			/// fields.
			/// </summary>
			public Cmd(ConfTutorialStep.ConfTutorialStepShow stepShow, int tutorialId, int tutorialStepIndex) : this()
			{
				this.stepShow = stepShow;
				this.tutorialId = tutorialId;
				this.tutorialStepIndex = tutorialStepIndex;
			}
			
			public ConfTutorialStep.ConfTutorialStepShow stepShow;
			public int tutorialId;
			public int tutorialStepIndex;
		}

		public UILabel info;

		private Cmd Command { get { return GetCmd<Cmd>(); }}

		/// <summary>
		/// Time.time deadline for hiding; -1 means no hide is pending.
		/// </summary>
		private float timeToHide = -1f;

		protected override void OnShow()
		{
			base.OnShow();

			// E.g. shown at Time.time 12 with a step time of 3 closes at 15.
			timeToHide = Time.time + Command.stepShow.time;
		}

		protected override void OnRefresh()
		{
			base.OnRefresh();

			info.SetTextEx(Locale.L(Command.stepShow.desc));

			// The pause is undone in Update with the same flags and reason.
			if (Command.stepShow.pause)
			{
				StagePausePolicy.Type blockType = StagePausePolicy.Type.Stage | StagePausePolicy.Type.Anim;
				Singleton<StagePausePolicy>.Instance.Pause(blockType, StagePausePolicy.Reason.Tutorial);
			}
		}

		private void Update()
		{
			// The deadline is reset first, so the close sequence runs only once.
			if (timeToHide > 0 && timeToHide < Time.time)
			{
				timeToHide = -1f;

				if (Command.stepShow.pause)
				{
					StagePausePolicy.Type blockType = StagePausePolicy.Type.Stage | StagePausePolicy.Type.Anim;
					Singleton<StagePausePolicy>.Instance.Resume(blockType, StagePausePolicy.Reason.Tutorial);
				}

				Bean<TutorialMan>.Instance.TryFinishSpecialTutorialStep(
					Command.tutorialId,
					Command.tutorialStepIndex,
					false);

				Finish();
			}
		}
	}
}
