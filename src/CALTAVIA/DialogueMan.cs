/*
 * Coordinates in-game dialogues. It keeps a list of active Dialogue objects and decides, whenever
 * one is shown, whether it displaces an existing exclusive dialogue. For the heavier show types it
 * also hides HUD windows, disables player control, pauses battle AI and stage, locks stage time
 * and frames the camera between the host leader and the talker; StopDialogue undoes these per show
 * type. A timer tick, attached by OnMainTownUIShow and detached by OnMainTownUIHide or
 * OnBeforeDestroy, expires recently shown dialogue ids and tracks the nearest talking NPC. NPC
 * task interactions store their task, dialogue and animation ids in shared fields, then run a
 * StepAnimation callback that plays the dialogue, then the animation, then commits the task
 * action.
 */
namespace CALTAVIA
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Client.Character;
    using Client.StageUnits;
    using CALTAVIA.Fight;
    using CALTAVIA.Game;
    using CALTAVIA.Unity;
    using Unique.Cameras;
    using Unique.StageUnits;
    using UnityEngine;

    /// <summary>
    /// Singleton holding all dialogue state. The active list, the hidden-UI handles, the camera
    /// talker, the nearest NPC and the task-interaction fields are shared by every caller, so a new
    /// show or interaction can affect ones already running.
    /// </summary>
    public class DialogueMan : Singleton<DialogueMan>
    {
        // Camera talking
        Client.Character.Character cameraTalker;
        /// <summary>
        /// Latest auto-speak dialogue shown by ShowTalkNPCAutoSpeakDialogue. While it is
        /// unfinished, PushTalkNPCAutoSpeakDialogue rejects new candidates.
        /// </summary>
        Dialogue autoSpeakDialogue = null;
        /// <summary>
        /// Raised through BroadCastNearbyNPCChangeEvent whenever a dialogue is added to or removed
        /// from the active list, and whenever the nearest NPC changes.
        /// </summary>
        public FFAction OnNearbyNPCChange;

        // 最近的可交互npc
        Client.StageUnits.TalkingNPCUnit nearestNPCUnit = null;

        // 当前激活的对话列表
        List<Dialogue> dlgs = new List<Dialogue>();

        // 引用计数
        readonly CmdID[] uiToHide = new CmdID[] { CmdID.CmdFight, CmdID.CmdContents };

        // 无条件隐藏的UI
        readonly CmdID[] uiForceHide = new CmdID[] { CmdID.CmdMiniMap, CmdID.CmdSkillUIEffect };

        /// <summary>
        /// One slot per entry of uiToHide, matched by index; a non-null handle means _HideUI has
        /// that window temporarily hidden. It must be at least as long as uiToHide, or _HideUI
        /// indexes past its end.
        /// </summary>
        readonly IDisposable[] uiHandler = new IDisposable[2];

        /// <summary>
        /// Candidate auto-speak requests queued by PushTalkNPCAutoSpeakDialogue.
        /// ShowTalkNPCAutoSpeakDialogue picks one of them and discards the rest.
        /// </summary>
        List<AutoSpeakParams> autoSpeakDialogues = new List<AutoSpeakParams>();

        /// <summary>
        /// Subscribes to stage CastSkill events so that any skill cast can trigger a hero prompt
        /// dialogue through _OnSkillCasted.
        /// </summary>
        public DialogueMan()
        {
            Singleton<Client.StageEventManager>.Instance.SubscribeEvent(Metadata.StageEventType.CastSkill, _OnSkillCasted);
        }

        /// <summary>
        /// Matches on the config dialogue id, not on object identity, and skips null entries.
        /// Several active dialogues may share an id; the first match returns true.
        /// </summary>
        public bool IsDialogueExecute(int dlgId)
        {
            for (int i = 0; i < dlgs.Count; i++)
            {
                var dlg = dlgs[i];
                if (dlg != null && dlg.GetConfDialogId() == dlgId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Scratch list reused by OnSecondTick. Expired keys are collected here first because
        /// removing from showedDialogueIds while enumerating it would throw.
        /// </summary>
        List<int> toDeleteDialogIds = new List<int>();

        #region Autospeak related

        /// <summary>
        /// Only queues a candidate; nothing is shown until ShowTalkNPCAutoSpeakDialogue runs. A
        /// request is dropped when UIMan is missing, when the previous auto-speak dialogue has not
        /// finished, or when no dialogue config exists for its id.
        /// </summary>
        public void PushTalkNPCAutoSpeakDialogue(Metadata.TalkingNPCAutoSpeakTemplate autoSpeak,
            UINodeEventListener listener = null,
            Character talker = null)
        {
            if (Bean<UIMan>.Instance == null)
            {
                LogMan.Crash("UIMan is null!!!");
                return;
            }

            // Keeps auto-speak lines from stacking: while one is still playing, new requests are
            // discarded rather than queued.
            if (autoSpeakDialogue != null && !autoSpeakDialogue.Finished)
                return;

            var conf = Config.Get<ConfDialogue>(autoSpeak.dialogID, false);
            if (conf == null)
                return;

            // Duplicate requests are kept as separate entries, so a talker pushed twice is twice
            // as likely to be picked.
            autoSpeakDialogues.Add(AutoSpeakParams.Create(autoSpeak, listener, talker));
        }

        /// <summary>
        /// Picks one queued candidate at random, shows it with the template's begin/loop/end talk
        /// actions and starts its first sentence. Does nothing when the queue is empty.
        /// </summary>
        public void ShowTalkNPCAutoSpeakDialogue()
        {
            if (autoSpeakDialogues.Count == 0)
                return;

            // Random index over the queue, with bounds 0 and Count - 1; with a single candidate
            // both bounds are 0, so that candidate is chosen.
            var index = Singleton<FightRandomMan>.Instance.RandomIntRange(0, autoSpeakDialogues.Count - 1);
            var autoSpeakParams = autoSpeakDialogues[index];

            // The config is looked up again here. The push step already rejected ids with no
            // config, so this lookup is expected to succeed.
            var conf = Config.Get<ConfDialogue>(autoSpeakParams.autoSpeakTem.dialogID, false);
            autoSpeakDialogue = _ShowDialogue(conf, autoSpeakParams.talker);
            autoSpeakDialogue.SetTalkAction(autoSpeakParams.autoSpeakTem.actionBegin,
                autoSpeakParams.autoSpeakTem.actionLoop, autoSpeakParams.autoSpeakTem.actionEnd);
            autoSpeakDialogue.NextSentence(autoSpeakParams.listener);

            // Only talkers that are TalkingNPC instances switch into their auto-speak state; other
            // characters, or a null talker, just speak the dialogue.
            var npc = autoSpeakParams.talker as TalkingNPC;
            if (npc != null)
            {
                npc.StartAutoSpeak();
            }

            // Every queued candidate is dropped, including those not chosen. Further pushes are
            // refused until the dialogue shown here finishes.
            autoSpeakDialogues.Clear();
        }

        #endregion

        #region show dialogue

        /// <summary>
        /// Returns null when UIMan is missing or the id has no config. Otherwise it registers the
        /// dialogue through _ShowDialogue, with all of its exclusive side effects, and starts the
        /// first sentence with the given listener.
        /// </summary>
        public Dialogue ShowDialogue(int dialogueId, UINodeEventListener listener = null, Character talker = null)
        {
            if (Bean<UIMan>.Instance == null)
            {
                LogMan.Crash("UIMan is null!!!");
                return null;
            }

            var conf = Config.Get<ConfDialogue>(dialogueId, false);
            if (conf == null) return null;

            var dlg = _ShowDialogue(conf, talker);
            dlg.NextSentence(listener);

            return dlg;
        }

        /// <summary>
        /// Builds an ad hoc dialogue config with no sentence ids and the head multi-uninterrupt
        /// show type, then feeds it one context-role sentence with a showTime of 2.0. Returns false
        /// only when UIMan is missing.
        /// </summary>
        public bool ShowAnimDialogue(Character character, string sentence, UINodeEventListener listener = null)
        {
            if (Bean<UIMan>.Instance == null)
            {
                return false;
            }

            ConfDialogue conf = new ConfDialogue();
            conf.sentences = new int[0];
            conf.showType = DialogueShowType.DIALOGUE_SHOW_HEAD_MULTI_UNINTERRUPT;
            Dialogue dlg = _ShowDialogue(conf, character);

            ConfSentence sentenceConf = new ConfSentence();
            sentenceConf.word = sentence;
            sentenceConf.roleType = SentenceRoleType.ROLE_TYPE_CONTEXT;
            sentenceConf.showTime = 2.0f;
            dlg.NextSentence(sentenceConf, listener);
            return true;
        }

        /// <summary>
        /// Central registration path used by every show method. Non-exclusive dialogues are only
        /// added to the list. Exclusive ones may stop the current exclusive dialogue and then apply
        /// side effects chosen by show type. In every case the new dialogue is appended and
        /// listeners are notified.
        /// </summary>
        Dialogue _ShowDialogue(ConfDialogue dialogue, Character talker = null)
        {
            if (dialogue.showType == DialogueShowType.DIALOGUE_SHOW_COMMANDER)
                LogMan.Log("ShowDialogue {0}", dialogue.id);

            var dlg = new Dialogue(dialogue, talker);
            if (dlg.IsExclusive())
            {
                // 关闭通用对话
                Dialogue exclusiveDlg = _GetExclusiveDlg();
                // A new exclusive dialogue replaces the current exclusive one, stopped without
                // animation. A low-priority new dialogue leaves it running, so two exclusive
                // dialogues can then be active at once.
                if (exclusiveDlg != null)
                {
                    if (!dlg.IsLowPriovityDialog())
                    {
                        StopDialogue(exclusiveDlg, true);
                    }
                }

                // The host leader can be null here, so every use below is guarded.
                Hero hostLeader = Singleton<HeroManager>.Instance.GetHostLeader();
                // Force-click head dialogues only make the leader face and talk to the talker.
                // They do not hide UI, disable control or pause the stage.
                if (dlg.GetDlgType() == DialogueShowType.DIALOGUE_SHOW_HEAD_FORCE_CLICK)
                {
                    if (hostLeader != null)
                        hostLeader.Behavior.StartTalking(talker);
                }
                else if (dlg.GetDlgType() == DialogueShowType.DIALOGUE_SHOW_SPECIAL
                    || dlg.GetDlgType() == DialogueShowType.DIALOGUE_SHOW_SPECIAL_WITHOUT_HIDE_UI
                    || dlg.GetDlgType() == DialogueShowType.DIALOGUE_SHOW_NPC_TALK
                    || dlg.GetDlgType() == DialogueShowType.DIALOGUE_SHOW_TUTORIAL_DIALOG
                    || dlg.GetDlgType() == DialogueShowType.DIALOGUE_SHOW_CAMERA_TARGET_NPC_TALK)
                {
                    // Tutorial and special-without-hide-UI dialogues keep the HUD and only clear
                    // the leader's pending input. The other three types hide the HUD through
                    // _HideUI.
                    if (dlg.GetDlgType() != DialogueShowType.DIALOGUE_SHOW_TUTORIAL_DIALOG &&
                        dlg.GetDlgType() != DialogueShowType.DIALOGUE_SHOW_SPECIAL_WITHOUT_HIDE_UI)
                    {
                        _HideUI();
                    }
                    else
                    {
                        if (hostLeader != null)
                            hostLeader.Behavior.ClearInput();
                    }
                    if (hostLeader != null)
                    {
                        hostLeader.Behavior.StartTalking(talker);
                        // Only the two NPC-talk types move the camera. The camera-target variant
                        // uses the no-selection camera settings.
                        if (dlg.GetDlgType() == DialogueShowType.DIALOGUE_SHOW_NPC_TALK)
                        {
                            _StartNPCTalkCamera(talker);
                        }
                        else if (dlg.GetDlgType() == DialogueShowType.DIALOGUE_SHOW_CAMERA_TARGET_NPC_TALK)
                        {
                            _StartNPCTalkCamera(talker, true);
                        }
                    }

                    // Player control is disabled for all five of these types, even when no host
                    // leader exists. StopDialogue re-enables it.
                    HostPlayerController.SetEnable(false);


                    // NPC对话的时候暂停战斗
                    if (StageManager.Instance.IsBattleStage())
                    {
                        // AI and stage are paused with the Dialogue reason only in battle stages.
                        // StopDialogue resumes the same type and reason pairs under the same
                        // condition.
                        Singleton<StagePausePolicy>.Instance.Pause(StagePausePolicy.Type.AI,
                                                            StagePausePolicy.Reason.Dialogue);
                        Singleton<StagePausePolicy>.Instance.Pause(StagePausePolicy.Type.Stage,
                                                            StagePausePolicy.Reason.Dialogue);
                    }

                    // NPC对话的时候锁住战斗时间
                    Singleton<TickableMan>.Instance.LockStageTime();
                }
            }

            // Every dialogue is registered, exclusive or not, so StopDialogue and the query
            // methods can find it. Listeners are notified after the list changes.
            dlgs.Add(dlg);
            BroadCastNearbyNPCChangeEvent();
            return dlg;
        }

        /// <summary>
        /// Returns -1 when the dialogue DB entry has no config. Otherwise the chosen dialogue id
        /// comes from the entry's own GetDialogueId.
        /// </summary>
        public int GetEffectiveDialogueInDB(int dbID)
        {
            ConfDialogueDB conf = Config.Get<ConfDialogueDB>(dbID, true);
            if (conf == null)
                return -1;
            return conf.GetDialogueId();
        }

        /// <summary>
        /// True exactly when a dialogue config exists for the id.
        /// </summary>
        public bool DialogueEffective(int dID)
        {
            ConfDialogue conf = Config.Get<ConfDialogue>(dID, true);
            if (conf == null)
                return false;

            return true;
        }

        /// <summary>
        /// Each StopDialogue call removes dlgs[0] from the list, which is what lets the loop end.
        /// Animations are skipped for every dialogue stopped.
        /// </summary>
        public void StopAllDialog()
        {
            while (dlgs.Count > 0)
            {
                StopDialogue(dlgs[0], true);
            }
        }

        /// <summary>
        /// Ignores null dialogues and those not in the active list, so stopping the same dialogue
        /// twice returns early the second time. It closes the window matching the show type,
        /// reverses the side effects _ShowDialogue applied for that type, clears the dialogue,
        /// unregisters it and notifies listeners.
        /// </summary>
        public void StopDialogue(Dialogue dlg, bool skipAnimation = false)
        {
            if (dlg == null || !dlgs.Contains(dlg))
                return;

            if (dlg.GetDlgType() == DialogueShowType.DIALOGUE_SHOW_COMMANDER)
                LogMan.Log("StopDialogue {0}", dlg.GetConfDialogId());

            var type = dlg.GetDlgType();
            // The three head types share the popup window, so only this dialogue's entry is hidden
            // there. The commander and special types close their whole window.
            switch (type)
            {
                case DialogueShowType.DIALOGUE_SHOW_HEAD_FORCE_CLICK:
                case DialogueShowType.DIALOGUE_SHOW_HEAD_UNINTERRUPT:
                case DialogueShowType.DIALOGUE_SHOW_HEAD_MULTI_UNINTERRUPT:
                    Bean<UIMan>.Instance.UpdateCmd<CALTAVIA.Game.GUIPopupDialogue.Cmd>(cmd => cmd.HideDialog(dlg));
                    break;
                case DialogueShowType.DIALOGUE_SHOW_COMMANDER:
                    Bean<UIMan>.Instance.NavigateHide(CmdID.CmdDialogCommander, null, skipAnimation);
                    break;
                case DialogueShowType.DIALOGUE_SHOW_SPECIAL:
                case DialogueShowType.DIALOGUE_SHOW_NPC_TALK:
                case DialogueShowType.DIALOGUE_SHOW_TUTORIAL_DIALOG:
                case DialogueShowType.DIALOGUE_SHOW_CAMERA_TARGET_NPC_TALK:
                case DialogueShowType.DIALOGUE_SHOW_SPECIAL_WITHOUT_HIDE_UI:
                    Bean<UIMan>.Instance.NavigateHide(CmdID.CmdDialogSpecial, null, skipAnimation);
                    break;
            }
            // Mirrors the branches in _ShowDialogue: force-click only stops the leader talking,
            // while the five special and NPC types also restore control, resume the paused stage,
            // unlock stage time and release the camera.
            if (type == DialogueShowType.DIALOGUE_SHOW_HEAD_FORCE_CLICK)
            {
                Singleton<HeroManager>.Instance.GetHostLeader().Behavior.StopTalking();
            }
            else if (
                type == DialogueShowType.DIALOGUE_SHOW_SPECIAL ||
                 type == DialogueShowType.DIALOGUE_SHOW_SPECIAL_WITHOUT_HIDE_UI ||
                  type == DialogueShowType.DIALOGUE_SHOW_NPC_TALK ||
                   type == DialogueShowType.DIALOGUE_SHOW_TUTORIAL_DIALOG ||
                    type == DialogueShowType.DIALOGUE_SHOW_CAMERA_TARGET_NPC_TALK
                )
            {
                // _ShowUI disposes whatever hide handles are held, no matter which dialogue took
                // them. It does nothing for empty slots, so a type that never hid the HUD leaves
                // it unchanged.
                if (type != DialogueShowType.DIALOGUE_SHOW_TUTORIAL_DIALOG)
                    _ShowUI();

                Singleton<HeroManager>.Instance.GetHostLeader().Behavior.StopTalking();
                HostPlayerController.SetEnable(true);

                if (StageManager.Instance.IsBattleStage())
                {
                    Singleton<StagePausePolicy>.Instance.Resume(StagePausePolicy.Type.AI,
                                                    StagePausePolicy.Reason.Dialogue);
                    Singleton<StagePausePolicy>.Instance.Resume(StagePausePolicy.Type.Stage,
                                                StagePausePolicy.Reason.Dialogue);
                }

               // Paired with the LockStageTime call made when this dialogue was shown.
               Singleton<TickableMan>.Instance.UnlockStageTime();
               // Only the NPC-talk types moved the camera in _ShowDialogue, so only they return it
               // to following the leader.
               if (dlg.GetDlgType() == DialogueShowType.DIALOGUE_SHOW_NPC_TALK
                   || dlg.GetDlgType() == DialogueShowType.DIALOGUE_SHOW_CAMERA_TARGET_NPC_TALK)
               {
                   _StopNPCTalkCamera();
               }

            }

            // The dialogue is cleared before it leaves the list, and listeners run only after the
            // removal.
            dlg.Clear();
            dlgs.Remove(dlg);
            BroadCastNearbyNPCChangeEvent();
        }

        /// <summary>
        /// Stops every other active dialogue spoken by the same talker, with animation. The
        /// dialogue passed in is kept.
        /// </summary>
        public void StopConflictDlg(Dialogue dlg)
        {
            // A dialogue with no talker is left alone; otherwise it would match every other
            // talkerless dialogue.
            if (dlg.GetTalkingUnit() == null)
                return;

            Character talker = dlg.GetTalkingUnit();
            for (int i = 0; i < dlgs.Count; i++)
            {
                if (dlgs[i] == dlg)
                    continue;

                if (talker == dlgs[i].GetTalkingUnit())
                {
                    StopDialogue(dlgs[i]);
                }
            }
        }

        /// <summary>
        /// Counts only exclusive dialogues that interrupt, meaning any type other than the two
        /// head-uninterrupt ones. OnSecondTick uses this to suppress nearby-NPC detection.
        /// </summary>
        public bool HasExeclusiveInterruptDlg()
        {
            foreach (var d in dlgs)
            {
                if (d.IsExclusive() &&
                    d.GetDlgType() != DialogueShowType.DIALOGUE_SHOW_HEAD_UNINTERRUPT &&
                    d.GetDlgType() != DialogueShowType.DIALOGUE_SHOW_HEAD_MULTI_UNINTERRUPT)
                {
                    return true;
                }
            }
            return false;
        }

        public bool HasExclusiveDlg()
        {
            return _GetExclusiveDlg() != null;
        }

        /// <summary>
        /// True if any active dialogue reports IsHeavy, as defined by Dialogue itself.
        /// </summary>
        public bool HasHeavyDialog()
        {
            foreach (var d in dlgs)
            {
                if (d.IsHeavy())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Takes a temporary-hide handle for each window in uiToHide. A slot that already holds a
        /// handle is logged and skipped, so an earlier handle is never overwritten and lost. The
        /// force-hide windows are navigated hidden each time; _ShowUI does not restore them.
        /// </summary>
        void _HideUI()
        {
            for (int i = 0; i < uiToHide.Length; i++)
            {
                if (uiHandler[i] != null)
                {
                    LogMan.Error("something wrong, ui hide more than once");
                    continue;
                }
                // The handle is stored by index; disposing it later in _ShowUI brings the window
                // back.
                var handle = Bean<UIMan>.Instance.HideWindowTemporarily(uiToHide[i], true);
                uiHandler[i] = handle;
            }

            for (int i = 0; i < uiForceHide.Length; i++)
            {
                Bean<UIMan>.Instance.NavigateHide(uiForceHide[i], true, false);
            }
        }

        /// <summary>
        /// Disposes each held handle to restore its window and nulls the slot, so the next _HideUI
        /// can take a new handle without logging an error.
        /// </summary>
        void _ShowUI()
        {
            for (int i = 0; i < uiToHide.Length; i++)
            {
                if (uiHandler[i] != null)
                {
                    uiHandler[i].Dispose();
                    uiHandler[i] = null;
                }
            }
        }

        /// <summary>
        /// Places the camera to frame the host leader and the talker from the side. It does nothing
        /// for a null talker or for the talker already framed. Either the normal or the
        /// no-selection config set supplies the offset, the yaw limits, the ground pitch and the
        /// distance. The result is applied through smoothed position and rotation, and the camera
        /// is told to stay.
        /// </summary>
        void _StartNPCTalkCamera(Character talker, bool isNoSelection = false)
        {
            if (talker == null)
                return;

            // Avoids restarting the camera move when the same NPC is talked to again while already
            // framed. _StopNPCTalkCamera clears cameraTalker so the next call is not skipped.
            if (cameraTalker != null && talker == cameraTalker)
                return;

            Vector3 offset = !isNoSelection ? (Vector3)Config.fight.camera.npcTalkCentralPosOffset : (Vector3)Config.fight.camera.npcTalkNoSelectionCentralPosOffset;
            float cameraFacingAngelMin = !isNoSelection ? Config.fight.camera.npcTalkCameraFacingAngelMin : Config.fight.camera.npcTalkNoSelectionCameraFacingAngelMin;
            float cameraFacingAngelMax = !isNoSelection ? Config.fight.camera.npcTalkCameraFacingAngelMax : Config.fight.camera.npcTalkNoSelectionCameraFacingAngelMax;
            float angelWithGround = !isNoSelection ? Config.fight.camera.npcTalkAngelWithGround : Config.fight.camera.npcTalkNoSelectionAngelWithGround;
            float distance = !isNoSelection ? Config.fight.camera.npcTalkCameraDistance :Config.fight.camera.npcTalkNoSelectionCameraDistance;

            Hero hero = Singleton<HeroManager>.Instance.GetHostLeader();
            // Midpoint of the two positions, raised by the average of their title heights. For
            // example, title heights of 2.0 and 1.6 raise the midpoint by 1.8 before the config
            // offset is added.
            Vector3 targetCameraViewCentralPosition = 0.5f * ((Vector3)hero.Position + (Vector3)talker.Position + Vector3.up *(hero.GetTitleHeight()+talker.GetTitleHeight()));

            targetCameraViewCentralPosition += offset;
            // Horizontal unit vector from the talker to the hero. Its cross product with up, vecV,
            // is the horizontal direction perpendicular to the line between them, the ideal
            // side-on view.
            Vector3 vecH = (Vector3)(hero.Position - talker.Position);
            vecH.y = 0;
            vecH.Normalize();

            Vector3 vecV = Vector3.Cross(vecH, Vector3.up);

            // Current camera forward flattened onto the ground, so only yaw is compared against
            // vecV.
            Vector3 fwd = (Vector3)SmartCamera.Instance.GetForward();
            fwd.y = 0;
            fwd.Normalize();

            // Folds the angle between the camera and the side-on direction into 0 to 90 degrees,
            // so viewing from either side counts alike. The sign records which way the camera
            // leans along the hero-talker line, so corrections rotate toward the limit.
            float angle = Vector3.Angle(fwd, vecV);
            float sign = 1;
            if (angle > 90)
            {
                angle = 180 - angle;

                if (Vector3.Dot(fwd, vecH) > 0)
                    sign = -1;
            }
            else
            {
                if (Vector3.Dot(fwd, vecH) < 0)
                    sign = -1;
            }

            float min = cameraFacingAngelMin;
            float max = cameraFacingAngelMax;
            Quaternion q = Quaternion.LookRotation(fwd);

            // Yaw is clamped into the min to max range by rotating about up. With min 20 and max
            // 60, an angle of 10 turns by 10 degrees times the sign, and an angle of 75 turns by
            // -15 degrees times the sign. An angle already in range is left unchanged.
            if (angle < min)
            {
                q = q * Quaternion.AngleAxis((min - angle) * sign, Vector3.up);
            }
            else if (angle > max)
            {
                q = q * Quaternion.AngleAxis((max - angle) * sign, Vector3.up);
            }

            // After yaw, the rotation is tilted by angelWithGround about its local right axis to
            // set the downward viewing angle.
            q = q * Quaternion.AngleAxis(angelWithGround, Vector3.right);

            fwd = q * Vector3.forward;
            // The camera sits distance units back from the view centre along the final forward, so
            // the centre point stays in the middle of the view.
            Vector3 targetCameraPosition =
                targetCameraViewCentralPosition - fwd * distance;

            SmartCamera.Instance.RedefineSmoothTime(0.5f);
            SmartCamera.Instance.SetSmoothPosition(targetCameraPosition);
            SmartCamera.Instance.SetSmoothRotation(q);
            SmartCamera.Instance.Stay();

            // Remembered so repeated calls for the same talker return early.
            cameraTalker = talker;
        }

        /// <summary>
        /// Forgets the framed talker and smoothly returns the camera, over the same 0.5 smooth
        /// time, to following the host leader.
        /// </summary>
        void _StopNPCTalkCamera()
        {
            cameraTalker = null;
            SmartCamera.Instance.RedefineSmoothTime(0.5f);
            SmartCamera.Instance.FollowHostLeader(true);
        }

        /// <summary>
        /// Returns the first exclusive dialogue in insertion order, or null if none is active.
        /// </summary>
        Dialogue _GetExclusiveDlg()
        {
            foreach (var d in dlgs)
            {
                if (d.IsExclusive())
                {
                    return d;
                }
            }
            return null;
        }

        /// <summary>
        /// On each skill cast whose config names a prompt hero feature, searches hero slots 1 to
        /// HeroNum - 1 of the host player for a matching feature and picks the one with the highest
        /// prompt priority. For example, priorities 5, 5 and 8 in slots 1, 2 and 3 select slot 3.
        /// Ties keep the earlier slot because the comparison is strict. Slot 0 is never checked.
        /// </summary>
        void _OnSkillCasted(Client.StageEvent e)
        {
            Fight.CastSkillEvent skillEvent = e as Fight.CastSkillEvent;
            int skillId = skillEvent.Skill.ID;
            ConfSkill skillCfg = Config.Get<ConfSkill>(skillId, true);
            // Skills without config, or without a prompt feature, produce no dialogue.
            if (skillCfg == null || skillCfg.prompt_hero_type == HeroFeatureType.HERO_FEATURE_NONE)
                return;

            HostPlayer hsotPlayer = PlayerManager.Instance.GetHostPlayer();
            // Starting at Int32.MinValue lets any configured priority, even a negative one, win
            // the first comparison.
            int maxPromptPriority = Int32.MinValue;
            Hero promptDialogueHero = null;
            for (int nIndex = 1; nIndex < Player.HeroNum; ++nIndex)
            {
                Hero hero = hsotPlayer.GetHero(nIndex);
                if (null == hero || null == hero.Data)
                    continue;

                if (hero.Data.Conf.feature == skillCfg.prompt_hero_type)
                {
                    if (hero.Data.Conf.prompt_priority > maxPromptPriority)
                    {
                        promptDialogueHero = hero;
                        maxPromptPriority = hero.Data.Conf.prompt_priority;
                    }
                }
            }

            if (null == promptDialogueHero)
                return;

            // The chosen hero is both the source of the prompt dialogue id and the talker passed
            // to ShowDialogue.
            ShowDialogue(promptDialogueHero.Data.Conf.prompt_dialogue_id, null, promptDialogueHero);
        }
        #endregion




        #region taskBinding
        void BroadCastNearbyNPCChangeEvent()
        {
            if (OnNearbyNPCChange != null)
                OnNearbyNPCChange();
        }

        public bool HasNPCNearby()
        {
            return NearbyNPCUnit != null;
        }

        /// <summary>
        /// The setter is private and is driven by OnSecondTick and ClearNearbyNPCUnit. Assigning
        /// the same unit returns early, so CloseTo and FarAway fire only on a real change. The old
        /// unit is told FarAway before the new one gets CloseTo, then listeners are notified.
        /// </summary>
        public TalkingNPCUnit NearbyNPCUnit
        {
           get { return nearestNPCUnit; }
           private set
            {
                if (nearestNPCUnit == value) return;
                if (nearestNPCUnit != null)
                {
                    nearestNPCUnit.FarAway();
                }

                if (value != null)
                {
                    value.CloseTo();
                }
                nearestNPCUnit = value;
                BroadCastNearbyNPCChangeEvent();
            }
        }

        /// <summary>
        /// Turns the host leader toward the nearest NPC over 0.05 and starts the NPC's interaction
        /// with the leader. Does nothing when no NPC is nearby.
        /// </summary>
        public void TryTalkToNearbyNPC()
        {
            
            if (NearbyNPCUnit == null) return;
            Singleton<HeroManager>.Instance.GetHostLeader().TweenRotationToTarget(NearbyNPCUnit.GetPosition(), 0.05f, false);
            NearbyNPCUnit.Interact(Singleton<HeroManager>.Instance.GetHostLeader());
        }


        /// <summary>
        /// Attaches OnSecondTick to the one-fifth-second tick; each call adds another subscription.
        /// </summary>
        public void OnMainTownUIShow()
        {
            TimeMan timeMan = Bean<TimeMan>.Instance;
            timeMan.OneFifthSecondTickEvent += OnSecondTick;
        }

        /// <summary>
        /// Detaches the tick and clears the nearest NPC, so that unit receives FarAway and
        /// listeners are notified.
        /// </summary>
        public void OnMainTownUIHide()
        {
            TimeMan timeMan = Bean<TimeMan>.Instance;
            timeMan.OneFifthSecondTickEvent -= OnSecondTick;
            ClearNearbyNPCUnit();
        }

        public void OnBeforeDestroy()
        {
            TimeMan timeMan = Bean<TimeMan>.Instance;
            timeMan.OneFifthSecondTickEvent -= OnSecondTick;
            ClearNearbyNPCUnit();
        }

        public void ClearNearbyNPCUnit()
        {
            NearbyNPCUnit = null;
        }

        /// <summary>
        /// Runs on each one-fifth-second tick while attached, and does nothing without a host
        /// leader. It first expires shown dialogue ids recorded at least 3 units of TimeMan.Now
        /// ago; an id recorded at Now 100 is dropped on the first tick with Now at 103 or later. It
        /// then refreshes the nearest NPC.
        /// </summary>
        void OnSecondTick()
        {
            if (Singleton<HeroManager>.Instance.GetHostLeader() == null)
                return;

            toDeleteDialogIds.Clear();
            // Keys are gathered during enumeration and removed afterwards, because removing from
            // the dictionary while enumerating it would throw.
            var enumerator = showedDialogueIds.GetEnumerator();
            long now = Bean<TimeMan>.Instance.Now;
            while(enumerator.MoveNext())
            {
                if (now >= enumerator.Current.Value + 3)
                    toDeleteDialogIds.Add(enumerator.Current.Key);
            }
            foreach (int dialogId in toDeleteDialogIds)
            {
                showedDialogueIds.Remove(dialogId);
            }

            // No NPC counts as nearby while the leader is on a move-to-and-notify path, while an
            // interrupting exclusive dialogue is up, while a task interaction animation is
            // running, or while a tracking result is shown.
            if (Singleton<HeroManager>.Instance.GetHostLeader().Behavior.IsMoveToAndNotify() ||
                HasExeclusiveInterruptDlg() ||
                IsInteractingTaskWithNPC() ||
                Bean<UITrackerMan>.Instance.IsNormalTrackingResultShow())
            {
                NearbyNPCUnit = null;
            }
            else
            {
                // Nearest talking-NPC unit within the configured chat distance. The as cast yields
                // null when nothing is found or the unit is another type.
                NearbyNPCUnit = Singleton<StageUnitManager>.Instance.GetNearestUnit(UnitType.UnitTypeTalkingNPC, Config.roleconst.npc_chat_effective_distance) as TalkingNPCUnit;
            }
        }
        #endregion
        #region tutorial dialog
        /// <summary>
        /// Maps a dialogue id to the TimeMan.Now value when it was first recorded. Task
        /// interactions use it to skip dialogues already seen, until OnSecondTick expires the
        /// entry.
        /// </summary>
        private Dictionary<int ,long> showedDialogueIds = new Dictionary<int, long>();

        /// <summary>
        /// The first timestamp is kept; recording an id again does not extend its lifetime.
        /// </summary>
        public void AddToShowedDialogueIds(int dialogueId)
        {
            if (!showedDialogueIds.ContainsKey(dialogueId))
                showedDialogueIds.Add(dialogueId, Bean<TimeMan>.Instance.Now);
        }

        public void ClearShowedDialogueIds()
        {
            showedDialogueIds.Clear();
        }

        public bool HasDialogueIdShowed(int dialogueId)
        {
            return showedDialogueIds.ContainsKey(dialogueId);
        }

        /// <summary>
        /// Returns the text "null" when nothing is recorded. Otherwise each id is wrapped in spaces
        /// in dictionary enumeration order; ids 5 and 7 give " 5  7 ".
        /// </summary>
        public string CurrentTutorialInfo()
        {
            if (showedDialogueIds == null || showedDialogueIds.Count <= 0)
                return "null";

            string info = "";
            foreach(int dialogId in showedDialogueIds.Keys)
            {
                info += String.Format(" {0} ", dialogId);
            }
            return info;
        }
        #endregion

        #region ShowNPCDialog
        /// <summary>
        /// Set once the current step has started its dialogue or animation, so later callbacks at
        /// the same step do not start it again.
        /// </summary>
        bool nitSelfLooping = false;
        /// <summary>
        /// Set by completion callbacks or when a step has nothing to play. The step function then
        /// resets both flags and advances.
        /// </summary>
        bool nitNeedMoving = false;
        /// <summary>
        /// Ids for the task interaction in progress, read by the step callbacks. Only one
        /// interaction's data is held; starting another overwrites it.
        /// </summary>
        int npcInteractTaskId = 0;
        int npcInteractTaskDialogueId = 0;
        int npcInteractTaskAnimId = 0;
        int npcInteractDungeonId = 0;
        /// <summary>
        /// Zeroes the ids but not the two flags; callers reset nitSelfLooping and nitNeedMoving
        /// themselves before starting a step animation.
        /// </summary>
        void ClearNPCInteractTempData()
        {
            npcInteractTaskId = 0;
            npcInteractTaskDialogueId = 0;
            npcInteractTaskAnimId = 0;
            npcInteractDungeonId = 0;
        }
        /// <summary>
        /// Latest task step animation. IsInteractingTaskWithNPC stays true until its state reaches
        /// Finished.
        /// </summary>
        AnimationBase taskOpAnim = null;
        public bool IsInteractingTaskWithNPC()
        {
            return taskOpAnim != null && taskOpAnim.State != UIAnimationState.Finished;
        }

        /// <summary>
        /// Frames the camera on the talker, hides the HUD and opens the NPC dialog window. The
        /// window's close callback resets the camera and restores the HUD, so the two stay hidden
        /// until that callback runs.
        /// </summary>
        public void ShowSelectItemDialog(Character talker, Metadata.TalkingNPCTemplate talkTemplate)
        {
            StartNPCCameraForNPCDialog(talker);
            _HideUI();
            Bean<UIMan>.Instance.NavigateShow(new GUINPCDialog.Cmd(talkTemplate,
                () => { ResetNPCCameraForNPCDialog(); _ShowUI();}, talker), null, true);
        }

        public void StartNPCCameraForNPCDialog(Character talker, bool isNoSelection = false)
        {
            _StartNPCTalkCamera(talker, isNoSelection);
        }

        public void ResetNPCCameraForNPCDialog()
        {
            _StopNPCTalkCamera();
        }

        /// <summary>
        /// Tries three handlers in order and stops at the first that reports it handled the task:
        /// an accepted task ready for reward or in progress, then the current step of a multi-step
        /// task, then a task that can be accepted.
        /// </summary>
        public void TryShowTaskInteractiveProcess(int taskId, Character talker)
        {
            LogMan.Log($"TryShowTaskInteractiveProcess taskId:{taskId} ");
            // 接取的任务可以推进 type:完成任务给奖励
            if (Singleton<DialogueMan>.Instance.NPCInteractWithAcceptedTask(taskId, talker)) return;
            // 接取的任务可以推进 type:单步任务 多步任务 循环任务
            if (Singleton<DialogueMan>.Instance.NPCInteractWithTaskStep(taskId, talker)) return;
            // 可以接取的任务
            Singleton<DialogueMan>.Instance.NPCInteractWithAcceptableTask(taskId, talker);
        }

        /// <summary>
        /// Returns true when it handled the interaction. For a task ready to claim, it stores the
        /// finish dialogue and animation and runs the finish step animation; if that dialogue was
        /// already shown and ignoreDialogueIdIfShowed is set, it returns true without doing
        /// anything. For a task still in progress, it shows the in-progress talk. Returns false
        /// only for a missing config, or an in-progress task with no talk id and no question
        /// condition.
        /// </summary>
        public bool NPCInteractWithAcceptedTask(int taskId, Character talker, bool ignoreDialogueIdIfShowed=true)
        {
            ClearNPCInteractTempData();

            var conf = Config.Get<ConfTask>(taskId, true);
            if (conf == null) return false;

            if (Bean<TaskMan>.Instance.IsTaskAcceptedAndCanGotAward(taskId))
            {
                nitSelfLooping = false;
                nitNeedMoving = false;

                npcInteractTaskId = taskId;
                npcInteractTaskDialogueId = conf.task_finish_npc_talkid;
                npcInteractTaskAnimId = conf.task_finish_npc_animid;
                if (ignoreDialogueIdIfShowed && HasDialogueIdShowed(npcInteractTaskDialogueId))
                {
                    LogMan.Log($"DialogueMan--NPCInteractWithAcceptedTask -- HasDialogueIdShowed:task:{taskId}");
                    return true;
                }
                LogMan.Log($"NPCInteractWithAcceptedTask taskId:{taskId} ShowTaskDialogueOrAnimAndThenFinishItIfNeed");
                taskOpAnim = new StepAnimation(ShowTaskDialogueOrAnimAndThenFinishItIfNeed, talker);
                Bean<UIMan>.Instance.animationMan.AddAnim(taskOpAnim);
                return true;
            }
            else
            {
                ObjectiveConditionType conditionType = ObjectiveConditionType.OBJECTIVE_CONDITION_DO_SOMETHING;
                // Only the first finish condition decides the branch; a task without conditions
                // defaults to the do-something type.
                if (conf.finish_conditions != null && conf.finish_conditions.Length > 0)
                    conditionType = conf.finish_conditions[0].condition_type;

                if (conditionType == ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_NPC_QUESTION)
                {
                    int finalTalkId = conf.task_going_npc_talkid;
                    UINodeEventListener l = new UINodeEventListener();
                    // For question tasks, the in-progress talk opens the question module with the
                    // condition's key once the dialogue node finishes.
                    l.onNodeFinish = (evt) =>
                    {
                        JumpTool.OpenModule(ModuleName.MODULE_NAME_COMMON_QUESTION,
                        conf.finish_conditions[0].key, ActivityType.ACTIVITY_QUESTION);
                    };
                    ShowDialogue(finalTalkId, l, talker);
                }
                else if (conf.task_going_npc_talkid > 0)
                {
                    LogMan.Log($"NPCInteractWithAcceptedTask taskId:{taskId} 1");
                    ShowDialogue(conf.task_going_npc_talkid, null, talker);
                }
                else
                {
                    return false;
                }

                return true;
            }
        }
        /// <summary>
        /// Step callback for finishing a task. Step 1 shows the finish dialogue once and returns 1
        /// until its listener records the id and sets nitNeedMoving. Step 2 plays the animation
        /// once and returns 2 until its completion callback fires. Step 3 commits the task finish
        /// and returns 0. An id of 0 skips its step at once. waitTime is 0.1, or 0.2 in the last
        /// step.
        /// </summary>
        int ShowTaskDialogueOrAnimAndThenFinishItIfNeed(int step, out AnimationBase waitAnim, out float waitTime, object context, Character talker)
        {
            waitTime = 0;
            waitAnim = null;
            switch (step)
            {
                case 1:
                    waitTime = 0.1f;
                    if (npcInteractTaskDialogueId > 0)
                    {
                        if (!nitSelfLooping)
                        {
                            nitSelfLooping = true;
                            LogMan.Log("ShowDialogue : " + npcInteractTaskDialogueId);
                            this.ShowDialogue(npcInteractTaskDialogueId, new UINodeEventListener
                            {
                                onNodeFinish = (evt) =>
                                {
                                    AddToShowedDialogueIds(npcInteractTaskDialogueId);
                                    nitNeedMoving = true;
                                }
                            }, talker);
                        }
                    }
                    else
                    {
                        nitNeedMoving = true;
                    }

                    if (nitNeedMoving)
                    {
                        nitSelfLooping = false;
                        nitNeedMoving = false;
                        return 2;
                    }
                    return 1;
                case 2:
                    waitTime = 0.1f;
                    if (npcInteractTaskAnimId > 0)
                    {
                        if (!nitSelfLooping)
                        {
                            nitSelfLooping = true;
                            LogMan.Log("ShowAnim : " + npcInteractTaskAnimId);
                            AnimPreloader.PreloadAndPlay(npcInteractTaskAnimId, null, () => nitNeedMoving = true);
                        }
                    }
                    else
                    {
                        nitNeedMoving = true;
                    }

                    if (nitNeedMoving)
                    {
                        nitSelfLooping = false;
                        nitNeedMoving = false;
                        return 3;
                    }
                    return 2;
                case 3:
                    waitTime = 0.2f;
                    // The actual reward request is sent only after dialogue and animation have
                    // both completed.
                    Bean<TaskMan>.Instance.CommitTaskFinish(npcInteractTaskId, true);
                    return 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Does nothing if TaskMan reports the task not acceptable or its config is missing. Unlike
        /// the finish path, it does not check whether the accept dialogue was already shown.
        /// </summary>
        public void NPCInteractWithAcceptableTask(int taskId, Character talker)
        {
            ClearNPCInteractTempData();

            if (!Bean<TaskMan>.Instance.IsTaskAcceptable(taskId)) return;

            var conf = Config.Get<ConfTask>(taskId, true);
            if (conf == null) return;

            nitSelfLooping = false;
            nitNeedMoving = false;

            npcInteractTaskId = taskId;
            npcInteractTaskDialogueId = conf.task_accept_npc_talkid;
            npcInteractTaskAnimId = conf.task_accept_npc_animid;
            LogMan.Log($"NPCInteractWithAcceptableTask taskId:{taskId} 1");
            taskOpAnim = new StepAnimation(ShowTaskDialogueOrAnimAndThenAcceptIt, talker);
            Bean<UIMan>.Instance.animationMan.AddAnim(taskOpAnim);
        }
        /// <summary>
        /// Same dialogue-then-animation sequence as the finish callback, ending with
        /// CommitTaskAccept for the stored task id; the final wait is 0.1 instead of 0.2.
        /// </summary>
        int ShowTaskDialogueOrAnimAndThenAcceptIt(int step, out AnimationBase waitAnim, out float waitTime, object context, Character talker)
        {
            waitTime = 0;
            waitAnim = null;
            switch (step)
            {
                case 1:
                    waitTime = 0.1f;
                    if (npcInteractTaskDialogueId > 0)
                    {
                        if (!nitSelfLooping)
                        {
                            nitSelfLooping = true;
                            LogMan.Log("ShowDialogue : " + npcInteractTaskDialogueId);
                            this.ShowDialogue(npcInteractTaskDialogueId, new UINodeEventListener
                            {
                                onNodeFinish = (evt) =>
                                {
                                    AddToShowedDialogueIds(npcInteractTaskDialogueId);
                                    nitNeedMoving = true;
                                }
                            }, talker);
                        }
                    }
                    else
                    {
                        nitNeedMoving = true;
                    }

                    if (nitNeedMoving)
                    {
                        nitSelfLooping = false;
                        nitNeedMoving = false;
                        return 2;
                    }
                    return 1;
                case 2:
                    waitTime = 0.1f;
                    if (npcInteractTaskAnimId > 0)
                    {
                        if (!nitSelfLooping)
                        {
                            nitSelfLooping = true;
                            LogMan.Log("ShowAnim : " + npcInteractTaskAnimId);
                            AnimPreloader.PreloadAndPlay(npcInteractTaskAnimId, null, () => nitNeedMoving = true);
                        }
                    }
                    else
                    {
                        nitNeedMoving = true;
                    }

                    if (nitNeedMoving)
                    {
                        nitSelfLooping = false;
                        nitNeedMoving = false;
                        return 3;
                    }
                    return 2;
                case 3:
                    waitTime = 0.1f;
                    Bean<TaskMan>.Instance.CommitTaskAccept(npcInteractTaskId);
                    return 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Handles only multi-step tasks. Cycle tasks use the step of their current sub-cycle task
        /// and return false when there is none. When TaskMan has no multi-step item for the id,
        /// TaskTestMan's accepted item is tried instead.
        /// </summary>
        public bool NPCInteractWithTaskStep(int taskId, Character talker)
        {
            var taskItem = Bean<TaskMan>.Instance.GetAcceptedNormalTaskItem(taskId);
            if (taskItem != null && taskItem.IsMultiStepTask)
            {
                if (taskItem.taskType == TaskType.TASK_TYPE_CYCLE)
                {
                    if (taskItem.cycleData.nowSubCycleTaskData != null)
                    {
                        LogMan.Log($"NPCInteractWithTaskStep taskId:{taskId} 1");
                        return NPCInteractWithTaskStep(taskItem.Conf, taskItem.cycleData.nowSubCycleTaskData.stepData.nowStepConf, talker);
                    }
                    return false;
                }
                else
                {
                    LogMan.Log($"NPCInteractWithTaskStep taskId:{taskId} 2");
                    return NPCInteractWithTaskStep(taskItem.Conf, taskItem.stepData.nowStepConf, talker);
                }
            }
            else
            {
                var taskTestItem = Bean<TaskTestMan>.Instance.GetAcceptedTaskItem(taskId);
                if (taskTestItem != null && taskTestItem.IsMultiStepTask)
                {
                    LogMan.Log($"NPCInteractWithTaskStep taskId:{taskId} 3");
                    return NPCInteractWithTaskStep(taskTestItem.Conf, taskTestItem.stepData.nowStepConf, talker);
                }
            }
            return false;
        }

        /// <summary>
        /// Dispatches on the current step's type: NPC dialog, NPC battle or the picture step. Each
        /// stores the step's ids and returns true, starting a step animation unless the step's
        /// dialogue id is already recorded as shown. Other step types return false.
        /// </summary>
        public bool NPCInteractWithTaskStep(ConfTask confTask, ConfTaskStep confStep, Character talker)
        {
            // Null configs return before the temp data is cleared, so the ids from the previous
            // interaction remain.
            if (confTask == null || confStep == null) return false;
            ClearNPCInteractTempData();

            if (confStep.step_type == TaskStepType.TASK_STEP_NPC_DIALOG)
            {
                nitSelfLooping = false;
                nitNeedMoving = false;

                npcInteractTaskId = confTask.id;
                npcInteractTaskDialogueId = confStep.dialog_id;
                npcInteractTaskAnimId = confStep.animation_id;
                if (HasDialogueIdShowed(npcInteractTaskDialogueId))
                {
                    return true;
                }

                taskOpAnim = new StepAnimation(ShowTaskStepDialogProcess, talker);
                Bean<UIMan>.Instance.animationMan.AddAnim(taskOpAnim);
                return true;
            }
            else if (confStep.step_type == TaskStepType.TASK_STEP_NPC_BATTLE)
            {
                nitSelfLooping = false;
                nitNeedMoving = false;

                npcInteractTaskId = confTask.id;
                npcInteractTaskDialogueId = confStep.dialog_id;
                npcInteractTaskAnimId = confStep.animation_id;
                npcInteractDungeonId = confStep.battle_params != null ? confStep.battle_params.dungeon_id : 0;
                if (HasDialogueIdShowed(npcInteractTaskDialogueId))
                {
                    return true;
                }
                // Battle steps record their dialogue as shown before it plays, unlike dialog
                // steps, which record it when the dialogue finishes. A second interaction within
                // the expiry window therefore returns true without entering the dungeon again.
                AddToShowedDialogueIds(npcInteractTaskDialogueId);
                taskOpAnim = new StepAnimation(ShowTaskStepBattleProcess, talker);
                Bean<UIMan>.Instance.animationMan.AddAnim(taskOpAnim);
                return true;
            }
            else if (confStep.step_type == TaskStepType.TASK_STEP_LUHAN_PIC)
            {
                nitSelfLooping = false;
                nitNeedMoving = false;

                npcInteractTaskId = confTask.id;
                npcInteractTaskDialogueId = confStep.dialog_id;
                npcInteractTaskAnimId = confStep.animation_id;
                if (HasDialogueIdShowed(npcInteractTaskDialogueId))
                {
                    return true;
                }

                taskOpAnim = new StepAnimation(ShowTaskStepLuHanPicProcess, talker);
                Bean<UIMan>.Instance.animationMan.AddAnim(taskOpAnim);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same dialogue-then-animation sequence as the task callbacks; step 3 reports the
        /// NPC-dialog step over to the path-finding manager.
        /// </summary>
        int ShowTaskStepDialogProcess(int step, out AnimationBase waitAnim, out float waitTime, object context, Character talker)
        {
            waitTime = 0;
            waitAnim = null;
            switch (step)
            {
                case 1:
                    waitTime = 0.1f;
                    if (npcInteractTaskDialogueId > 0)
                    {
                        if (!nitSelfLooping)
                        {
                            nitSelfLooping = true;
                            LogMan.Log("ShowDialogue : " + npcInteractTaskDialogueId);
                            this.ShowDialogue(npcInteractTaskDialogueId, new UINodeEventListener
                            {
                                onNodeFinish = (evt) =>
                                {
                                    AddToShowedDialogueIds(npcInteractTaskDialogueId);
                                    nitNeedMoving = true;
                                }
                            }, talker);
                        }
                    }
                    else
                    {
                        nitNeedMoving = true;
                    }

                    if (nitNeedMoving)
                    {
                        nitSelfLooping = false;
                        nitNeedMoving = false;
                        return 2;
                    }
                    return 1;
                case 2:
                    waitTime = 0.1f;
                    if (npcInteractTaskAnimId > 0)
                    {
                        if (!nitSelfLooping)
                        {
                            nitSelfLooping = true;
                            LogMan.Log("ShowAnim : " + npcInteractTaskAnimId);
                            AnimPreloader.PreloadAndPlay(npcInteractTaskAnimId, null, () => nitNeedMoving = true);
                        }
                    }
                    else
                    {
                        nitNeedMoving = true;
                    }

                    if (nitNeedMoving)
                    {
                        nitSelfLooping = false;
                        nitNeedMoving = false;
                        return 3;
                    }
                    return 2;
                case 3:
                    waitTime = 0.2f;
                    Bean<UIPathFindingMan>.Instance.OnTaskStepOver(npcInteractTaskId, TaskStepType.TASK_STEP_NPC_DIALOG);
                    return 0;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Dialogue-then-animation sequence for battle steps. Its listener does not record the id,
        /// which was recorded up front. Step 3 enters the task dungeon when an id is configured.
        /// Otherwise it shows an error message and reports the battle step over anyway.
        /// </summary>
        int ShowTaskStepBattleProcess(int step, out AnimationBase waitAnim, out float waitTime, object context, Character talker)
        {
            waitTime = 0;
            waitAnim = null;
            switch (step)
            {
                case 1:
                    waitTime = 0.1f;
                    if (npcInteractTaskDialogueId > 0)
                    {
                        if (!nitSelfLooping)
                        {
                            nitSelfLooping = true;
                            LogMan.Log("ShowDialogue : " + npcInteractTaskDialogueId);
                            this.ShowDialogue(npcInteractTaskDialogueId, new UINodeEventListener
                            {
                                onNodeFinish = (evt) =>
                                {
                                    nitNeedMoving = true;
                                }
                            }, talker);
                        }
                    }
                    else
                    {
                        nitNeedMoving = true;
                    }

                    if (nitNeedMoving)
                    {
                        nitSelfLooping = false;
                        nitNeedMoving = false;
                        return 2;
                    }
                    return 1;
                case 2:
                    waitTime = 0.1f;
                    if (npcInteractTaskAnimId > 0)
                    {
                        if (!nitSelfLooping)
                        {
                            nitSelfLooping = true;
                            LogMan.Log("ShowAnim : " + npcInteractTaskAnimId);
                            AnimPreloader.PreloadAndPlay(npcInteractTaskAnimId, null, () =>
                            {
                                nitNeedMoving = true;
                            });
                        }
                    }
                    else
                    {
                        nitNeedMoving = true;
                    }

                    if (nitNeedMoving)
                    {
                        nitSelfLooping = false;
                        nitNeedMoving = false;
                        return 3;
                    }
                    return 2;
                case 3:
                    waitTime = 0.2f;
                    if (npcInteractDungeonId > 0)
                    {
                        LogMan.Log("DungeonEnter : " + DungeonPlayType.TaskDungeon, npcInteractDungeonId);
                        Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.TaskDungeon, npcInteractDungeonId, 0, 0);
                    }
                    else
                    {
                        UIUtils.ShowSystemErrorMessage("Dungeon Id Error");
                        Bean<UIPathFindingMan>.Instance.OnTaskStepOver(npcInteractTaskId, TaskStepType.TASK_STEP_NPC_BATTLE);
                    }
                    return 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Dialogue-then-animation sequence ending by opening the picture window. The step is not
        /// reported over here; that happens later in OnLuHanPicOver.
        /// </summary>
        int ShowTaskStepLuHanPicProcess(int step, out AnimationBase waitAnim, out float waitTime, object context, Character talker)
        {
            waitTime = 0;
            waitAnim = null;
            switch (step)
            {
                case 1:
                    waitTime = 0.1f;
                    if (npcInteractTaskDialogueId > 0)
                    {
                        if (!nitSelfLooping)
                        {
                            nitSelfLooping = true;
                            LogMan.Log("ShowDialogue : " + npcInteractTaskDialogueId);
                            this.ShowDialogue(npcInteractTaskDialogueId, new UINodeEventListener
                            {
                                onNodeFinish = (evt) =>
                                {
                                    nitNeedMoving = true;
                                }
                            }, talker);
                        }
                    }
                    else
                    {
                        nitNeedMoving = true;
                    }

                    if (nitNeedMoving)
                    {
                        nitSelfLooping = false;
                        nitNeedMoving = false;
                        return 2;
                    }
                    return 1;
                case 2:
                    waitTime = 0.1f;
                    if (npcInteractTaskAnimId > 0)
                    {
                        if (!nitSelfLooping)
                        {
                            nitSelfLooping = true;
                            LogMan.Log("ShowAnim : " + npcInteractTaskAnimId);
                            AnimPreloader.PreloadAndPlay(npcInteractTaskAnimId, null, () =>
                            {
                                nitNeedMoving = true;
                            });
                        }
                    }
                    else
                    {
                        nitNeedMoving = true;
                    }

                    if (nitNeedMoving)
                    {
                        nitSelfLooping = false;
                        nitNeedMoving = false;
                        return 3;
                    }
                    return 2;
                case 3:
                    waitTime = 0.2f;
                    CmdUniversal cmd = new CmdUniversal(CmdID.CmdLuHanDialog);

                    Bean<UIMan>.Instance.NavigateShow(cmd, null, false);
                    return 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Reports the picture step over for the task stored by the last interaction. It is skipped
        /// when the id is 0, as it is after ClearNPCInteractTempData with no later task set.
        /// </summary>
        public void OnLuHanPicOver()
        {
            if(npcInteractTaskId > 0)
            {
                Bean<UIPathFindingMan>.Instance.OnTaskStepOver(npcInteractTaskId, TaskStepType.TASK_STEP_LUHAN_PIC);
            }
        }
        #endregion
    }

}
