/*
 * Runs one special tutorial step. It lays a dark mask over the screen and cuts a hole around a
 * target, which is either a UI widget or a scene position projected through the main camera. It
 * also shows a tip label, a mascot portrait, rings, a frame and a pointing hand, all as the step's
 * performance config sets them. OnShow resets per-show state and, for forced steps, takes control
 * away from the player. OnRefresh and _OnLateUpdate place the hole and tip, follow the target as
 * it moves, poll exit conditions and pause the stage on the first tracked frame. Input on the hole
 * collider finishes the step according to its finish type, and OnHide gives back pause and
 * control.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Client;
using Client.Character;
using Unique.Audio;
using CALTAVIA.Unity;
using CALTAVIA.Fight;

namespace CALTAVIA.Game{
    //目前支持的提示遮罩类型（<TutorialStepFinish>在Style类中）：
    // 点击任意位置指定时间后消失，点击挖洞位置（也是指定时间后消失），点击挖洞位置（直到点击完毕），拖拽挖洞位置（直到操作完毕）
	public class GUITutorialMaskSpecial : GUIWindow {
        /// <summary>
        /// Command payload for one step. world true means targetTrans is a scene object whose
        /// position is projected into UI space by GetWorldMaskRect; false means it is a UI widget
        /// whose rect is measured directly.
        /// </summary>
        public class Cmd : CmdBase {
            public ConfTutorialStep step = null;
            public int tutorialId = 0;
            public int tutorialStepIndex = 0;
            public Transform targetTrans = null;
            public bool world = false;
			public Cmd() : base(CmdID.CmdTutorialMaskSpecial) { }
            public Cmd(ConfTutorialStep step, int tutorialId, int tutorialStepIndex, Transform targetTrans, bool _world = false)
                : this() {
                this.step = step;
                this.tutorialId = tutorialId;
                this.tutorialStepIndex = tutorialStepIndex;
                this.targetTrans = targetTrans;
                this.world = _world;
            }
        }
        
        /// <summary>
        /// Tip-root offsets keyed by voice direction, filled in Start. RefreshBasicInfo reads this
        /// table when performance.moogle_left is true and the right-hand table otherwise. A
        /// direction missing from the table throws KeyNotFoundException there.
        /// </summary>
        private readonly Dictionary<TutorialMaskVoiceDir, Vector3> tipPosDictLeft = new Dictionary<TutorialMaskVoiceDir, Vector3>(); 
        private readonly Dictionary<TutorialMaskVoiceDir, Vector3> tipPosDictRight = new Dictionary<TutorialMaskVoiceDir, Vector3>(); 
        /// <summary>
        /// Hand rotations keyed by direction, filled in Start and indexed directly by ResetHandDir.
        /// All entries rotate about the z axis only.
        /// </summary>
        private readonly Dictionary<TutorialMaskHandDir, Quaternion> handDirDict = new Dictionary<TutorialMaskHandDir, Quaternion>(); 

        /// <summary>
        /// Tip position used for full_screen steps, in place of the direction tables.
        /// </summary>
        private readonly Vector3 tipPosFixed = new Vector3(0, -200, 0);
        /// <summary>
        /// Reference label width that RefreshBasicInfo compares with the real label width to shift
        /// left-side and centered tips.
        /// </summary>
        private readonly int tipLabelWidth = 560;

        /// <summary>
        /// Guards Start, because OnShow calls it explicitly on every show and the listeners and
        /// tables must be set up only once.
        /// </summary>
        private bool isStarted = false;
        /// <summary>
        /// False until the first tracked late-update frame of a show. That frame applies the stage
        /// pause; later frames check the exit conditions instead.
        /// </summary>
        private bool hasPaused = false;
        private bool isTracking = false;
        /// <summary>
        /// Target position recorded at the last hole placement. A different position in a later
        /// frame triggers RefreshHole.
        /// </summary>
        private Vector3 lastTrans = Vector3.zero;
        
        /// <summary>
        /// Absolute Time.time deadline, set to show time plus performance.time. It serves as the
        /// wait lock in CheckMaskTimeWait and as the max-time finish in _OnLateUpdate. It is 0 when
        /// there is no step and -1 once the max-time finish has fired.
        /// </summary>
        private float timeToHide = -1f;

        /// <summary>
        /// Set by an accepted click on the mask outside the hole. _OnLateUpdate then runs the
        /// shrinking-hole effect or shows the forbid ring, and clears the flag when done.
        /// </summary>
        private bool isMaskDisappointing = false;

        /// <summary>
        /// Cleared by OnRefresh when the target is missing or inactive, so the next tracked
        /// late-update frame calls RefreshBasicInfo.
        /// </summary>
        private bool hasSetBasicDesc = true;
        
        public UIPlainWithHole mask;
        public Collider btnMask;
        public Collider btnHighlight;
        public GameObject tipRoot;
        public UILabel tipLabel;
        public GameObject chooseRing;
        public GameObject chooseFirstRing;
        public GameObject forbidRing;
        public GameObject blueFrame;
        public GameObject handGo;
        public GameObject hand;
        public GameObject leftMoggle;
        public GameObject rightMoggle;
        public UISprite leftMoggleSprite;
        public UISprite rightMoggleSprite;
        public GameObject leftMoggleNameGo;
        public GameObject rightMoggleNameGo;
        public UILabel leftMoggleNameLabel;
        public UILabel rightMoggleNameLabel;
        public UISprite leftMoggleEmotion;
        public UISprite rightMoggleEmotion;
        
	    /// <summary>
	    /// Seconds since show or since the last accepted wrong click. It rate-limits OnClickMask
	    /// and drives the shrink factor.
	    /// </summary>
	    private float disappointed_time = 0f;

        // 3秒轮询一次，检查引导是否成功
        private float deadCheckTime = 0;

	    /// <summary>
	    /// Hole rect in UI-root space. guiRect is the window's own rect, which the shrink effect
	    /// starts from, and tempRect is the rect between the two.
	    /// </summary>
	    private Rect targetRect;
        private Rect guiRect;
        private Rect tempRect;

        /// <summary>
        /// While a move is in progress, handOrgPosition keeps the hand's position from before the
        /// move.
        /// </summary>
        private bool isHandMoving = false;
        private Vector3 handMoveOffset;
        private Unique.Counter handMoveTimer;
        private Vector3 handOrgPosition;

	    /// <summary>
	    /// Current command cast to Cmd. Many handlers test it for null before use.
	    /// </summary>
	    private Cmd Command {
            get {
                return GetCmd<Cmd>();
            }
        }


        /// <summary>
        /// The first call records the origin and later calls offset from that same origin, so
        /// offsets do not add up. With origin (10,0,0), MoveHand((5,0,0)) then MoveHand((8,0,0))
        /// puts the hand at x 15 and then x 18, not 23.
        /// </summary>
        public void MoveHand(Vector3 offset)
        {
            if (isHandMoving == false)
            {
                isHandMoving = true;
                if (hand != null)
                    handOrgPosition = hand.transform.localPosition;
            }

            hand.SetLocalPositionEx(handOrgPosition + offset);
        }

        /// <summary>
        /// Puts the hand back at the recorded origin. OnHide calls this on every hide. If MoveHand
        /// was never called, handOrgPosition still holds its default of Vector3.zero.
        /// </summary>
        public void StopHandMove()
        {
            isHandMoving = false;
            hand.SetLocalPositionEx(handOrgPosition);
        }

        //获得一个坐标相对hand的相对坐标值
        public float GetHandRelatedLocalPosX(Vector3 pos)
        {
            if (hand != null)
            {
                return hand.transform.InverseTransformPoint(pos).x;
            }

            return 0;
        }

        /// <summary>
        /// Returns Vector3.zero when no hand is assigned.
        /// </summary>
        public Vector3 GetHandWorldPos()
        {
            if (hand != null)
                return hand.transform.position;
            return Vector3.zero;
        }

        /// <summary>
        /// Lets outside code finish the step. It only acts while a command exists and the hole is
        /// tracking, and returns whether it finished the step.
        /// </summary>
        public bool StopTutorialStep()
        {
            if (Command == null || isTracking == false)
                return false;

            StopPauseAndFinishTutorialStep();
            return true;
        }

        public bool IsTracking()
        {
            return isTracking;
        }

		/// <summary>
		/// Plays one of two named clips. Any other type leaves the current animation running.
		/// </summary>
		private void PlayHandAnimation(HandAnimationType type)
		{
			var animation = hand.GetComponentEx<Animation>(ErrorBehaviour.LogError);
            if (animation == null)
                return;

			switch (type)
			{
				case HandAnimationType.Click:
					animation.Play("a_ui_tutorial_point");
					break;
				case HandAnimationType.StayStill:
					animation.Play("a_ui_tutorial_stay_still");
					break;
			}
		}

        private void ResetHandDir(TutorialMaskHandDir dir)
        {
            hand.transform.localRotation = handDirDict[dir];
        }

        /// <summary>
        /// Wires the hole collider (btnHighlight) to the drag, click, press and double-click
        /// handlers that finish the step. The collider outside the hole (btnMask) goes to
        /// OnClickMask, which only reacts to wrong clicks.
        /// </summary>
        void Start()
        {
            if (isStarted)
                return;
            isStarted = true;

            UIEventListener.Get(btnHighlight.gameObject).onDrag = OnDragHighlight;
            UIEventListener.Get(btnHighlight.gameObject).onClick = OnClickHighlight;
            UIEventListener.Get(btnHighlight.gameObject).onPress = OnPressHighlight;
            UIEventListener.Get(btnHighlight.gameObject).onDoubleClick = OnDoubleClickHighlight;
            UIEventListener.Get(btnMask.gameObject).onClick = OnClickMask;

            // Offsets are in UI units, relative to the tip root's parent.
            tipPosDictLeft[TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_LEFT] = new Vector3(-525, 0, 0);
            tipPosDictLeft[TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_LEFTUP] = new Vector3(-300, 150, 0);
            tipPosDictLeft[TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_UP] = new Vector3(0, 150, 0);
            tipPosDictLeft[TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_RIGHTUP] = new Vector3(250, 150, 0);
            tipPosDictLeft[TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_RIGHT] = new Vector3(505, 0, 0);
            tipPosDictLeft[TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_RIGHTDOWN] = new Vector3(330, -250, 0);
            tipPosDictLeft[TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_DOWN] = new Vector3(0, -150, 0);
            tipPosDictLeft[TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_LEFTDOWN] = new Vector3(-330, -225, 0);

            tipPosDictRight[TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_LEFT] = new Vector3(-525, 0, 0);
            tipPosDictRight[TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_LEFTUP] = new Vector3(-300, 150, 0);
            tipPosDictRight[TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_UP] = new Vector3(0, 150, 0);
            tipPosDictRight[TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_RIGHTUP] = new Vector3(250, 150, 0);
            tipPosDictRight[TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_RIGHT] = new Vector3(505, 0, 0);
            tipPosDictRight[TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_RIGHTDOWN] = new Vector3(330, -250, 0);
            tipPosDictRight[TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_DOWN] = new Vector3(0, -150, 0);
            tipPosDictRight[TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_LEFTDOWN] = new Vector3(-330, -225, 0);

            handDirDict[TutorialMaskHandDir.TUTORIAL_MASK_HAND_DIR_DOWN] = new Quaternion(0, 0, 0, 0);
            handDirDict[TutorialMaskHandDir.TUTORIAL_MASK_HAND_DIR_LEFTDOWN] = new Quaternion(0, 0, -0.4f, 0.9f);
            handDirDict[TutorialMaskHandDir.TUTORIAL_MASK_HAND_DIR_LEFT] = new Quaternion(0, 0, -0.7f, 0.7f);
            handDirDict[TutorialMaskHandDir.TUTORIAL_MASK_HAND_DIR_LEFTUP] = new Quaternion(0, 0, -0.9f, 0.4f);
            handDirDict[TutorialMaskHandDir.TUTORIAL_MASK_HAND_DIR_UP] = new Quaternion(0, 0, 1, 0);
            handDirDict[TutorialMaskHandDir.TUTORIAL_MASK_HAND_DIR_RIGHTUP] = new Quaternion(0, 0, 0.9f, 0.4f);
            handDirDict[TutorialMaskHandDir.TUTORIAL_MASK_HAND_DIR_RIGHT] = new Quaternion(0, 0, 0.7f, 0.7f);
            handDirDict[TutorialMaskHandDir.TUTORIAL_MASK_HAND_DIR_RIGHTDOWN] = new Quaternion(0, 0, 0.4f, 0.9f);
        }
		
        /// <summary>
        /// Start runs before any state is read, so the listeners and lookup tables exist on the
        /// very first show.
        /// </summary>
        protected override void OnShow()
        {
            Start();

            base.OnShow();
            hasSetBasicDesc = true;
            hasPaused = false;
            lastTrans = Vector3.zero;
            
            if (Command != null && Command.step != null)
            {
                // With performance.time 2 at Time.time 10, timeToHide becomes 12. A wait-time step
                // then ignores input until 12, and a max-time step finishes after 12.
                timeToHide = Time.time + Command.step.performance.time;
                isTracking = true;
            }
            else
            {
                // At 0, neither the wait lock (timeToHide > Time.time) nor the max-time finish
                // (timeToHide > 0) can apply.
                timeToHide = 0f;
            }
            disappointed_time = 0f;

            deadCheckTime = 0;

            isMaskDisappointing = false;
            if (Command != null && Command.step != null)
            {
                // Forced steps clear the host leader's queued input and disable player control.
                // RecoverPauseAIInfo turns control back on when the window hides.
                if(Command.step.performance.mask_force)
                {
                    Hero host = Singleton<HeroManager>.Instance.GetHostLeader();
                    if(host != null && host.Behavior != null){
                        host.Behavior.ClearInput();
                    }
                
                    PlayerManager.Instance.EnableControl(false, false, true);
                }
            }
        }

        protected override void OnHide()
        {
            // Everything started in OnShow and on the first tracked frame is undone here, so the
            // window can be reused for the next step.
            Bean<TutorialMan>.Instance.NeedCheckUnforcedTaskTutorialUnused = false;
            
            // Runs while Command is still set, because RecoverPauseAIInfo reads the step's pause
            // and mask_force flags.
            RecoverPauseAIInfo();
            
            if (Command != null && Command.targetTrans != null)
                Command.targetTrans = null;
            isTracking = false;
            
            // Stops the step's voice line, or a mascot voice started by the performance methods.
            AudioEngine.Stop2DSound();

            lastTrans = Vector3.zero;
            isMaskDisappointing = false;

            blueFrame.SetActiveEx(false);

            StopHandMove();
        }

        /// <summary>
        /// Without an active target the hole is not placed and the basic info is left for the
        /// late-update retry. Otherwise the hole is placed before the tip, hand and rings.
        /// </summary>
        protected override void OnRefresh()
        {
            base.OnRefresh();
            if (Command == null || Command.targetTrans == null || Command.targetTrans.gameObject.activeInHierarchy == false)
            {
                hasSetBasicDesc = false;
                return;
            }
            
            RefreshHole();
            RefreshBasicInfo();
        }

        /// <summary>
        /// Per-frame order: retry the basic info, run the 3-second condition poll, follow the
        /// target and animate wrong clicks, then either pause (on the first frame) or check the
        /// finish conditions.
        /// </summary>
        protected override void _OnLateUpdate()
        {
            if (Command == null)
            {
                return;
            }

            if (isTracking == false)
                return;
            
            //首次显示需要延时一帧
            if (hasSetBasicDesc == false)
            {
                hasSetBasicDesc = true;
                RefreshBasicInfo();
            }

            // Uses NGUI's real-time delta rather than the scaled game delta, for both the
            // wrong-click timer and the poll timer.
            float dt = RealTime.deltaTime;
            disappointed_time += dt;

            deadCheckTime += dt;
            // Dropping passes true to TryFinishSpecialTutorialStep; finishing passes false.
            if (deadCheckTime > 3f)
            {
                deadCheckTime = 0f;

                //比如定位交互按钮快速点击时，会导致当前的对话框从logicMgr里的cmd中弹出，滞后弹入，此时检查出错退出引导，可以做适当调整
                if (!Bean<TutorialMan>.Instance.CheckTutorialStepUIConditionSatisfied(Command.step.performance.ui)
                    || !Bean<TutorialMan>.Instance.CheckTutorialExternalUIEnvironmentSatisfied() 
                    || Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdDialogSpecial) == true)
                {
                    StopPauseAndDropTutorialStep();
                    return;
                }
                else
                {
                    // An unforced step on that button is also dropped when the task bar has no
                    // award indicator left to point at.
                    if(!Command.step.performance.mask_force && Command.step.performance.button == "ClickTaskBarFirstFinishCanGetAward" && Bean<TaskMan>.Instance.NumOfNormalCanGetAwardNewIndicator() < 1 )
                    {
                        StopPauseAndDropTutorialStep();
                        return;
                    }
                }
            }

            if (Command.targetTrans != null)
            {
                // Only an active target that has moved re-places the hole. Moving also cancels any
                // running wrong-click effect, and an inactive target leaves the hole where it was.
                if (Command.targetTrans.gameObject.activeInHierarchy && lastTrans != Command.targetTrans.position)
                {
                    isMaskDisappointing = false;
                    RefreshHole();
                }
                
                //主线强制式提示特有配置-跟随
                if (Command.step.performance.mask_force && Command.step.performance.use_force_scaleeffect) //需要使用黑幕缩放特效
                {
                    if (isMaskDisappointing == true)
                    {
                        if (Command.step.performance.scale_effect_type == ScaleEffectType.Mask)
                        {
                            // The shrink lasts moogle_disappointed_cd minus 0.3 seconds. After
                            // that the dark area is hidden again, so only the hole highlight
                            // remains.
                            if (disappointed_time >= Config.tutorialconst.moogle_disappointed_cd - 0.3f)
                            {
                                isMaskDisappointing = false; 
                                SetMaskDarkAreaShow(false);
                                mask.MarkAsChanged();
                            }
                            else
                            {
                                SetMaskDarkAreaShow(true);

                                if (Command.step.performance.force_effect_target_hand && handGo != null)
                                {
                                    // With force_effect_target_hand, the shrink ends on the hand
                                    // widget rather than on the hole rect.
                                    targetRect = UIUtils.WidgetRectInUIRoot(handGo);
                                }
                                // factor runs from 1 down to 0. For example, with a cooldown of
                                // 1.3 the duration is 1.0; at disappointed_time 0.25 the factor is
                                // 0.75, so tempRect lies three quarters of the way from targetRect
                                // toward guiRect. The hole therefore starts at full window size
                                // and closes in on the target.
                                float factor = (Config.tutorialconst.moogle_disappointed_cd - 0.3f - disappointed_time)/(Config.tutorialconst.moogle_disappointed_cd - 0.3f);
                                tempRect = new Rect(GetInValue(targetRect.x, guiRect.x, factor), GetInValue(targetRect.y, guiRect.y, factor), 
                                                    GetInValue(targetRect.width, guiRect.width, factor), GetInValue(targetRect.height, guiRect.height, factor));
                                SetMaskHole(tempRect);
                            }
                            
                        }
                        else//直接红叉打断类
                        {
                            // Other effect types show the forbid ring once per accepted wrong
                            // click, since the flag is cleared right away.
                            isMaskDisappointing = false;
                            forbidRing.SetActiveEx(false);
                            forbidRing.SetActiveEx(true);
                        }
                    }
                    else
                    {
                        // With no wrong click in progress the dark area stays hidden.
                        SetMaskDarkAreaShow(false);
                        mask.MarkAsChanged();
                    }
                }
            }

            if (hasPaused)
            {
                //暂停之后，检查各跳出条件
                if (Command.step.performance.mask_time_type == TutorialMaskTime.TUTORIAL_MASK_TIME_MAX_TIME && timeToHide > 0 && timeToHide < Time.time)
                {
                    // Setting -1 stops this branch from firing again before the window hides.
                    timeToHide = -1f;
                    StopPauseAndFinishTutorialStep();
                }
                else
                    CheckClickAnyWhere();
            }
            else
            {
                //暂停
                hasPaused = true;
                // RecoverPauseAIInfo resumes the same pause types for the same reason and
                // re-enables the host player controller.
                if (Command.step.performance.pause)
                {
                    Singleton<StagePausePolicy>.Instance.Pause(StagePausePolicy.Type.Stage | StagePausePolicy.Type.Anim, StagePausePolicy.Reason.Tutorial);
                    Client.Character.HostPlayerController.SetEnable(false);
                }
            }
        }

        /// <summary>
        /// Applies the text part of the step (label, voice, tip position, mascot), then the rings,
        /// hand and blue frame from the step's flags.
        /// </summary>
        private void RefreshBasicInfo()
        {
            string text = Locale.L(Command.step.performance.desc);
            // An empty localized description hides the tip and both mascots and plays no voice.
            // The rings and hand below are still applied.
            if (string.IsNullOrEmpty(text))
            {
                tipRoot.SetActiveEx(false);
                leftMoggle.SetActiveEx(false);
                rightMoggle.SetActiveEx(false);
            }
            else
            {
                tipLabel.SetTextEx(text);
                if (!string.IsNullOrEmpty(Command.step.performance.voice))
                    AudioEngine.Play2DSound(Command.step.performance.voice);
                tipRoot.SetActiveEx(true);
                if (Command.step.performance.full_screen)
                {
                    tipRoot.transform.localPosition = tipPosFixed;
                }
                else
                {
                    if (Command.step.performance.moogle_left)
                        tipRoot.transform.localPosition = tipPosDictLeft[Command.step.performance.voice_dir];
                    else
                        tipRoot.transform.localPosition = tipPosDictRight[Command.step.performance.voice_dir];
                }                  
                RefreshMoogleDefaultPerformance();

                if (tipLabel != null)
                {
                    // Left-side tips shift by the full width gap and up or down tips by half of
                    // it. For example, a label 400 wide gives an x of 160 on the left and 80 when
                    // centered; other directions reset x to 0.
                    if (Command.step.performance.voice_dir == TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_LEFT ||
                        Command.step.performance.voice_dir == TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_LEFTDOWN ||
                        Command.step.performance.voice_dir == TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_LEFTUP)
                    {
                        int labelWidth = tipLabel.width;
                        int offsetX =  tipLabelWidth - labelWidth;
                        tipLabel.transform.localPosition = new Vector3(offsetX, 0, 0);
                    }
                    else if(Command.step.performance.voice_dir == TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_UP ||
                        Command.step.performance.voice_dir == TutorialMaskVoiceDir.TUTORIAL_MASK_VOICE_DIR_DOWN)
                    {
                        int labelWidth = tipLabel.width;
                        float offsetX =  (tipLabelWidth - labelWidth) * 0.5f;
                        tipLabel.transform.localPosition = new Vector3(offsetX, 0, 0);
                    }
                    else
                    {
                        tipLabel.transform.localPosition = new Vector3(0, 0, 0);
                    }

                    // The tip is moved only when auto placement is enabled and the label is not
                    // inside the screen rect.
                    if (Command.step.performance.auto_set_tip_pos)
                    {
                        UIWidget tipBG = tipLabel.transform.parent.parent.GetComponent<UIWidget>();
                        if(tipBG != null)
                        {
                            //必须有这行，因为当前帧还没刷新这个layout，所以测量的时候区域不对，导致错判其有超出屏幕
                            tipBG.Update();
                        }
                        
                        if(!IsTipLabelInScreen())
                        {
                            AutoSetTipPos();
                        }
                    }
                }
            }

            chooseRing.SetActiveEx(Command.step.performance.use_ringeffect);
            chooseFirstRing.SetActiveEx(Command.step.performance.use_ringeffect);
            hand.SetActiveEx(Command.step.performance.use_hand);
            blueFrame.SetActiveEx(Command.step.performance.use_blue_frame);
            if (Command.step.performance.use_hand)
            {
                PlayHandAnimation(Command.step.performance.hand_animation_type);
                ResetHandDir(Command.step.performance.hand_dir);
            }
        }

        /// <summary>
        /// Builds a screen rect centered on the UI root origin with the root's size, and tests the
        /// label's root-space rect against it with RectContains.
        /// </summary>
        bool IsTipLabelInScreen(){
            // target is in screen
            Rect tarRect =  UIUtils.WidgetRectInUIRoot(tipLabel);
            Vector2 rootSize = Bean<UIMan>.Instance.GetRoot().Root.RootSize();
            Rect screenRect = new Rect(-rootSize.x / 2.0f , -rootSize.y / 2.0f, rootSize.x , rootSize.y );
            return screenRect.RectContains(tarRect);
        }
        
        /// <summary>
        /// Tries the preferred placements in order around the hole collider and takes the first one
        /// that TestTipPosition accepts. The result is in root-local space and is turned into a
        /// world position through the root transform. If every placement is rejected, the label
        /// stays where it was.
        /// </summary>
        void AutoSetTipPos(){
            Rect tarRect =  UIUtils.WidgetRectInUIRoot(btnHighlight.gameObject);

            Rect rectTip = UIUtils.WidgetRectInUIRoot(tipLabel as UIWidget);

            CmdTip.PreferredPosition[] positions = { CmdTip.RightBottomToLeftTop, CmdTip.LeftBottomToRightTop,CmdTip.RightTopToLeftBottom, CmdTip.LeftTopToRightBottom, CmdTip.CenterInScreen};
            Vector3 pos;
            for (int i = 0; i < positions.Length; i++ ){

                if (UITipTool.TestTipPosition(tarRect, rectTip, positions[i], out pos)){
                    var eP = Bean<UIMan>.Instance.GetRoot().Root.transform.TransformPoint(pos);
                    tipLabel.transform.position = eP;
                    break;
                }
            }
        }

        

        /// <summary>
        /// Linear interpolation: factor 0 gives minV and factor 1 gives maxV. For example, minV
        /// 100, maxV 300 and factor 0.25 give 150.
        /// </summary>
        float GetInValue(float minV , float maxV , float factor)
        {
            return minV + (maxV - minV) * factor;
        }

        /// <summary>
        /// moogle_type is a 1-based index into the config arrays, so type 2 reads element 1. Type
        /// 0, a negative type or one past the array end leaves the portrait sprite unchanged and
        /// hides the name plate.
        /// </summary>
        private void RefreshMoogleDefaultPerformance()
        {
            int targetIndex = Command.step.performance.moogle_type;
            string targetIconPath = "";
            string targetMoogleNameLocale="";

            if (Config.tutorialconst.moogle_icon_paths != null 
                && targetIndex > 0 
                && targetIndex <= Config.tutorialconst.moogle_icon_paths.Length)
                targetIconPath = Config.tutorialconst.moogle_icon_paths[targetIndex - 1];
            
            if (Config.tutorialconst.moogle_name_locales != null 
                && targetIndex > 0 
                && targetIndex <= Config.tutorialconst.moogle_name_locales.Length)
                targetMoogleNameLocale = Config.tutorialconst.moogle_name_locales[targetIndex - 1];

            bool isLeft = Command.step.performance.moogle_left;
            if (isLeft)
            {
                leftMoggle.SetActiveEx(true);
                rightMoggle.SetActiveEx(false);
                rightMoggleNameGo.SetActiveEx(false);

                if (!string.IsNullOrEmpty(targetIconPath))
                    leftMoggleSprite.SetSpriteEx(targetIconPath);
                if (!string.IsNullOrEmpty(targetMoogleNameLocale))
                {
                    leftMoggleNameGo.SetActiveEx(true);
                    leftMoggleNameLabel.SetTextEx(Locale.L(targetMoogleNameLocale));
                }
                else
                {
                    leftMoggleNameGo.SetActiveEx(false);
                } 
                if (leftMoggleEmotion != null)
                {
                    // The int overload of Random.Range excludes its upper bound, so it yields 1 to
                    // 9, and values below 4 give a one-in-three chance.
                    if (UnityEngine.Random.Range(1, 10) < 4)
                    {
                        ConfTutorialMooglePerformance performance = TutorialUITool.DefaultMooglePerformance();
                        if (performance != null)
                        {
                            // The emotion sprite is deactivated before its sprite is set, so in
                            // this method only the mascot voice is noticeable.
                            leftMoggleEmotion.SetActiveEx(false);

                            leftMoggleEmotion.SetSpriteEx(performance.emotion);
                            AudioEngine.Play2DSound(performance.voice);
                        }
                        else
                        {
                            leftMoggleEmotion.SetActiveEx(false);   
                        }
                    }
                }
            }
            else
            {
                // Mirror of the left branch for the right-side mascot.
                leftMoggle.SetActiveEx(false);
                rightMoggle.SetActiveEx(true);
                leftMoggleNameGo.SetActiveEx(false);

                if (!string.IsNullOrEmpty(targetIconPath))
                    rightMoggleSprite.SetSpriteEx(targetIconPath);
                if (!string.IsNullOrEmpty(targetMoogleNameLocale))
                {
                    rightMoggleNameGo.SetActiveEx(true);
                    rightMoggleNameLabel.SetTextEx(Locale.L(targetMoogleNameLocale));
                }
                else
                {
                    rightMoggleNameGo.SetActiveEx(false);
                }                
                if (rightMoggleEmotion != null)
                {
                    if (UnityEngine.Random.Range(1, 10) < 4)
                    {
                        ConfTutorialMooglePerformance performance = TutorialUITool.DefaultMooglePerformance();
                        if (performance != null)
                        {
                            rightMoggleEmotion.SetActiveEx(false);
                            rightMoggleEmotion.SetSpriteEx(performance.emotion);
                            AudioEngine.Play2DSound(performance.voice);
                        }
                        else
                        {
                            rightMoggleEmotion.SetActiveEx(false);   
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Runs on an accepted wrong click. It hides the emotion on the other side and, with the
        /// same one-in-three chance, shows a wrong-click emotion and plays its voice.
        /// </summary>
        private void RefreshMoogleDisappointedPerformance()
        {
            bool isLeft = Command.step.performance.moogle_left;
            if (isLeft)
            {
                rightMoggleEmotion.SetActiveEx(false);
                if (leftMoggleEmotion != null)
                {
                    if (UnityEngine.Random.Range(1, 10) < 4)
                    {
                        ConfTutorialMooglePerformance performance = TutorialUITool.WrongClickMooglePerformance();
                        if (performance != null)
                        {
                            leftMoggleEmotion.SetActiveEx(true);
                            leftMoggleEmotion.SetSpriteEx(performance.emotion);
                            AudioEngine.Play2DSound(performance.voice);
                        }
                        else
                        {
                            leftMoggleEmotion.SetActiveEx(false);   
                        }
                    }
                }
                
            }
            else
            {
                leftMoggleEmotion.SetActiveEx(false);
                if (rightMoggleEmotion != null)
                {
                    if (UnityEngine.Random.Range(1, 10) < 4)
                    {
                        ConfTutorialMooglePerformance performance = TutorialUITool.WrongClickMooglePerformance();
                        if (performance != null)
                        {
                            rightMoggleEmotion.SetActiveEx(true);
                            rightMoggleEmotion.SetSpriteEx(performance.emotion);
                            AudioEngine.Play2DSound(performance.voice);
                        }
                        else
                        {
                            rightMoggleEmotion.SetActiveEx(false);   
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Measures the target in root space, or projects it when Command.world is set, and places
        /// both the visible hole and its collider. A width below -10000000 marks a failed
        /// measurement. Tracking then stops, so _OnLateUpdate returns early until OnRefresh places
        /// the hole again.
        /// </summary>
        private void RefreshHole()
        {   
            guiRect = UIUtils.WidgetRectInUIRoot(gameObject);

            // Recorded before the failure check, so a failed target is not measured again every
            // frame unless it moves.
            lastTrans = Command.targetTrans.position;
            targetRect = Command.world ? GetWorldMaskRect(Command.targetTrans.position) : UIUtils.WidgetRectInUIRoot(Command.targetTrans.gameObject);
            if (targetRect.width < -10000000)
            {
                isTracking = false;
                SetMaskColliderEnabled(false);

                LogMan.Log("Tutorial - For Test: Rect Error Need Change Another Way");

                return;
            }
            
            isTracking = true;
            SetMaskHole(targetRect);
            SetMaskCollider(targetRect);
            
            //主线强制式提示特有配置
            if (Command.step.performance.mask_force)
            {
                // Forced steps turn on the colliders so that clicks outside the hole do not pass
                // through. With the scale effect the dark area starts hidden and shows only during
                // a wrong-click shrink.
                SetMaskColliderEnabled(true);
                if (Command.step.performance.use_force_scaleeffect)//需要使用黑幕缩放特效
                    SetMaskDarkAreaShow(false);
                else
                    SetMaskDarkAreaShow(true);
            }
            else
            {
                SetMaskColliderEnabled(false);
            }
        }

        private void SetMaskHole(Rect rect)
        {
            mask.SetHole(rect);
        }
        private void ClearMaskHole()
        {
            mask.ClearHole();
        }

        //仅仅针对强制类型的mask, 关闭只是不让区域内部以外的其他点击事件穿透
        public void SetMaskColliderEnabled(bool enable)
        {
            // Turning btnMask off also means OnClickMask, and with it the wrong-click effects,
            // cannot fire for unforced steps.
            mask.SetEnabledEx(enable);
            btnMask.SetEnabledEx(enable);
        }

        //仅仅针对强制类型的mask, 关闭只是不让遮罩能显示，不挖洞（用于靠黑白特效来显示缩放的那种）
        public void SetMaskDarkAreaShow(bool beShow)
        {
            if (mask != null)
            {
                // showHole is set false on every call, whatever beShow is.
                mask.showFree = beShow;
                mask.showHole = false;
            }
        }
        
        private void SetMaskCollider(Rect rect)
        {
            mask.SetHoleColliderTo(rect);
        }
        private void ClearMaskHoleCollider()
		{
            mask.ClearHoleCollider();
        }

        /// <summary>
        /// Rate-limited by the cooldown. With a cooldown of 2, clicks within 2 seconds of the show
        /// or of the last accepted click are ignored.
        /// </summary>
        private void OnClickMask(GameObject go)
        {
            if (disappointed_time > Config.tutorialconst.moogle_disappointed_cd)
            {
                disappointed_time = 0;

                isMaskDisappointing = true;
                RefreshMoogleDisappointedPerformance();
            }
        }

        /// <summary>
        /// Each hole handler first respects the wait lock, then finishes the step only when the
        /// step's finish type matches its own gesture.
        /// </summary>
        private void OnClickHighlight(GameObject go)
		{
            if (CheckMaskTimeWait())
                return;

            if (Command != null && Command.step.finish_condition.finish_type == TutorialStepFinish.TUTORIAL_STEP_FINISH_CLICK)
            {
                StopPauseAndFinishTutorialStep();
            }
        }

        protected void OnDragHighlight(GameObject go, Vector2 delta)
        {
            if (CheckMaskTimeWait())
                return;

            if (Command != null && Command.step.finish_condition.finish_type == TutorialStepFinish.TUTORIAL_STEP_FINISH_DRAG)
            {
                StopPauseAndFinishTutorialStep();
            }
        }

        protected void OnPressHighlight(GameObject go, bool pressed)
        {
            if (CheckMaskTimeWait())
                return;

            // Only the press-down edge counts; the release (pressed false) is ignored.
            if (Command != null && pressed && Command.step.finish_condition.finish_type == TutorialStepFinish.TUTORIAL_STEP_FINISH_PRESS_DOWN)
            {
                StopPauseAndFinishTutorialStep();
            }
        }
       
        private void OnDoubleClickHighlight(GameObject go)
        {
            if (CheckMaskTimeWait())
                return;

            if (Command != null && Command.step.finish_condition.finish_type == TutorialStepFinish.TUTORIAL_STEP_FINISH_DOUBLE_CLICK)
            {
                StopPauseAndFinishTutorialStep();
            }
        }

        /// <summary>
        /// True only for wait-time steps before their deadline. With timeToHide 12, input at
        /// Time.time 11 is swallowed and input at 12.5 is not.
        /// </summary>
        private bool CheckMaskTimeWait()
        {
            if (Command != null && Command.step != null && Command.step.performance.mask_time_type == TutorialMaskTime.TUTORIAL_MASK_TIME_WAIT_TIME && timeToHide > Time.time)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Polled from _OnLateUpdate only after the pause frame, so a tap that ends on the show
        /// frame is not counted.
        /// </summary>
        private void CheckClickAnyWhere()
        {
            if (CheckMaskTimeWait())
            {
                return;
            }

            //这个条件下的检测放这里，以免requestdialog的mask还在那里抢先检测
            if (Command != null && Command.step.finish_condition.finish_type == TutorialStepFinish.TUTORIAL_STEP_FINISH_CLICK_ANYWHERE)
            {
                if (_IsClicked())
                {
                    StopPauseAndFinishTutorialStep();
                }
            }
        }
        
        /// <summary>
        /// Undoes exactly what OnShow and the first tracked frame applied, chosen by the same two
        /// step flags.
        /// </summary>
        private void RecoverPauseAIInfo()
        {
            if (Command != null && Command.step != null)
            {
                if (Command.step.performance.pause)
                {
                    Singleton<StagePausePolicy>.Instance.Resume(StagePausePolicy.Type.Stage | StagePausePolicy.Type.Anim, StagePausePolicy.Reason.Tutorial);
                    HostPlayerController.SetEnable(true);
                }

                if (Command.step.performance.mask_force)
                {
                    PlayerManager.Instance.EnableControl(true, false, true);
                }
            }
        }
        
        /// <summary>
        /// Unforced steps also set ForbidKickUnForcedTutorial before reporting the step as finished
        /// (drop flag false).
        /// </summary>
        private void StopPauseAndFinishTutorialStep()
        {
            isMaskDisappointing = false;            
            isTracking = false;
            if (!Command.step.performance.mask_force)
                Bean<TutorialMan>.Instance.ForbidKickUnForcedTutorial = true;
                
            Bean<TutorialMan>.Instance.NeedCheckUnforcedTaskTutorialUnused = false;
            Bean<TutorialMan>.Instance.TryFinishSpecialTutorialStep(Command.tutorialId, Command.tutorialStepIndex, false);
        }

        /// <summary>
        /// Same cleanup as finishing, but reports the step as dropped (flag true) and leaves
        /// ForbidKickUnForcedTutorial unchanged.
        /// </summary>
        private void StopPauseAndDropTutorialStep()
        {
            isMaskDisappointing = false;
            isTracking = false;

            Bean<TutorialMan>.Instance.NeedCheckUnforcedTaskTutorialUnused = false;
            Bean<TutorialMan>.Instance.TryFinishSpecialTutorialStep(Command.tutorialId, Command.tutorialStepIndex, true);
        }

        /// <summary>
        /// Projects the world point to screen space with the main camera, back to world space with
        /// the UI camera, then into root-local space. The center is clamped 100 units from each
        /// edge and a 200 by 200 square is built around it. For example, with a root of 1280 by
        /// 720, x is clamped to -540..540, so a point at x 700 gives a square from 440 to 640 that
        /// touches the right edge.
        /// </summary>
        private Rect GetWorldMaskRect(Vector3 pos)
        {
            GUIRoot root = Bean<UIMan>.Instance.GetRoot();
            Vector2 rootSize = root.Root.RootSize();
            
            Vector3 screenPoint = Camera.main.WorldToScreenPoint(pos);
            Vector3 eP = UICamera.currentCamera.ScreenToWorldPoint(screenPoint);
            eP = root.transform.InverseTransformPoint(eP);
            
            eP.x = Mathf.Clamp(eP.x, -rootSize.x / 2 + 100, rootSize.x / 2 - 100);
            eP.y = Mathf.Clamp(eP.y, -rootSize.y / 2 + 100, rootSize.y / 2 - 100);

            return new Rect(eP.x - 100, eP.y - 100, 200, 200);
        }

        /// <summary>
        /// Counts only a single touch ending this frame. Mouse input is not read, and two or more
        /// touches never count.
        /// </summary>
        private bool _IsClicked()
        {
            if (Input.touchCount == 1)
            {
                return Input.GetTouch(0).phase == TouchPhase.Ended;
            }
            return false;
        }
	}
}
