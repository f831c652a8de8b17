/*
 * Extends NPC into an interactive NPC. When talked to, it opens an active task, a module entrance,
 * a module intro dialogue or a plain dialogue, and it plays talk and idle animations from its
 * present template. Each tick it advances an auto-speak cooldown, checks the host leader's
 * distance to push or release a random ambient line, runs the base NPC tick, and then, unless a
 * talk animation is active, steps through the template's casual action list. autoSpeakLock allows
 * one ambient line per approach: EnterAutoSpeak sets it, and LeaveAutoSpeak clears it once the
 * host is out of range.
 */
using UnityEngine;
using Unique;
using CALTAVIA;
using CALTAVIA.Fight;
using CALTAVIA.Unity;

namespace Client.Character
{
    public class TalkingNPC : NPC
    {
        public TalkingNPC(FightCore core, int id, string name, Metadata.TalkingNPCTemplate template, DataCharacterSkin skin, bool createView) :
            base(core, id, name, template, skin, true, createView)
        {
            Camp = EffectCampType.Bench;

            // Starts locked, so no ambient line appears until the host has first been out of range
            // and LeaveAutoSpeak has cleared the lock.
            autoSpeakLock = true;
        }
        public override int GetActorType()
        {
            return 6;
        }
        public Metadata.TalkingNPCTemplate TalkTemplate
        {
            get
            {
                if (TemplateData != null)
                    return TemplateData as Metadata.TalkingNPCTemplate;
                return null;
            }
        }
        public void Talk(Character target)
        {
            // Ranking presents and static NPCs keep their facing; others turn toward the speaker.
            if (!talkPresentTemplate.useRankingPresent && !talkPresentTemplate.isStatic)
                TweenRotationToTarget(target.Position);
                
          if(talkTemplate != null)
          {
              // Handlers are tried in order, and the first that succeeds ends the talk: the active
              // task, then for an unlocked module NPC the UI entrance, the module dialogue and
              // opening the module. The plain dialogue shows only when none of these succeed.
              if (FightUIManager.Instance.ShowActiveTask(talkTemplate,this))
                  return;
              if (talkTemplate.isModuleNPC && Bean<ModuleMan>.Instance.IsModuleUnlocked(talkTemplate.module))
              {
                  if(FightUIManager.Instance.ShowNPCUIEntrance(this.ID,talkTemplate))
                    {
                        // Each successful module path stops the NPC's sound effects and restarts
                        // the auto-speak cooldown.
                        StopSFX();
                        StartAutoSpeak();
                        return;
                    }
                    if(talkTemplate.module_dialog_id > 0)
                    {
                        var dialogueMan = CALTAVIA.Singleton<DialogueMan>.Instance;
                        var showingDialogueID = talkTemplate.module_dialog_id;
                        var listener = new UINodeEventListener();
                        // The module opens only after the dialogue finishes, through the listener
                        // callback.
                        listener.onNodeFinish = (UINodeEvent evt) => {
                            CALTAVIA.Game.JumpTool.OpenModule(
                            talkTemplate.module,
                            talkTemplate.activity_id,
                            CALTAVIA.ActivityType.NONE);
                        };
                        dialogueMan.ShowDialogue(showingDialogueID,  listener);
                        StopSFX();
                        StartAutoSpeak(); 
                        return;
                    }
                    if(CALTAVIA.Game.JumpTool.OpenModule(
                        talkTemplate.module,
                        talkTemplate.activity_id,
                        CALTAVIA.ActivityType.NONE)) {
                        StopSFX();
                        StartAutoSpeak();
                        return;
                    }
              }
          } 
          FightUIManager.Instance.ShowNPCDialog(this);
        }
        
        // talking action

        /// <summary>
        /// 是否启用闲置动作
        /// </summary>
        public void SetCasualActionEnabled(bool enabled)
        {
            casualActionDisabled = !enabled;
            if (!enabled)
            {
                StopTalkAction("");
            }
            // Disabling sets an infinite limit, which a finite elapsed count cannot exceed, so
            // casual actions stay off; enabling restores a limit of 8.0.
            playCasualActionTimer.Redefine(enabled ? 8.0f : float.PositiveInfinity);
        }
        public void ShowTalkAction(string begin = "", string loop = "")
        {
            var template = talkPresentTemplate;
            // Empty arguments fall back to the template's talk clips; the begin clip plays once
            // and the loop clip is queued to follow it.
            string newBegin = begin.IsNullOrEmpty() ? template.talkBegin : begin;
            string newLoop = loop.IsNullOrEmpty() ? template.talkLoop : loop;
            if (!string.IsNullOrEmpty(newBegin))
                PlayAction(newBegin, false);
            if (!string.IsNullOrEmpty(newLoop))
                PlayActionQueued(newLoop, true);
            // Suppresses casual actions in OnTick until StopTalkAction clears it.
            playTalkAction = true;
        }
        public void StopTalkAction(string end = "")
        {
            string newEnd = end.IsNullOrEmpty() ? talkPresentTemplate.talkEnd : end;
            if (!string.IsNullOrEmpty(newEnd))
                PlayAction(newEnd, false);
            playTalkAction = false;
            // Restarts the idle wait, so casual actions resume only after a full interval.
            playCasualActionTimer.Reset();
        }
        /// <summary>
        /// 获取自动出现台词的半径
        /// </summary>
        public float GetAutoSpeakRadius()
        {
            var p = TalkTemplate.Present as Metadata.TalkingNPCPresentTemplate;
            if (p != null){
                return p.autoSpeakDistance;
            }
            // Without a talking present template the radius is unbounded, but HasAutoSpeak is then
            // false, so _TickAutoSpeak never reads this radius.
            return float.MaxValue;
        }
        /// <summary>
        /// 是否有自动出现的台词
        /// </summary>
        public bool HasAutoSpeak()
        {
            var p = TalkTemplate.Present as Metadata.TalkingNPCPresentTemplate;
            if (p != null){
                return p.autoSpeakPresents != null && p.autoSpeakPresents.Length > 0;
            }
            return false;
        }
        /// <summary>
        /// 自动出现的随机台词
        /// </summary>
        public Metadata.TalkingNPCAutoSpeakTemplate GetRandomAutoSpeak()
        {
            if (!HasAutoSpeak())
                return null;
            var p = TalkTemplate.Present as Metadata.TalkingNPCPresentTemplate;
            // Picks one of the configured lines at random through the fight random manager.
            int index = FightRandomMan.Instance.RandomIntRange(0, p.autoSpeakPresents.Length);
            return p.autoSpeakPresents[index];
        }
        /// <summary>
        /// 进入自动出现台词状态
        /// </summary>
        public void EnterAutoSpeak()
        {
            if (autoSpeakLock)
                return;
            // No line is pushed while the cooldown armed by StartAutoSpeak is still running.
            if (autoSpeakCD.IsNotExceed())
                return;
            var p = TalkTemplate.Present as Metadata.TalkingNPCPresentTemplate;

            // 自动出现台词
            var speak = GetRandomAutoSpeak();
            if (speak == null)
                return;

            FightUIManager.Instance.PushNPCDialogueAutoSpeak(this, speak);
            // Locks until the host leaves the radius, so staying near the NPC does not repeat
            // lines.
            autoSpeakLock = true;
        }//~ EnterAutoSpeak
        /// <summary>
        /// 开始自动显示台词
        /// </summary>
        public void StartAutoSpeak()
        {
            // 开始显示自动台词, 启动CD
            var p = TalkTemplate.Present as Metadata.TalkingNPCPresentTemplate;
            // Arms the cooldown with the template's autoSpeakCD; OnTick advances it.
            autoSpeakCD.Redefine(p.autoSpeakCD);
        }
        /// <summary>
        /// 离开自动台词状态
        /// </summary>
        public void LeaveAutoSpeak()
        {
            autoSpeakLock = false;
        }//~ LeaveAutoSpeak


        protected override void OnTick(float deltaTime)
        {
            // The cooldown is advanced before _TickAutoSpeak checks it through EnterAutoSpeak.
            autoSpeakCD.Increase(deltaTime);
            _TickAutoSpeak();
            base.OnTick(deltaTime);

            if (playTalkAction)
                return;

            _PlayCasualAction(deltaTime);
        }//~ OnTick
        void _PlayCasualAction(float deltaTime)
        {
            // Nothing to do without a casual action list.
            if (talkPresentTemplate == null || talkPresentTemplate.casualAction == null || talkPresentTemplate.casualAction.Length == 0)
                return;
            // Two phases. While the wait timer counts up, the else branch runs, and when it
            // reports exceeded it rewinds to index -1 with no time left. Once the wait is exceeded
            // and the NPC is visible, each expired action advances to the next. Example with
            // casual actions of 2 and 3: the first tick after the wait starts action 0, about 2
            // later action 1 starts, and about 3 after that the stand clip plays and the wait
            // restarts.
            if (playCasualActionTimer.IsExceed() && Visible)
            {
                casualActioRemainTime -= deltaTime;
                if (casualActioRemainTime < 0)
                {
                    casualActionIndex++;
                    if (talkPresentTemplate.casualAction.Length > casualActionIndex)
                    {
                        string currentActionName = talkPresentTemplate.casualAction[casualActionIndex];
                        casualActioRemainTime = GetActionLength(currentActionName);
                        PlayAnimation(currentActionName, 0, 0.2f, 1, true);
                    }
                    else
                    {
                        // Past the last action, go back to the stand clip and start a new wait.
                        PlayAnimation(StandAction, 0, 0.2f, 1, true);
                        playCasualActionTimer.Reset();
                    }
                }
            }
            else
            {
                if (playCasualActionTimer.Increase(deltaTime))
                {
                    casualActionIndex = -1;
                    casualActioRemainTime = 0;
                }
            }
        }//~ _PlayCasualAction

        protected override void _RebuildCharacterData()
        {
            base._RebuildCharacterData();
            // Re-reads the template interval after a rebuild, but not while casual actions are
            // disabled, so the infinite limit set by SetCasualActionEnabled(false) survives.
            if (!casualActionDisabled)
                playCasualActionTimer.Redefine(talkPresentTemplate.casualActionPlayInterval);
        }//~  _RebuildCharacterData

        // 台词表现数据
        public Metadata.TalkingNPCPresentTemplate talkPresentTemplate
        {
            get
            {
                if (TemplateData != null)
                {
                    return TemplateData.Present as Metadata.TalkingNPCPresentTemplate;
                }
                return null;
            }
        }

        Metadata.TalkingNPCTemplate talkTemplate
        {
            get
            {
                if (TemplateData != null)
                {
                    return TemplateData as Metadata.TalkingNPCTemplate;
                }
                return null;
            }
        }

        /// <summary>
        /// Position in casualAction; set to -1 before each cycle so the first increment selects
        /// index 0.
        /// </summary>
        int casualActionIndex = 0;
        /// <summary>
        /// Time left of the current casual action, counted down each tick.
        /// </summary>
        float casualActioRemainTime = 0;

        // 是否自动播放台词动作
        bool playTalkAction = false;
        // 闲置动作
        bool casualActionDisabled = false;
        /// <summary>
        /// Wait between casual cycles; a rebuild replaces its limit with the template interval.
        /// </summary>
        Counter playCasualActionTimer = new Counter(8.0f);
        /// <summary>
        /// Cooldown between ambient lines, armed by StartAutoSpeak.
        /// </summary>
        Counter autoSpeakCD = new Counter(0);
        /// <summary>
        /// Set by EnterAutoSpeak and cleared by LeaveAutoSpeak; the constructor sets it to true.
        /// </summary>
        bool autoSpeakLock = false;

        void _TickAutoSpeak()
        {
            // Without a host leader, or with a disabled owning player, auto-speak handling stops
            // and the lock stays as it was.
            var host = HeroManager.Instance.GetHostLeader();
            if (host == null || host.GetOwnerPlayer().IsEnabled() == false)
                return;
            // 只有在活跃状态下有效
            float current_tp_distance = float.MaxValue;

            // current_tp_distance stays at float.MaxValue, so the range test reduces to the
            // auto-speak radius; only visible, ticking NPCs with lines take part.
            if (this.Visible && IsTicking())
            {
                if (HasAutoSpeak())
                {
                    var heroPosition = host.Position;
                    float distance = (heroPosition - Position).magnitude;

                    if (distance < GetAutoSpeakRadius() && distance < current_tp_distance)
                    {
                        EnterAutoSpeak();
                    }
                    else
                    {
                        // Moving out of range clears the lock, so the next approach can push
                        // another line once the cooldown allows.
                        LeaveAutoSpeak();
                    }
                }
            }
        }
    }
}
