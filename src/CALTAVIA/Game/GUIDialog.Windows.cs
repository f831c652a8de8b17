/*
 * Provides three dialogue windows. GUIDialogSpecial shows one sentence at a time from a Dialogue
 * passed in its Cmd, with typed-out text, character models, option buttons, skip and next; its
 * input handlers call back into the Dialogue to advance, skip, stop or pick an option.
 * GUIPopupDialogue keeps pooled GUIRealPopupDialogue bubbles, one per Dialogue, each following its
 * talking character and calling NextSentence on a timeout, a forced click or when the target goes
 * invisible. GUIStoryLine steps through the lines of a configured story line, fading between them,
 * either on a tap or after each line's duration.
 */
using Client;
using Client.Character;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Unique;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    #region UI2016 新UI表现
    public class GUIDialogSpecial : GUIWindow
    {
        public UILabel lblText;
        public GUICharacterModel leftModel;
        public GUICharacterModel rightModel;
        public UnityEngine.GameObject leftNameNode;
        public UnityEngine.GameObject rightNameNode;
        public UnityEngine.GameObject blackBackGround;
        public UnityEngine.GameObject btnSkip;
        public UnityEngine.GameObject btnNext;
        public UnityEngine.GameObject btnOption1;
        public UnityEngine.GameObject btnOption2;
        public UnityEngine.GameObject normalDialogBg;
        public UnityEngine.GameObject tutorialDialogBg;
        public UITransformStatus statusOptions;
        public Collider[] btnOptions;
        public UILabel[] lbOptions;

        //<!-- 对话 data
        private Dialogue _dlg = null;
        #region stroy line 打字效果

        /// <summary>
        /// Reveal state: _wordShowedCount is the number of characters shown, or -1 once the whole
        /// text is visible, and _wordShowedTime first times the reveal and then times the wait
        /// before auto-advance.
        /// </summary>
        private float _wordShowedTime = 0f;
        private int _wordShowedCount = 0;
        private float _showWordSpeed = Config.dialogconst.show_word_peed;
        private string _word = string.Empty;
        #endregion
        private bool started = false;
        /// <summary>
        /// While true, the input handlers and _OnLateUpdate do nothing; it is cleared only by
        /// _ShowSentence.
        /// </summary>
        private bool _finished = true; // 整个对话是否结束了
        private bool _autoNext = false;
        /// <summary>
        /// Set only for tutorial-type sentences, and it enables the 3 second environment check in
        /// _OnLateUpdate.
        /// </summary>
        private bool tutorialDeadCheck = false;
        //-->

        // 只用作外部接口控制的数据
        public class Cmd : CmdBase
        {
            public Cmd()
                : base(CmdID.CmdDialogSpecial)
            {

            }

            
            public void ShowSentence(Dialogue dlg, ConfSentence stc)
            {
                Dlg = dlg;
                Stc = stc;
            }
            public ConfSentence Stc { get; private set; }
            public Dialogue Dlg { get; private set; }

        }
        /// <summary>
        /// Static, so the setting is shared by every instance; while it is on, each refresh skips
        /// the sentence it has just shown.
        /// </summary>
        private static bool AutoSkip = false;
        public static void AutoSkipDialog(bool state)
        {
            AutoSkip = state;
        }

        private Cmd Command { get { return GetCmd<Cmd>(); } }

        /// <summary>
        /// Both OnShow and OnRefresh call this, and the started flag keeps the click listeners from
        /// being added twice.
        /// </summary>
        private void _Start()
        {
            if (started) return;

            started = true;
            UIEventListener.Get(btnNext.gameObject).onClick += _OnClick_Next;
            UIEventListener.Get(btnSkip.gameObject).onClick += _OnClick_Skip;

            UIEventUtils.OnClick(btnOption1, _OnClick_Option1);
            UIEventUtils.OnClick(btnOption2, _OnClick_Option2);

            for (int i = 0; i < btnOptions.Length; i++)
            {
                // Copying the loop variable gives each lambda its own index; capturing i directly
                // would hand every button the same final value.
                int index = i;
                UIEventUtils.OnClick(btnOptions[i], () => { _OnClick_New_Option(index); });
            }


            UpdateSkipState();
        }

        protected override void OnShow()
        {
            if (Singleton<Game>.Instance.IsInMainCity())
            {

                // In the main city, the main town window is navigated to first unless the incoming
                // dialogue is a tutorial dialogue.
                if (!(Command != null && Command.Dlg != null && Command.Dlg.GetDlgType() == DialogueShowType.DIALOGUE_SHOW_TUTORIAL_DIALOG))
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUIMainTown.Cmd(), null);
                }

            }

            _Start();

            // The dead check is re-armed only when _ShowSentence sees a tutorial sentence.
            tutorialDeadCheckTime = 0f;
            tutorialDeadCheck = false;
        }

        protected override void OnHide()
        {
            // Marking the dialogue finished stops _OnLateUpdate from ticking a dialogue that has
            // been dropped.
            _dlg = null;
            _finished = true;

            tutorialDeadCheck = false;
            
            leftModel.DestroyCharacter();
            rightModel.DestroyCharacter();
        }

        protected override void OnBeforeDestroy()
        {
            leftModel.Destroy();
            rightModel.Destroy();
        }

        protected override void OnRefresh()
        {
            _Start();
            Cmd cmd = Command;
            if (cmd != null && cmd.Dlg != null && cmd.Stc != null)
            {
                _ShowSentence(cmd.Dlg, cmd.Stc);

                // A dialogue that already reports itself finished closes the window right after
                // its sentence is set up.
                if (cmd.Dlg.Finished)
                {
                    _finished = true;
                    Finish(null, true);
                }

            }

            if (AutoSkip)
                _Skip();


        }

        private void _CheckKeyBoard()
        {

            // GetKeyUp fires once per key release: Space acts as Next, and Enter or Return acts as
            // Skip.
            if (Input.GetKeyUp(KeyCode.Space))
            {
                _Next();
            }

            if (Input.GetKeyUp(KeyCode.KeypadEnter) || Input.GetKeyUp(KeyCode.Return))
            {
                _Skip();
            }
        }
        #region 对话 UI 事件回调

        private void _OnClick_Next(GameObject go)
        {
            _Next();
        }

        private void _OnClick_Skip(GameObject go)
        {
            _Skip();
        }

        private void _OnClick_Option1()
        {
            if(_finished)
                return;
            // _finished is set before Finish and Stop, so a second click on either option is
            // ignored.
            _finished = true;
            Finish(1);
            _dlg.Stop();
        }

        private void _OnClick_Option2()
        {
            if (_finished)
                return;
            _finished = true;
            Finish(2);
            _dlg.Stop();
        }
        private ConfSentence _currentStc;
        private void _OnClick_New_Option(int index)
        {
            if (_finished)
                return;
            // Unlike the two legacy options, this leaves _finished unchanged, so the dialogue
            // itself decides what follows the chosen index.
            _dlg.OnSelectionOption(index, _currentStc);
        }
        #endregion


        #region Tick
        /// <summary>
        /// For sentences with showOption, option 0 is chosen automatically once showTime seconds
        /// have passed since the sentence was shown.
        /// </summary>
        private bool isSelectDialogSentence = false;
        private float selectDialogStartTime = 0f;
        private float selectDialogWaitTime = 0f;
        #endregion
        private bool _ShowSentence(Dialogue dlg, ConfSentence stc)
        {
            _currentStc = stc;
            _dlg = dlg;
            _finished = false;

            // 替换文本中的[username]，[charactername] ,etc…为玩家真正的存档名字
            _word = string.Format(Locale.L(stc.word), PlayerManager.Instance.GetHostPlayer().Name);

            // The reveal restarts from an empty label, and _OnLateUpdate then types the text out.
            _wordShowedTime = 0f;
            _wordShowedCount = 0;

            lblText.text = string.Empty;

            ConfModelForDialogue mConf = Config.Get<ConfModelForDialogue>(stc.modelId);

            // 剧情对话和引导对话的UI表现不一样
            if (dlg.GetDlgType() == DialogueShowType.DIALOGUE_SHOW_NPC_TALK
                || dlg.GetDlgType() == DialogueShowType.DIALOGUE_SHOW_CAMERA_TARGET_NPC_TALK)
            {
                tutorialDeadCheck = false;

                lblText.SetActiveEx(true);
                btnSkip.SetActiveEx(true);
                btnNext.SetActiveEx(true);

                leftModel.ShowName(mConf);
                rightModel.SetActiveEx(false);
                rightNameNode.SetActiveEx(false);

                leftNameNode.SetActiveEx(true);

                blackBackGround.SetActiveEx(false);
            }
            else
            {
                bool isTutorial = (dlg.GetDlgType() == DialogueShowType.DIALOGUE_SHOW_TUTORIAL_DIALOG);

                if (isTutorial)
                {
                    tutorialDeadCheck = true;
                }

                normalDialogBg.SetActiveEx(true);
                tutorialDialogBg.SetActiveEx(false);

                blackBackGround.SetActiveEx(true);

                leftModel.SetActiveEx(stc.left);
                rightModel.SetActiveEx(!stc.left);
                rightNameNode.SetActiveEx(!stc.left);
                leftNameNode.SetActiveEx(stc.left);

                if (stc.left)
                    leftModel.Show(mConf, true);
                else
                    rightModel.Show(mConf, false);
                // PrepareForOption switches between the text with next and skip and the two legacy
                // option buttons.
                PrepareForOption(dlg.SentenceNeedShowOption());
            }

            dlg.PlayAudio(stc.voice);

            FightStatus hostFightStatus = PlayerManager.Instance.GetHostPlayer().GetFightStatus();

            // Sentences advance on their own unless the host player is in manual fight status.
            if (hostFightStatus == FightStatus.Manual)
                _autoNext = false;
            else
                _autoNext = true;

            // The options layout is picked by count minus one, so 3 options select status 2.
            // lbOptions is indexed up to the option count, so it needs at least that many entries.
            if (stc.showOption && stc.options != null && stc.options.Length > 0) //Option Button is not null, will auto show buttom
            {

                btnNext.gameObject.SetActiveEx(false);
                btnSkip.gameObject.SetActiveEx(false);
                statusOptions.gameObject.SetActiveEx(true);

                statusOptions.SetStatus(stc.options.Length - 1);

                for (int i = 0; i < stc.options.Length; i++)
                {
                    if (lbOptions[i] != null)
                    {
                        lbOptions[i].SetTextEx(Locale.L(stc.options[i].optionText));
                    }
                }
            }
            else
            {
                btnNext.gameObject.SetActiveEx(true);
                // Tutorial dialogues never offer skip here, although UpdateSkipState below can
                // still change it.
                btnSkip.gameObject.SetActiveEx(dlg.GetDlgType() != DialogueShowType.DIALOGUE_SHOW_TUTORIAL_DIALOG);

                statusOptions.gameObject.SetActiveEx(false);

            }

            isSelectDialogSentence = false;

            // The option timeout is armed whenever showOption is set, even when the sentence has
            // no options.
            if (stc.showOption)
            {
                isSelectDialogSentence = true;
                selectDialogStartTime = Time.time;
                selectDialogWaitTime = stc.showTime;
            }


            // Runs last, so the skip button ends up matching _dlg.CanSkip() whatever the branches
            // above set.
            UpdateSkipState();
            return true;
        }

        /// <summary>
        /// Skip order: jump to a pending selection sentence, otherwise go to the last sentence when
        /// the dialogue needs an option, otherwise stop. Only the stop branch marks this window
        /// finished.
        /// </summary>
        private void _Skip()
        {
            if (_finished)
                return;
            if (_dlg.HasSelectionSentence())
            {
                _dlg.GotoSelectionSentence();

            }
            else if (_dlg.DialogNeedShowOption())
            {
                _dlg.GoToLastSentence();
            }
            else
            {
                _finished = true;
                _dlg.Stop();
            }

        }

        /// <summary>
        /// Two steps: the first press while text is still typing shows the whole text, and the next
        /// press advances. Both are ignored on option sentences.
        /// </summary>
        private void _Next()
        {
            if (_currentStc.showOption)
                return;
            if (_finished)
                return;

            if (_wordShowedCount >= 0)
            {
                lblText.text = _word;
                _wordShowedCount = -1;
                _wordShowedTime = 0f;

            }
            else
            {
                // _finished is set before NextSentence, so input is ignored until the next
                // sentence comes in through OnRefresh.
                _finished = true;
                _dlg.NextSentence();
            }

        }

        private void UpdateSkipState()
        {
            if (_dlg != null)
            {
                bool canSkip = _dlg.CanSkip();
                if (canSkip != btnSkip.activeSelf)
                {
                    btnSkip.SetActiveEx(canSkip);
                }
            }

        }
        
        #region UI 状态和表现
        /// <summary>
        /// Each frame runs in this order: tick the dialogue, sync skip, check tap and keys, run the
        /// tutorial check, run the option timeout, then reveal text or auto-advance. The returns
        /// stop the later steps once a skip or option has fired.
        /// </summary>
        protected override void _OnLateUpdate()
        {
            if (_finished)
                return;
            float _deltaTime = Time.deltaTime;
            if (_dlg != null)
            {
                _dlg.Update(_deltaTime);
                UpdateSkipState();

            }


            // A tap counts only when the touch ends after being held still, and never on sentences
            // that need options.
            if (VirtualJoystick.ClickEnd(0) && VirtualJoystick.ClickHoldStill(0) && !_dlg.SentenceNeedShowOption())
            {
                _Next();
            }


            _CheckKeyBoard();

            if (tutorialDeadCheck)
            {
                tutorialDeadCheckTime += _deltaTime;
                // The timer resets every 3 seconds. If the tutorial environment is no longer
                // satisfied, the check turns off and the dialogue is skipped.
                if (tutorialDeadCheckTime > 3f)
                {
                    //每3秒检查一次,看play还存不存在，不存在的话,就调用skip把对话框去掉
                    tutorialDeadCheckTime = 0f;
                    if (!Bean<TutorialMan>.Instance.CheckTutorialExternalUIEnvironmentSatisfied())
                    {
                        tutorialDeadCheck = false;
                        _Skip();
                        return;
                    }
                }
            }

            if (isSelectDialogSentence)
            {
                // For example, a start of 10 with a wait of 5 picks option 0 on the first frame
                // after time 15.
                if (Time.time > (selectDialogStartTime + selectDialogWaitTime))
                {
                    _OnClick_New_Option(0);
                    return;
                }
            }
            // After the full text is shown, the reused timer counts up, and once it passes
            // aut_next_sentence_wait_time, _Next advances because the count is -1.
            if (_wordShowedCount < 0) // 对话动画播放完之后后隔一段时间切到下一段
            {
                if (_autoNext)
                {
                    _wordShowedTime += _deltaTime;
                    if (_wordShowedTime > Config.dialogconst.aut_next_sentence_wait_time)
                        _Next();
                }

            }
            else // 让对话的字逐个蹦出来
            {
                _wordShowedTime += _deltaTime;
                // Characters due are elapsed time times speed; for example, 0.5 s at 20 per second
                // gives 10.
                int shouldShowCount = (int)(_wordShowedTime * _showWordSpeed);

                if (shouldShowCount >= _word.Length)
                {
                    lblText.text = _word;
                    _wordShowedCount = -1;
                    _wordShowedTime = 0f;
                }
                else if (shouldShowCount != _wordShowedCount)
                {
                    // Only the newly due range, from _wordShowedCount up to shouldShowCount, is
                    // searched for the start of NGUI markup.
                    int index = _word.IndexOf("[", _wordShowedCount, shouldShowCount - _wordShowedCount);
                    while (index >= 0 && shouldShowCount < _word.Length)
                    {
                        int aIndex = index;
                        // ParseSymbol moves aIndex past a markup tag. The count grows by the tag
                        // length so a tag appears whole and costs no reveal time, and the time is
                        // rewound to match the count. For example, at speed 20 in "ab[ff0000]cd"
                        // with a due count of 3, the tag at 2 ends at 10, so the count becomes 11
                        // and the time 0.55.
                        if (NGUIText.ParseSymbol(_word, ref aIndex))
                        {
                            //忽略颜色文字符号的蹦的速度
                            shouldShowCount = shouldShowCount + aIndex - index;
                            if (shouldShowCount >= _word.Length)
                            {
                                shouldShowCount = _word.Length;
                            }

                            _wordShowedTime = shouldShowCount / _showWordSpeed;
                        }
                        else
                        {
                            // A '[' that is not a tag is stepped over so the search continues
                            // after it.
                            aIndex = index + 1;
                        }

                        index = _word.IndexOf("[", aIndex, shouldShowCount - aIndex);

                    }

                    _wordShowedCount = shouldShowCount;

                    // The prefix is shown up to the count, which may have jumped past whole tags.
                    lblText.text = _word.Substring(0, _wordShowedCount);
                }

            }
        }

        private void PrepareForOption(bool showOption)
        {
            // The two legacy option buttons and the text with next and skip are mutually
            // exclusive.
            lblText.SetActiveEx(!showOption);
            btnSkip.SetActiveEx(!showOption);
            btnNext.SetActiveEx(!showOption);
            btnOption1.SetActiveEx(showOption);
            btnOption2.SetActiveEx(showOption);
        }
        #endregion
        #region tutorial
        private float tutorialDeadCheckTime = 0f;
        #endregion
    }
    #endregion

    #region
    public class GUIPopupDialogue : GUIWindow
    {
        public GUIRealPopupDialogue popupDlg;

        // 对话气泡数组
        private List<GUIRealPopupDialogue> dlgs = new List<GUIRealPopupDialogue>();
        /// <summary>
        /// Incremented for each clone, so every new bubble panel gets a higher depth (1, 2, 3 and
        /// so on) and draws above the earlier ones; it is never reduced.
        /// </summary>
        private int _dlgUICount = 0;

        private CALTAVIA.Unity.GameObjectPool _pool;
        private bool started = false;
        private void _Start()
        {
            if (!started)
            {
                // The inspector bubble serves only as the clone template and stays hidden.
                _pool = new CALTAVIA.Unity.GameObjectPool(popupDlg.gameObject);
                _pool.OnClone += OnClone;
                popupDlg.SetActiveEx(false);
                started = true;
            }
        }

        // 气泡对应的命令
        public class Cmd : CmdBase
        {
            public Cmd()
                : base(CmdID.CmdPopUpDialogue)
            {
            }

            public void ShowSentence(Dialogue dlg, ConfSentence stc)
            {
                this.IsShow = true;
                this.Dlg = dlg;
                this.Stc = stc;
            }


            /// <summary>
            /// Stc keeps the earlier sentence, so OnRefresh handles a hide only if this Cmd was
            /// used to show one before.
            /// </summary>
            public void HideDialog(Dialogue dlg)
            {
                IsShow = false;
                this.Dlg = dlg;

            }

            public bool IsShow { get; private set; }
            public Dialogue Dlg { get; private set; }
            public ConfSentence Stc { get; private set; }

        }

        protected override void OnShow()
        {
            _Start();
        }

        protected override void OnHide()
        {
            // Reverse order because Recycle removes the entry from dlgs.
            for(int i = dlgs.Count - 1; i >= 0; i--)
            {
                Recycle(dlgs[i]);
            }
        }

        #region UI 数据信息和逻辑表现
        protected override void OnRefresh()
        {
            _Start();
            Cmd cmd = GetCmd<Cmd>();
            if (cmd != null && cmd.Dlg != null && cmd.Stc != null)
            {
                // Bubbles are matched to dialogues by reference, so repeated sentences of one
                // Dialogue reuse the same bubble.
                var rDlg = _GetDlg(cmd.Dlg);

                if (cmd.IsShow && cmd.Dlg.GetTalkingUnit() != null)
                {
                    if (rDlg == null)
                    {
                        var go = _pool.Alloc();
                        rDlg = go.GetComponent<GUIRealPopupDialogue>();
                        dlgs.Add(rDlg);
                    }

                    // When ShowDlg fails, it has already advanced the dialogue, and the bubble
                    // goes straight back to the pool.
                    if (rDlg.ShowDlg(cmd.Dlg, cmd.Stc) == false)
                        Recycle(rDlg);


                }
                else if (cmd.IsShow == false)
                {
                    if (rDlg != null)
                        Recycle(rDlg);

                    // Once no bubbles remain, the window closes at once outside battle; in battle,
                    // _OnLateUpdate closes it after 2 seconds.
                    if (dlgs.Count == 0)
                    {
                        if (Singleton<Game>.Instance.IsInBattle())
                            _timeToHideWindow = 2.0f;
                        else
                            Finish();
                    }
                }
            }
        }

        private float _timeToHideWindow = 0f;
        protected override void _OnLateUpdate()
        {
            // The countdown starts at 0, so an empty window closes on the next frame unless
            // OnRefresh set 2 seconds, and leaving battle closes it at once.
            if (dlgs.Count == 0)
            {
                _timeToHideWindow -= Time.deltaTime;
                if (_timeToHideWindow < 0 || (!Singleton<Game>.Instance.IsInBattle()))
                {
                    Finish();
                    return;
                }


            }

            // Iterating from the end keeps the loop valid if an entry is removed while it runs.
            for (int i = dlgs.Count - 1; i >= 0; i--)
            {
                dlgs[i].LateTick();
            }
        }
        private GUIRealPopupDialogue _GetDlg(Dialogue d)
        {
            for (int i = 0; i < dlgs.Count; i++)
            {
                if (dlgs[i].GetDlg() == d)
                {
                    return dlgs[i];
                }

            }
            return null;
        }
        #endregion
        private void OnClone(UnityEngine.GameObject go)
        {
            // Each clone copies the template's parent and local transform, so it starts exactly
            // where the template sits.
            go.transform.parent = popupDlg.transform.parent;
            go.transform.localPosition = popupDlg.transform.localPosition;
            go.transform.localEulerAngles = popupDlg.transform.localEulerAngles;
            go.transform.localScale = popupDlg.transform.localScale;

            // 动态初始化组件的UIPanel类
            UIPanel clonePanel = go.SetDefaultComponentEx<UIPanel>();
            // A UIPanel per clone gives each bubble its own depth.
            clonePanel.depth = ++_dlgUICount;
        }
        public void Recycle(GUIRealPopupDialogue dlg)
        {
            // Clearing first sets finsihed, so a pooled bubble stops ticking before it is
            // returned.
            dlg.Clear();
            dlgs.Remove(dlg);
            _pool.Dealloc(dlg.gameObject);
        }
    }
    /// <summary>
    /// 真实的显示弹窗对话的组件
    /// </summary>
    public class GUIRealPopupDialogue : MonoBehaviour
    {
        public Transform movable;
        public UILabel lblText;
        public Transform arrow;
        public Collider btn;


        public GUIPopupDialogue manager;

        private Dialogue dlg;

        private Character target;
        #region 文字展示
        private float wordShowedTime = 0f;
        private string word = string.Empty;

        #endregion
        private TransformFollower2D followScript = new TransformFollower2D();

        private bool clicked = false;
        private bool forceClick = false;

        /// <summary>
        /// While true, LateTick does nothing; ShowDlg clears it, and both Clear and OnDisable set
        /// it.
        /// </summary>
        private bool finsihed = true;
        private float stcShowTime = 2f;
        private void Start()
        {
            // Assignment rather than += replaces any earlier click handler on the button.
            UIEventListener.Get(btn.gameObject).onClick = _OnClick;
        }

        private void OnDisable()
        {
            dlg = null;
            finsihed = true;
        }

        #region UI回调
        private void _OnClick(GameObject go)
        {
            clicked = true;
        }
        #endregion
        /// <summary>
        /// Returns false and advances the dialogue when there is no talking unit or character view.
        /// Otherwise it attaches the bubble above the unit, sets the text, plays the voice and
        /// picks the advance mode.
        /// </summary>
        public bool ShowDlg(Dialogue dlg, ConfSentence stc)
        {
            this.dlg = dlg;
            finsihed = false;
            target = dlg.GetTalkingUnit();

            CharacterView view = Singleton<UnityStageModelViewSystem>.Instance.GetView(target);
            if (target == null || view == null)
            {
                _NextSentence();
                return false;
            }
            // The follow point is raised by the unit's title height above its transform.
            followScript.Init(movable, view.GetSimpleTransform(), Vector3.up * target.GetTitleHeight(), false, 1);

            // When the localized text is empty, the bubble object is hidden but still ticks, so
            // its timer still advances the dialogue.
            if (!string.IsNullOrEmpty(Locale.L(stc.word)))
            {
                word = string.Format(Locale.L(stc.word), PlayerManager.Instance.GetHostPlayer().Name);
                this.gameObject.SetActiveEx(true);
            }
            else
            {
                word = "";
                this.gameObject.SetActiveEx(false);
            }
            dlg.PlayAudio(stc.voice);


            wordShowedTime = 0;
            lblText.text = word;

            // Force-click bubbles enable the collider and ignore the timeout; all other bubbles
            // advance after stcShowTime seconds.
            forceClick = dlg.GetDlgType() == DialogueShowType.DIALOGUE_SHOW_HEAD_FORCE_CLICK;
            btn.enabled = forceClick;
            stcShowTime = stc.showTime;

            clicked = false;
            return true;
        }

        public Dialogue GetDlg()
        {
            return dlg;
        }

        public void Clear()
        {
            dlg = null;
            finsihed = true;
            target = null;
        }

        public void LateTick()
        {
            if (finsihed)
                return;
            float _deltaTime = Time.deltaTime;
            if (dlg != null)
            {
                dlg.Update(_deltaTime);
            }

            followScript.LateTick();
            Transform trans = followScript.Trans;
            // The arrow's local offset is subtracted so the arrow, not the bubble origin, lands on
            // the followed point.
            trans.localPosition -= arrow.localPosition;

            // When the target turns invisible, the bubble stops and the dialogue moves on.
            if (target != null && target.Visible == false)
            {
                _NextSentence();
                return;
            }
            if (clicked && forceClick)
            {
                //弹出气泡后，如果是强制点击气泡的话，就只算点击气泡，气泡点击后直接点下一句。
                clicked = false;
                _NextSentence();
                return;
            }

            wordShowedTime += Time.deltaTime;
            if (!forceClick && wordShowedTime > stcShowTime)
            {
                _NextSentence();

            }
        }

        private void _NextSentence()
        {
            // Marked finished before advancing, so this bubble will not call NextSentence a second
            // time.
            finsihed = true;
            if (dlg == null)
            {
                LogMan.Crash("something is wrong, dlg is null");
            }
            else
                dlg.NextSentence();
        }
    }
    #endregion

    /// <summary>
    /// 剧情
    /// </summary>
    public class GUIStoryLine : GUIWindow
    {
        public class Cmd : CmdBase
        {
            /// <summary>
            /// The story line config and the position within its lines.
            /// </summary>
            private ConfStoryLine conf;

            private int index;
            public Cmd(int id)
                : base(CmdID.CmdStoryLine)
            {
                SetID(id);
            }

            /// <summary>
            /// The index resets only when the id differs from the loaded config, so re-sending the
            /// same id keeps the current line.
            /// </summary>
            public void SetID(int id)
            {
                if (conf == null || conf.id != id)
                    index = 0;
                conf = Config.Get<ConfStoryLine>(id);
            }

            public ConfStoryLineSentence CurrentLine
            {
                get
                {

                    // Returns null when the config or its lines are missing or the index is out of
                    // range, and OnRefresh then closes the window.
                    return (conf == null || conf.lines == null || index < 0 || index >= conf.lines.Length) ? null : conf.lines[index];

                }
            }

            public void NextLine()
            {
                ++index;
            }

            public bool HasNextLine()
            {
                // True while the index is below the last line; for 3 lines, that is at indices 0
                // and 1 but not 2.
                return conf != null && conf.lines != null && index >= 0 && index < conf.lines.Length - 1;
            }
        }

        public UILabel text;
        public Collider skip;
        public Collider touchScreen;
        private Cmd Command { get { return GetCmd<Cmd>(); } }

        private bool started = false;

        private void Start()
        {
            // Start runs as a Unity message and is also called from OnRefresh, so the flag keeps
            // the click handlers from being registered twice.
            if (started)
                return;
            started = true;
            UIEventUtils.OnClick(skip, OnSkip);
            UIEventUtils.OnClick(touchScreen, OnTouchScreen);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // startTime above zero is what lets Update auto-advance, and OnHide sets it to -1 to
            // turn that off.
            startTime = Time.time;
            fading = false;
            LogMan.Log("stroyline onshow");
        }

        protected override void OnHide()
        {
            base.OnHide();
            startTime = -1;
        }

        protected override void OnRefresh()
        {
            Start();
            base.OnRefresh();

            ConfStoryLineSentence line = Command.CurrentLine;
            if (line != null)
            {
                text.SetTextEx(Locale.L(line.line));

            }
            else
            {
                Finish();
            }
        }

        private float startTime = -1;
        private bool fading = false;

        #region UI 回调
        private void OnSkip()
        {
            Finish();
        }
        private void OnTouchScreen()
        {
            NextLine();
        }

        /// <summary>
        /// The fading flag drops taps during a fade, and startTime -1 pauses the auto timer until
        /// the fade-out ends. On the last line, the index moves past the end, so the refresh finds
        /// no line and closes the window.
        /// </summary>
        private void NextLine()
        {
            if (fading)
                return;
            startTime = -1;

            if (Command.HasNextLine())
            {

                fading = true;
                FadeAnimation fadeOut = FadeAnimation.FadeOut(text.cachedGameObject, 0.3f);
                FadeAnimation fadeIn = FadeAnimation.FadeIn(text.cachedGameObject, 0.3f);

                fadeOut.AddAnimationListener(new AnimationEventListener()
                {
                    onFinish = evt =>
                    {

                        // The line changes while the text is faded out, and the timer restarts for
                        // the new line before the fade-in.
                        fading = false;
                        Command.NextLine();
                        startTime = Time.time;
                        OnRefresh();
                    }
                });

                // The two 0.3 second fades run one after the other, so a line change takes about
                // 0.6 seconds.
                Bean<UIMan>.Instance.animationMan.AddAnim(new SequenceAnimation(fadeOut, fadeIn));
            }
            else
            {
                Command.NextLine();
                OnRefresh();
            }
        }

        private void Update()
        {
            Cmd cmd = Command;
            if (cmd != null)
            {

                ConfStoryLineSentence line = cmd.CurrentLine;
                // Lines with a positive duration advance on their own; for example, a start of 12
                // with a duration of 4 moves on at time 16.
                if (line != null && line.duration > 0 && startTime > 0 && startTime + line.duration <= Time.time)
                {
                    NextLine();
                }
            }
        }
        #endregion
    }
}
