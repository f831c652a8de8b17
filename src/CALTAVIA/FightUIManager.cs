/*
 * Exposes fight UI actions by forwarding each call to the IFightUISystem given to Setup:
 * dialogues, NPC panels, warnings, skill progress, play mode, world boss results, head text and
 * the FPS display. It holds no state except that reference, so Setup must run before any other
 * call, and every method reaches the system without a null check. Return values, such as the
 * IFightDialog handle or the bool results of the NPC and task methods, come from the system
 * unaltered.
 */
using CALTAVIA.Fight;

namespace CALTAVIA
{
    /// <summary>
    /// 战斗界面表现管理类
    /// </summary>
    public class FightUIManager : Singleton<FightUIManager>
    {
        /// <summary>
        /// 可调用的战斗界面表现的系统。实际上FF库无法直接知道它所接触的系统是NGUI，因此需要通过接口间接调用。
        /// </summary>
        private IFightUISystem system;
        
        /// <summary>
        /// 设置界面表现的实现系统
        /// </summary>
        /// <param name="system"></param>
        public void Setup(IFightUISystem system)
        {
            this.system = system;
        }

        /// <summary>
        /// 显示头顶对话
        /// </summary>
        /// <param name="dialogueId"></param>
        /// <param name="talker"></param>
        public void ShowDialogue(int dialogueId, Client.Character.Character talker = null)
        {
            // talker defaults to null and is forwarded as is, so the system decides how a dialogue
            // without a speaker is placed.
            system.ShowDialogue(dialogueId, talker);
        }

        /// <summary>
        /// 显示NPC对话
        /// </summary>
        /// <param name="dialogueId"></param>
        /// <param name="talker"></param>
        public IFightDialog ShowInteractiveDialog(int dialogueId, Client.Character.Character talker = null)
        {
            // Returns the system's dialog handle, which callers can check for completion or end
            // early; a null talker is passed through.
            return system.ShowInteractiveDialogue(dialogueId, talker);
        }

        public void ShowNPCDialog(Client.Character.TalkingNPC npc)
        {
            system.ShowNPCDialog(npc);
        }

        /// <summary>
        /// Forwards to the system's ShowNPCSelectItemDialog; the method names differ, but both
        /// arguments are passed in the same order.
        /// </summary>
        public void ShowNPCDialogSelectItem(Client.Character.TalkingNPC npc, Metadata.TalkingNPCTemplate talkTemplate)
        {
            system.ShowNPCSelectItemDialog(npc, talkTemplate);
        }

        public bool ShowNPCUIEntrance(int unitId, Metadata.TalkingNPCTemplate template)
        {
            return system.ShowNPCUIEntrance(unitId, template);
        }
        
        /// <summary>
        /// 展示自动对话
        /// </summary>
        public void PushNPCDialogueAutoSpeak(Client.Character.TalkingNPC npc, Metadata.TalkingNPCAutoSpeakTemplate speak)
        {
            // Hands the npc and auto-speak template to the system. ShowNPCDialogueAutoSpeak takes
            // no arguments, so whatever it shows must come from state the system kept from earlier
            // calls like this one.
            system.PushNPCAutoSpeakDialogue(npc, speak);
        }

        /// <summary>
        /// 展示自动对话
        /// </summary>
        public void ShowNPCDialogueAutoSpeak()
        {
            system.ShowNPCAutoSpeakDialogue();
        }

        /// <summary>
        /// 显示数波次进度条
        /// </summary>
        /// <param name="show">是否显示</param>
        /// <param name="progress">进度条的值</param>
        public void UpdateStageProgress(bool show, int progress)
        {
            // show and progress are independent arguments; the system receives the progress value
            // even when show is false.
            system.UpdateStageProgress(show, progress);
        }

        /// <summary>
        /// AI语录
        /// </summary>
        /// <param name="data"></param>
        public void ShowAIWords(Metadata.ShowWordsDescriptor data)
        {
            system.ShowAIWords(data);
        }

        /// <summary>
        /// 展示技能特效巨大演出特效
        /// </summary>
        /// <param name="effect"></param>
        /// <param name="escape">已流逝时间，即UI已经存在多少时间</param>
        public void ShowSkillUIEffect(UIAppearEffectData effect, float escape)
        {
            // The elapsed time is forwarded untouched, so any offset of the effect by that time
            // happens inside the system.
            system.ShowSkillUIEffect(effect, escape);
        }

        public bool ShowActiveTask(Metadata.TalkingNPCTemplate template, Client.Character.TalkingNPC talker)
        {
            return system.ShowActiveTask(template, talker);
        }
        
        public void ShowWarning(string msg)
        {
            system.ShowWarning(msg);
        }
        
        public void HideWarning()
        {
            system.HideWarning();
        }
        
        /// <summary>
        /// InterruptSkillProgress receives only the caster, so the system has to find the progress
        /// to stop from the same caster object passed here.
        /// </summary>
        public void ShowSkillProgress(Client.Character.Character caster, float totalTime, string bone, FFVector3 offset)
        {
            system.ShowSkillProgress(caster, totalTime, bone, offset);
        }
        
        public void InterruptSkillProgress(Client.Character.Character caster)
        {
            system.InterruptSkillProgress(caster);
        }

        /// <summary>
        /// StartPlayMode and StopPlayMode are separate forwards with no pairing check here, so a
        /// stop without a start still reaches the system.
        /// </summary>
        public void StartPlayMode()
        {
            system.StartPlayMode();
        }
        
        public void StopPlayMode()
        {
            system.StopPlayMode();
        }
        
        public bool IsDialogueExecute(int dlgId)
        {
            return system.IsDialogueExecute(dlgId);
        }
        
        /// <summary>
        /// 显示世界boss结算
        /// </summary>
        public void ShowWorldBossSettlement(int reason, long damage)
        {
            // reason and damage are forwarded unchanged, and the system interprets them.
            system.ShowWorldBossSettlement(reason, damage);
        }
        
        /// <summary>
        /// 显示世界boss击杀
        /// </summary>
        public void ShowWorldBossKill()
        {
            system.ShowWorldBossKill();
        }
        
        /// <summary>
        /// 显示头顶文本
        /// </summary>
        /// <param name="text"></param>
        /// <param name="id"></param>
        public void ShowHeadText(string text, int id)
        {
            system.ShowHeadText(text, id);
        }
        
        /// <summary>
        /// 显示帧率
        /// </summary>
        /// <param name="show"></param>
        public void ShowFPS(bool show)
        {
            system.ShowFPS(show);
        }
    }
}
