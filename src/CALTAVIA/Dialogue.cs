/*
 * Plays one configured dialogue sentence by sentence. The index starts at -1, and each
 * NextSentence call moves it forward, looks up the sentence config and passes it to a popup,
 * commander or special dialog UI, chosen by the dialogue's show type. For head-style dialogues it
 * first works out which character speaks, switches NPC talk animations when the speaker changes
 * and asks DialogueMan to stop conflicting dialogues. Stepping past the last sentence asks
 * DialogueMan to stop this dialogue, and Clear marks it finished so further advance calls do
 * nothing. Time fed in through Update is what CanSkip checks against the config's skip limits.
 */
using System;
using System.Collections.Generic;
using Client;
using Client.Character;

namespace CALTAVIA
{
    public class Dialogue
        {
            private ConfDialogue conf;
            private Character talker;
            private bool isFinished = false;
            /// <summary>
            /// Seconds accumulated by Update since construction; CanSkip compares it with
            /// conf.skipMinTime.
            /// </summary>
            private float _time = 0;
            /// <summary>
            /// Animation names handed to a TalkingNPC: begin and loop when it becomes the speaker,
            /// end when it stops speaking or the dialogue is cleared.
            /// </summary>
            private string talkActionBegin;
            private string talkActionLoop;
            private string talkActionEnd;
            /// <summary>
            /// Index into conf.sentences of the sentence on screen; -1 means none has been shown
            /// yet, so the first NextSentence call shows index 0.
            /// </summary>
            private int currentSentenceIndex { get; set; }
            /// <summary>
            /// Speaker of the current head-style sentence; compared with the next speaker to decide
            /// whether talk animations must switch.
            /// </summary>
            private Character currentTalkingUnit { get; set; }
            public bool Finished
            {
                get { return isFinished; }
            }

            public Dialogue(ConfDialogue conf, Character talker)
            {
                this.conf = conf;
                this.talker = talker;
                currentSentenceIndex = -1;
                _time = 0;
            }

            public void SetTalkAction(string begin, string loop, string end)
            {
                talkActionBegin = begin;
                talkActionLoop = loop;
                talkActionEnd = end;
            }

            public DialogueShowType GetDlgType()
            {
                return conf.showType;
            }

            public int GetConfDialogId()
            {
                return conf.id;
            }

            public bool DialogNeedShowOption()
            {
                return conf.showOption;
            }

            public bool SentenceNeedShowOption()
            {
                // True only while the last sentence is showing and the dialogue config asks for
                // options, e.g. with 3 sentences only at index 2.
                return conf.showOption && conf.sentences != null && currentSentenceIndex == conf.sentences.Length - 1;
            }

            public Character GetTalkingUnit()
            {
                return currentTalkingUnit;
            }

            public bool IsHeadDialog()
            {
                switch (GetDlgType())
                {
                    case DialogueShowType.DIALOGUE_SHOW_HEAD_UNINTERRUPT:
                    case DialogueShowType.DIALOGUE_SHOW_HEAD_MULTI_UNINTERRUPT:
                    case DialogueShowType.DIALOGUE_SHOW_HEAD_FORCE_CLICK:
                        return true;
                    default:
                        return false;
                }
            }

            public bool IsLowPriovityDialog()
            {
                // Since FORCE_CLICK is already one of the head types, this is true for exactly the
                // three head show types.
                return IsHeadDialog() || GetDlgType() == DialogueShowType.DIALOGUE_SHOW_HEAD_FORCE_CLICK;
            }

            public bool IsExclusive()
            {
                // Every show type except HEAD_MULTI_UNINTERRUPT counts as exclusive.
                return GetDlgType() != DialogueShowType.DIALOGUE_SHOW_HEAD_MULTI_UNINTERRUPT;
            }

            public bool IsHeavy()
            {
                switch (GetDlgType())
                {
                    case DialogueShowType.DIALOGUE_SHOW_SPECIAL:
                    case DialogueShowType.DIALOGUE_SHOW_SPECIAL_WITHOUT_HIDE_UI:
                    case DialogueShowType.DIALOGUE_SHOW_TUTORIAL_DIALOG:
                    case DialogueShowType.DIALOGUE_SHOW_NPC_TALK:
                        return true;
                    default:
                        return false;
                }
            }

            public void Stop()
            {
                Singleton<DialogueMan>.Instance.StopDialogue(this);
            }

            public bool CanSkip()
            {
                // Without a config there is nothing to hold the player back, so skipping is
                // allowed.
                if (conf == null)
                {
                    return true;
                }

                // Both thresholds must be met, e.g. with skipMinTime 2 and 1.5 seconds elapsed the
                // answer is false.
                if (conf.skipMinTime > _time)
                {
                    return false;
                }

                if (conf.skipMinSentence > currentSentenceIndex)
                {
                    return false;
                }

                // Only an index inside the sentence list is checked further; past the end nothing
                // blocks skipping.
                if (currentSentenceIndex < conf.sentences.Length)
                {
                    ConfSentence stc = Config.Get<ConfSentence>(conf.sentences[currentSentenceIndex]);
                    // A sentence that shows at least one option must be answered, so it cannot be
                    // skipped.
                    if (stc != null && stc.showOption && stc.options != null && stc.options.Length > 0)
                    {
                        return false;
                    }

                    //tutorial dialog 必须只有一句话.排除这个情况
                    if (GetDlgType() == DialogueShowType.DIALOGUE_SHOW_TUTORIAL_DIALOG)
                    {
                        return false;
                    }

                    if (SentenceNeedShowOption())
                    {
                        return false;
                    }
                }

                return true;
            }

            public void Update(float deltaTime)
            {
                // Time only advances when the owner calls this each frame.
                _time += deltaTime;
            }

            public void Clear()
            {
                // Ends the speaking NPC's animation before dropping references; setting isFinished
                // makes every later advance or jump call return at once.
                if (currentTalkingUnit is TalkingNPC)
                    (currentTalkingUnit as TalkingNPC).StopTalkAction(talkActionEnd);
                currentTalkingUnit = null;
                talker = null;
                isFinished = true;
            }

            public void NextSentence(Unity.UINodeEventListener listener = null)
            {
                // Called after Clear, this does nothing, so a late UI click cannot revive a
                // finished dialogue.
                if (isFinished)
                    return;
                ++currentSentenceIndex;
                // Stepping past the last sentence ends the dialogue instead of indexing out of
                // range.
                if (conf.sentences.Length <= currentSentenceIndex)
                {
                    Stop();
                    return;
                }

                ConfSentence stc = Config.Get<ConfSentence>(conf.sentences[currentSentenceIndex]);
                if (stc == null)
                {
                    LogMan.Error("对话需要的句子为空: 对话id：{0} 句子id：{1}", conf.id, conf.sentences[currentSentenceIndex]);
                    // A missing sentence config is logged and skipped by advancing again, so a run
                    // of missing entries walks forward until one is found or the end stops the
                    // dialogue.
                    NextSentence();
                }
                else
                    NextSentence(stc, listener);
            }

            public void GoToLastSentence(Unity.UINodeEventListener listener = null)
            {
                if (isFinished)
                    return;
                // Jumps straight to the final sentence; if its config is missing, the fallback
                // NextSentence moves past the end and stops the dialogue.
                currentSentenceIndex = conf.sentences.Length - 1;
                ConfSentence stc = Config.Get<ConfSentence>(conf.sentences[currentSentenceIndex]);
                if (stc == null)
                {
                    LogMan.Error("对话需要的句子为空: 对话id：{0} 句子id：{1}", conf.id, conf.sentences[currentSentenceIndex]);
                    NextSentence();
                }
                else
                    NextSentence(stc, listener);
            }

            /// <summary>
            /// Shows a given sentence without touching currentSentenceIndex; callers that jump set
            /// the index themselves first.
            /// </summary>
            public void NextSentence(ConfSentence stc, Unity.UINodeEventListener listener = null)
            {
                if (isFinished)
                    return;

                switch (conf.showType)
                {
                    case DialogueShowType.DIALOGUE_SHOW_HEAD_UNINTERRUPT:
                    case DialogueShowType.DIALOGUE_SHOW_HEAD_MULTI_UNINTERRUPT:
                    case DialogueShowType.DIALOGUE_SHOW_HEAD_FORCE_CLICK:
                        // Head-style sentences need a speaker in the scene; if none is found the
                        // sentence is skipped by advancing to the next one.
                        Character talkingUnit = _FindTalkUnit(stc.roleType, stc.roleValue);
                        if (talkingUnit == null)
                        {
                            NextSentence();
                        }
                        else
                        {
                            // Animations only change when the speaker changes: the new NPC starts
                            // its begin/loop action before the old one gets its end action.
                            if (currentTalkingUnit != talkingUnit)
                            {
                                if (talkingUnit is TalkingNPC)
                                    (talkingUnit as TalkingNPC).ShowTalkAction(talkActionBegin, talkActionLoop);
                                if (currentTalkingUnit is TalkingNPC)
                                    (currentTalkingUnit as TalkingNPC).StopTalkAction(talkActionEnd);
                            }

                            currentTalkingUnit = talkingUnit;
                            // Other dialogues that conflict with this one are stopped before the
                            // popup is shown or updated.
                            Singleton<DialogueMan>.Instance.StopConflictDlg(this);
                            Bean<Unity.UIMan>.Instance.NavigateShowOrUpdate<CALTAVIA.Game.GUIPopupDialogue.Cmd>(new CALTAVIA.Game.GUIPopupDialogue.Cmd(), (cmd) => cmd.ShowSentence(this, stc), listener);
                        }
                        break;
                    case DialogueShowType.DIALOGUE_SHOW_COMMANDER:
                        // Commander dialogues show without resolving a speaker.
                        Bean<Unity.UIMan>.Instance.NavigateShowOrUpdate<CALTAVIA.Game.GUIDialogCommander.Cmd>(new CALTAVIA.Game.GUIDialogCommander.Cmd(), (cmd) => cmd.ShowSentence(this, stc, true), listener);
                        break;
                    case DialogueShowType.DIALOGUE_SHOW_SPECIAL:
                    case DialogueShowType.DIALOGUE_SHOW_NPC_TALK:
                    case DialogueShowType.DIALOGUE_SHOW_TUTORIAL_DIALOG:
                    case DialogueShowType.DIALOGUE_SHOW_CAMERA_TARGET_NPC_TALK:
                    case DialogueShowType.DIALOGUE_SHOW_SPECIAL_WITHOUT_HIDE_UI:
                        Bean<Unity.UIMan>.Instance.NavigateShowOrUpdate<CALTAVIA.Game.GUIDialogSpecial.Cmd>(new CALTAVIA.Game.GUIDialogSpecial.Cmd(), (cmd) => cmd.ShowSentence(this, stc), listener);
                        break;
                }
            }

            public void ShowBattleConfirmDlg(BattlePositionType type, int dungeonId, string content, EventHandler onConfirm, EventHandler onCancel = null)
            {
                CALTAVIA.Game.DialogBattleConfirm dlg = new CALTAVIA.Game.DialogBattleConfirm(type, dungeonId);
                // The content string is passed through Locale.L before display; the confirm and
                // cancel handlers are attached as given.
                dlg.Message = Locale.L(content);
                dlg.ClickButtonConfirm += onConfirm;
                dlg.ClickButtonCancel += onCancel;
                dlg.Show();
            }

            public void PlayAudio(string audio)
            {
                // Both an empty string and "0" mean no audio for this sentence.
                if (string.IsNullOrEmpty(audio) || audio == "0")
                {
                    return;
                }

                // With no talker, the host leader voices the line, cutting off any sound it was
                // playing.
                if (talker == null && Singleton<HeroManager>.Instance.GetHostLeader() != null)
                {
                    var leader = Singleton<HeroManager>.Instance.GetHostLeader();
                    leader.StopSFX();
                    leader.PlaySFX(audio);
                }
                else
                {
                    // Only hero talkers get their voice name run through token replacement; other
                    // characters play the name as given.
                    if (talker is Hero)
                    {
                        Hero hero = talker as Hero;
                        audio = GetVoice(audio);
                    }
                    // Reached with a null talker only when there is no host leader, in which case
                    // nothing plays.
                    if (talker == null)
                        return;
                    talker.StopSFX();
                    talker.PlaySFX(audio);
                }
            }

            public string GetVoice(string voice)
            {
                bool isCareer0 = false;
                // The career flag from ReplaceSpecialToken is not used here; a null voice stays
                // null.
                return voice != null ? StringUtil.ReplaceSpecialToken(voice, out isCareer0) : null;
            }

            public bool HasSelectionSentence()
            {
                // Scans from the current sentence to the first one with showOption set and reports
                // true only if that sentence lies ahead; if the current sentence is itself the
                // option sentence the result is false.
                for (int i = currentSentenceIndex; i < conf.sentences.Length; i = i + 1)
                {
                    ConfSentence stc = Config.Get<ConfSentence>(conf.sentences[i]);

                    if (stc.showOption)
                    {
                        return i != currentSentenceIndex;
                    }
                }

                return false;
            }

            public void GotoSelectionSentence(Unity.UINodeEventListener listener = null)
            {
                // Unlike HasSelectionSentence, the loop does not stop at a match: every later
                // option sentence found moves the index there and is shown in turn.
                for (int i = currentSentenceIndex; i < conf.sentences.Length; i = i + 1)
                {
                    ConfSentence stc = Config.Get<ConfSentence>(conf.sentences[i]);

                    if (stc.showOption)
                    {
                        if (i != currentSentenceIndex)
                        {
                            currentSentenceIndex = i;
                            NextSentence(stc, listener);
                        }
                    }
                }
            }

            public void OnSelectionOption(int index, ConfSentence stc, Unity.UINodeEventListener listener = null)
            {
                if (conf != null)
                {
                    // The choice is published at once with the dialogue id, the option index and
                    // the sentence, before the dialogue moves on.
                    Singleton<Client.StageEventManager>.Instance.FireEvent(new CALTAVIA.Fight.DialogueChooseOptionEvent(conf.id, index, stc), StageEventManager.Usage.Immediate);
                }

                if (stc.options[index] != null)
                {
                    // A non-zero optionNextSentence jumps to that sentence without changing
                    // currentSentenceIndex, so a later plain NextSentence continues from the old
                    // position; zero just advances.
                    if (stc.options[index].optionNextSentence != 0)
                    {
                        ConfSentence sentence = Config.Get<ConfSentence>(stc.options[index].optionNextSentence);
                        NextSentence(sentence, listener);
                    }
                    else
                    {
                        NextSentence();
                    }
                }
            }

            private Character _FindTalkUnit(SentenceRoleType roleType, int roleValue)
            {
                switch (roleType)
                {
                    case SentenceRoleType.ROLE_TYPE_NPC:
                        return _GetNPC(roleValue);
                    case SentenceRoleType.ROLE_TYPE_PARTNER:
                        // A partner only speaks if its hero is visible to some camera; the first
                        // visible hero with a matching config id is used.
                        foreach (var p in Singleton<HeroManager>.Instance)
                        {
                            Hero h = p.Value;
                            if (h.Data.Conf.id == roleValue && Singleton<Fight.UnityStageModelViewSystem>.Instance.GetView(h).IsVisibleByAnyCamera())
                            {
                                return h;
                            }
                        }
                        break;
                    case SentenceRoleType.ROLE_TYPE_BATTLE_ROLE:
                        return PlayerManager.Instance.GetHostPlayer().GetHero(roleValue);
                    case SentenceRoleType.ROLE_TYPE_CONTEXT:
                        // Context role means the character the dialogue was created with.
                        return talker;
                }
                return null;
            }

            /// <summary>
            /// One shared scratch list for every Dialogue; it is cleared before and after each
            /// lookup so no NPC stays referenced between calls.
            /// </summary>
            private static List<NPC> npcs = new List<NPC>();

            private Character _GetNPC(int roleValue)
            {
                npcs.Clear();
                NPCManager.Instance.GetNPCByTemplateID(roleValue, npcs);
                if (npcs.Count == 0)
                {
                    LogMan.Error("句子需要的npc不存在: 句子id:{1},npc id:{2}", conf.id, conf.sentences[currentSentenceIndex], roleValue);
                }

                // Visibility filtering only runs when several NPCs match; a single match is kept
                // even if no camera sees it.
                if (npcs.Count > 1)
                {
                    for (int i = npcs.Count - 1; i >= 0; --i)
                    {
                        if (npcs[i] == null || !Singleton<Fight.UnityStageModelViewSystem>.Instance.GetView(npcs[i]).IsVisibleByAnyCamera())
                        {
                            npcs.RemoveAt(i);
                        }
                    }
                }

                if (npcs.Count == 0)
                {
                    return null;
                }

                // When several visible NPCs share the template id, one of them is picked at random
                // as the speaker.
                NPC talkingUnit = npcs[Rand.RandomInt(0, npcs.Count)];
                npcs.Clear();
                return talkingUnit;
            }
        }
}
