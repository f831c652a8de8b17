/*
 * Connects fight and NPC logic to the Unity UI by implementing IFightUISystem as a singleton that
 * holds no state of its own. Each call is forwarded to the shared managers: dialogue requests to
 * DialogueMan, task lookups to TaskMan, and screen changes to Bean<UIMan> commands and windows.
 * Fight HUD changes are applied through UpdateCmd on GUIFightMain.Cmd. Per-caster progress bars
 * and head text go to the GUIFightDynamicInfo window. Many methods first check
 * Bean<UIMan>.Instance and either do nothing or return a neutral result when no UI manager exists,
 * so fight code can run without a UI.
 */
using System.Collections.Generic;
using CALTAVIA.Fight;
using CALTAVIA.Game;
using CALTAVIA.Unity;
using Metadata;

namespace CALTAVIA
{
    public class UnityFightUISystem : Singleton<UnityFightUISystem>, IFightUISystem
    {
        public IFightDialog ShowInteractiveDialogue(int dialogueId, Client.Character.Character talker)
        {
            // With no UI manager the caller still receives a non-null IFightDialog, wrapping null
            // instead of a live dialogue, so it never has to null-check the result.
            if (Bean<CALTAVIA.Unity.UIMan>.Instance == null) return new UnityFightDialog(null);
            return new UnityFightDialog(Singleton<DialogueMan>.Instance.ShowDialogue(dialogueId, null, talker));
        }

        public void ShowNPCDialog(Client.Character.TalkingNPC npc)
        {
            TalkingNPCTemplate talkTemplate = npc.TalkTemplate;
            if (talkTemplate.dialougeDBs == null)  return;

            // The dialogue databases are scanned from last to first, so later entries take
            // priority. The first one whose effective dialogue id is zero or more is shown and the
            // scan stops. For example, with three databases where the last yields -1 and the
            // middle yields 5, dialogue 5 is shown and the first database is never queried.
            for (int i = talkTemplate.dialougeDBs.Length - 1; i >= 0; --i)
            {
                int dialogueId = Singleton<DialogueMan>.Instance.GetEffectiveDialogueInDB(talkTemplate.dialougeDBs[i]);
                if (dialogueId >= 0)
                {
                    Singleton<DialogueMan>.Instance.ShowDialogue(dialogueId, null, npc);
                    break;
                }
            }
        }

        public void ShowDialogue(int dialogueId, Client.Character.Character talker)
        {
            // Dialogues are only shown while in battle or in the main city; anywhere else the
            // request is dropped.
            if (!Singleton<CALTAVIA.Game.Game>.Instance.IsInBattle() &&
                !Singleton<CALTAVIA.Game.Game>.Instance.IsInMainCity()) return;

            Singleton<DialogueMan>.Instance.ShowDialogue(dialogueId, null, talker);
        }

        public bool ShowNPCUIEntrance(int unitId, TalkingNPCTemplate template)
        {
            // The return value reports whether the template defines a UI entrance at all. It is
            // true for any non-CmdNull entrance, even if the opened screen does nothing, and false
            // only for CmdNull.
            if (template.uiEntrance != CmdID.CmdNull)
            {
                switch (template.uiEntrance)
                {
                    case CmdID.CmdWorshipPopUp:
                        CALTAVIA.Game.WorshipTool.OpenWorship(template.Present.rankingType);
                        break;
                    case CmdID.CmdArena:
                        CALTAVIA.Game.TrialTools.JumpToNormalArenaEnemyDatasExisted(null, false);
                        break;
                    case CmdID.CmdWeddingLuckyDraw:
                        // The wedding lottery is handled by a Lua static function, which receives
                        // the NPC's unit id as its single argument.
                        Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.WeddingSceneMan", "ShowLottteryDraw", new object[] { unitId });
                        break;
                    default:
                    {
                        // Any other entrance id is opened through the architecture manager's
                        // default command. If no default command is created, a CmdEmpty carrying
                        // the same id is navigated to instead, so the entrance still opens.
                        CmdBase cmd = Bean<CALTAVIA.Unity.UIMan>.Instance.architectureMan.CreateDefaultCmd(template.uiEntrance, true);
                        if (cmd == null)
                        {
                            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new CmdEmpty(template.uiEntrance));
                        }
                        else
                        {
                            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(cmd);
                        }
                    }
                        break;
                }
                return true;
            }
            return false;
        }

        public void ShowNPCSelectItemDialog(Client.Character.TalkingNPC npc, TalkingNPCTemplate talkTemplate)
        {
            Singleton<DialogueMan>.Instance.ShowSelectItemDialog(npc, talkTemplate);
        }

        public void PushNPCAutoSpeakDialogue(Client.Character.TalkingNPC npc, TalkingNPCAutoSpeakTemplate speak)
        {
            Singleton<DialogueMan>.Instance.PushTalkNPCAutoSpeakDialogue(speak, null, npc);
        }

        public void ShowNPCAutoSpeakDialogue()
        {
            Singleton<DialogueMan>.Instance.ShowTalkNPCAutoSpeakDialogue();
        }

        public void UpdateStageProgress(bool show, int progress)
        {
            // Without a UI manager the progress change is only written to the battle verbose log.
            // The progress value is cast to long for the log's format argument.
            if (Bean<CALTAVIA.Unity.UIMan>.Instance != null)
            {
                if (show)
                {
                    Bean<CALTAVIA.Unity.UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>((cmd) =>
                    {
                        cmd.ShowFightProgress(progress);
                    });
                }
                else
                {
                    Bean<CALTAVIA.Unity.UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>((cmd) =>
                    {
                        cmd.HideFightProgress();
                    });
                }
            }
            else
            {
                if(show)
                    LogMan.BattleVerbose("ShowProgress : {0}", (long)progress);
                else
                    LogMan.BattleVerbose("HideProgress");
            }
        }

        public void ShowAIWords(Metadata.ShowWordsDescriptor data)
        {
            if (Bean<CALTAVIA.Unity.UIMan>.Instance == null) return;

            Bean<CALTAVIA.Unity.UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>((cmd) =>
            {
                // The words are localised before display, and each colour channel is divided by
                // 255 when building the top and bottom UnityEngine colours.
                cmd.ShowWords(Locale.L(data.words), data.time, 
                                        new UnityEngine.Color(data.topColor.r / 255, data.topColor.g / 255, data.topColor.b / 255, data.topColor.a / 255), 
                                        new UnityEngine.Color(data.bottomColor.r / 255, data.bottomColor.g / 255, data.bottomColor.b / 255, data.bottomColor.a / 255));
            });
        }

        /// <summary>
        /// Static helper that shows the award screen at most once per call. It stops at the first
        /// first-pass drop that is an item, equals the configured awake stone id, and has
        /// show_on_dungeon_first_complete set. In that case onFinish is handed to the award command
        /// instead of being called here. If no drop qualifies, onFinish runs immediately. With no
        /// UI manager the method returns before onFinish is reached.
        /// </summary>
        public static void ShowDropItemUI(int dungeonId, System.Action onFinish)
        {
            if (Bean<CALTAVIA.Unity.UIMan>.Instance == null) return;
            var confDungeon = Config.Get<ConfDungeon>(dungeonId);
            for (var i = 0; i < confDungeon.first_pass_drop_items.Length; i++)
            {
                if (confDungeon.first_pass_drop_items[i].bonus_type != EGoodsType.GOODS_ITEM)
                    continue;
                int id = confDungeon.first_pass_drop_items[i].bonus_id;
                if(id != Config.fight.reward.awakeStoneItemId)
                    continue;
                var confItem = Config.Get<ConfItem>(id);
                if (confItem.show_on_dungeon_first_complete)
                {
                    Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUIFightShowAwardItem.Cmd(confDungeon.first_pass_drop_items[i], onFinish));
                    return;
                }
            }
            onFinish();
        }

        public void ShowSkillUIEffect(CALTAVIA.Fight.UIAppearEffectData effect, float escape)
        {
            if (Bean<CALTAVIA.Unity.UIMan>.Instance == null) return;

            // A fresh GUISkillUIEffect command is supplied together with a callback that pushes
            // the effect data and the escape time into the command.
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShowOrUpdate<GUISkillUIEffect.Cmd>(new GUISkillUIEffect.Cmd(), cmd => cmd.Update(effect, escape));
        }

        /// <summary>
        /// Task interaction has a fixed precedence: an accepted task to talk about, then a task
        /// step, then an acceptable task. The first positive id decides the branch. Because these
        /// are else-if branches, a positive talkTaskId whose interaction fails returns false
        /// without trying the step or acceptable ids. The acceptable-task branch returns true
        /// regardless of the interaction's outcome.
        /// </summary>
        public bool ShowActiveTask(TalkingNPCTemplate talkTemplate, Client.Character.TalkingNPC talker)
        {
            if (talkTemplate.taskIds != null && talkTemplate.taskIds.Length > 0)
            {
                int talkTaskId;
                int taskStepId;
                int acceptableTaskId;
                if (Bean<TaskMan>.Instance.DoesNPCHasTaskToTalk(talkTemplate.taskIds, talkTemplate.id, out talkTaskId, out taskStepId, out acceptableTaskId))
                {
                    if (talkTaskId > 0)
                    {
                        if (Singleton<DialogueMan>.Instance.NPCInteractWithAcceptedTask(talkTaskId, talker, true))
                        {
                            return true;
                        }
                    }
                    else if (taskStepId > 0)
                    {
                        if (Singleton<DialogueMan>.Instance.NPCInteractWithTaskStep(taskStepId, talker))
                        {
                            return true;
                        }
                    }
                    else if (acceptableTaskId > 0)
                    {
                        Singleton<DialogueMan>.Instance.NPCInteractWithAcceptableTask(acceptableTaskId, talker);
                        return true;
                    }
                }
            }
            return false;
        }

        public void ShowWarning(string msg)
        {
            if (Bean<CALTAVIA.Unity.UIMan>.Instance == null) return;

            Bean<CALTAVIA.Unity.UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>((cmd) =>
            {
                cmd.ShowWarning(msg);
            });
        }

        public void HideWarning()
        {
            if (Bean<CALTAVIA.Unity.UIMan>.Instance == null) return;

            Bean<CALTAVIA.Unity.UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>((cmd) =>
            {
                cmd.HideWarning();
            });
        }

        public void ShowSkillProgress(Client.Character.Character caster, float totalTime, string bone, FFVector3 offset)
        {
            if (Bean<CALTAVIA.Unity.UIMan>.Instance == null) return;
            // The progress bar is keyed by the caster's transform object and follows it with the
            // given bone and offset. Nothing happens if the dynamic info window is not available.
            var gUIFightDynamicInfo = Bean<CALTAVIA.Unity.UIMan>.Instance.GetWindow<GUIFightDynamicInfo>(WindowID.WinFightDynamicInfo);
            if (gUIFightDynamicInfo != null)
            {
                gUIFightDynamicInfo.PushProgressBar(caster.stageUnit.GetTransformObject(), (UnityEngine.Vector3)offset, null, totalTime, bone);
            }
        }

        public void InterruptSkillProgress(Client.Character.Character caster)
        {
            if (Bean<CALTAVIA.Unity.UIMan>.Instance == null) return;
            var gUIFightDynamicInfo = Bean<CALTAVIA.Unity.UIMan>.Instance.GetWindow<GUIFightDynamicInfo>(WindowID.WinFightDynamicInfo);
            if (gUIFightDynamicInfo != null)
            {
                // Removes the bar pushed for the same transform object by ShowSkillProgress, so
                // both calls must use the same caster.
                gUIFightDynamicInfo.PopProgressBar(caster.stageUnit.GetTransformObject());
            }
        }

        public void StartPlayMode()
        {
            if (Bean<CALTAVIA.Unity.UIMan>.Instance == null) return;

            // Play mode start and stop both go through the same GUIFightPlayMode command type;
            // only the callback run on it differs.
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShowOrUpdate<CALTAVIA.Game.GUIFightPlayMode.Cmd>(new Game.GUIFightPlayMode.Cmd(), cmd => cmd.StartStagePlayMode());
        }

        public void StopPlayMode()
        {
            if (Bean<CALTAVIA.Unity.UIMan>.Instance == null) return;

            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShowOrUpdate<CALTAVIA.Game.GUIFightPlayMode.Cmd>(new Game.GUIFightPlayMode.Cmd(), cmd => cmd.StopStagePlayMode());
        }

        public bool IsDialogueExecute(int dlgId)
        {
            // Without a UI manager, every dialogue is reported as not executing.
            if (Bean<CALTAVIA.Unity.UIMan>.Instance == null) return false;

            return Singleton<DialogueMan>.Instance.IsDialogueExecute(dlgId);
        }

        public void ShowWorldBossSettlement(int reason, long damage)
        {
            // Both lists start empty, so a reward type missing from preDungeonRewardDic yields an
            // empty array in the settlement command rather than null.
            List<ConfBonus> firstRewards = new List<ConfBonus>();
            List<ConfBonus> killRewards = new List<ConfBonus>();

            using(var enumerator = Singleton<DataRun>.Instance.dungeons.preDungeonRewardDic.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    // Only KillDrop and MainDrop entries are used; any other finish type is
                    // skipped. If a key repeats during enumeration, the last value seen wins.
                    var finishType = enumerator.Current.Key;

                    if (finishType == DungeonFinishAwardType.KillDrop)
                    {
                        killRewards = enumerator.Current.Value;
                    }
                    else if (finishType == DungeonFinishAwardType.MainDrop)
                    {
                        firstRewards = enumerator.Current.Value;
                    }
                }
            }

            var cmd = new CmdUniversal(CmdID.CmdCoopBossSettlement);
            // The damage text uses the home-land boss localisation key when the stage play type is
            // HomeLandBoss, and the world boss key in every other case. The raw damage is passed
            // as the format argument.
            var damageDesc = CALTAVIA.Fight.StageManager.Instance.GetPlayType() == DungeonPlayType.HomeLandBoss ? Locale.L("ui.battle.win.dungeon.homelandboss", damage) : Locale.L("ui.battle.win.dungeon.worldboss", damage);
            // The settlement screen reads these values by name from the universal command: reason,
            // the formatted damage text, and the basic and kill reward arrays.
            cmd.Set("reason", reason);
            cmd.Set("damage", damageDesc);
            cmd.Set("basic", firstRewards.ToArray());
            cmd.Set("kill", killRewards.ToArray());
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(cmd);
        }

        public void ShowWorldBossKill()
        {
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new CALTAVIA.Game.GUICoopBattleWin.Cmd(), null, true, default(UnityEngine.Vector3));
        }

        public void ShowHeadText(string text, int id)
        {
            var gUIFightDynamicInfo = Bean<CALTAVIA.Unity.UIMan>.Instance.GetWindow<GUIFightDynamicInfo>(WindowID.WinFightDynamicInfo);
            if (gUIFightDynamicInfo != null)
            {
                // The text and id are forwarded to the window's buff warning display, which takes
                // a cooldown keyed by that id.
                gUIFightDynamicInfo.ShowHeadBuffWarningWithCD(text, id);
            }
        }

        public void ShowFPS(bool enable)
        {
            Bean<CALTAVIA.Unity.UIMan>.Instance.FpsVisible = enable;
        }

    }
}
