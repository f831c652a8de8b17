/*
 * Tutorial dialogue window that types a localized sentence onto the label one character at a time
 * in late update. A click on the lock background only sets a flag, which the next late update
 * reads. A click while the sentence is still typing reveals the full text at once. A click after
 * the sentence is complete tells TutorialMan to finish the tutorial step and closes the window.
 * wordShowedCount doubles as a state marker: -1 means the sentence is complete.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITutorialConversation : GUIWindow {
	 	public UISprite icon;
        public UILabel talker_name;
        public UILabel info;
        public Collider btnNext;
          
        //显示字
        private string word;
		
		#region cmd
		
		public class Cmd : CmdBase {
            /// <summary>
            /// Carries the localization key of the sentence in desc, along with the tutorial and
            /// step ids to finish on the last click.
            /// </summary>
            public ConfTutorialStep.ConfTutorialStepShow stepShow;
            public int tutorialId;
            public int tutorialStepIndex;
			
 			public Cmd() : base (CmdID.CmdTutorialConversation) {
			}

            public Cmd(ConfTutorialStep.ConfTutorialStepShow stepShow, int tutorialId, int tutorialStepIndex)
                : this()
            {
                this.stepShow = stepShow;
                this.tutorialId = tutorialId;
                this.tutorialStepIndex = tutorialStepIndex;
            }
		}

		private Cmd Command { get { return GetCmd<Cmd>(); } }
        //true标示收到点击
        private bool clicked = false;
		
		#endregion

        /// <summary>
        /// 也许对话过程中 点击会跳过这个window的显示导致 guide不能进行下一步骤
        /// 设置点击背景也认作点击next
        /// </summary>
        public override void OnClickLockBack()
        {
            // Only a flag is set here; the click takes effect in the next _OnLateUpdate.
            clicked = true;
        }

		protected override void OnRefresh() {
            base.OnRefresh();
            ShowSentence(Locale.L(Command.stepShow.desc));
        }
        //显示一句话
        private void ShowSentence(string sayStr)
        {
            // Resetting both counters restarts typing from nothing on every refresh.
            wordShowedTime = 0.0f;
            wordShowedCount = 0;
            //记录当前完成这一句话度数
            word = Locale.L(Command.stepShow.desc);
            // The label starts empty so no text shows before the first tick.
            info.SetTextEx(string.Empty);
        }
        /// <summary>
        /// 一句话控制显示情况的函数
        /// </summary>
        protected override void _OnLateUpdate()
        {
            //检测是否被点击
                if (clicked)
                {
                    // The flag is cleared so one click is handled only once.
                    clicked = false;
                    //在字没有显示完成时点击会导致字体直接显示出来
                    if (wordShowedCount >= 0)
                    {
                        info.SetTextEx(word);
                        //标示已经显示完成一句话
                        wordShowedCount = -1;
                    }
                    else
                    {
                        //标示完成当前引导步骤
                        Bean<TutorialMan>.Instance.TryFinishSpecialTutorialStep(Command.tutorialId, Command.tutorialStepIndex);
                        Finish();
                    }
                }
                // -1 means the sentence is fully shown, so typing stops and only clicks matter.
                if (wordShowedCount < 0)
                    return;
                wordShowedTime += Time.deltaTime;
                // At the default speed of 15 characters per second, 0.5 s gives (int)7.5 = 7
                // characters.
                int nowWordShowedCount = (int) (wordShowedTime * showWordSpeed);

                if (word == null)
                    return;

                //检测是否已经把这句话打印完全
                if (nowWordShowedCount >= word.Length)
                {
                    info.SetTextEx(word);
                    wordShowedCount = -1;
                }
                else if (nowWordShowedCount != wordShowedCount)
                {
                    wordShowedCount = nowWordShowedCount;
                    info.SetTextEx(word.Substring(0, wordShowedCount));
                }

        }
        //一句话打印时间
        private float wordShowedTime = 0;
        //当前已经显示的句子最大的索引号
        private int wordShowedCount = 0;
        //打字速度
        private float showWordSpeed = 15;
    }
}
