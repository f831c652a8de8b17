/*
 * Queues and shows skill combo prompts for skills cast by the host player's heroes. Init
 * subscribes to cast-skill events; each qualifying cast takes a pooled item, initializes it and
 * pushes it on a stack, so the newest prompt is shown first. Tick runs two states: Waiting counts
 * showTimer down before showing the current item, and Show ticks it until its skill finishes or
 * another prompt is queued, after which it disappears and becomes preItem, returned to the pool
 * when exitTimer runs out. comboDamageNumText is shown only while no item is current or leaving.
 * Destroy unsubscribes and releases the pool.
 */
using System.Collections.Generic;
using Client.Character;
using UnityEngine;
using CALTAVIA.Unity;
using Metadata;
using Client;
using CALTAVIA.Fight;

namespace CALTAVIA.Game {
    public class GUIFightMainSkillCombo : MonoBehaviour {

        public GameObject goItem;

        private enum Status : int
        {
            Status_Waiting,
            Status_Show,
        }

        private Status status;
        private GameObjectPool poolItem;

        //存放显示战斗趣味提示的栈
        private Stack<GUIFightMainSkillComboItem> stackItems = new Stack<GUIFightMainSkillComboItem>();
        //用于定时的timer
        private Unique.Counter showTimer = new Unique.Counter(2f);
        //preItem滑出timer
        private Unique.Counter exitTimer = new Unique.Counter(slideInterval);

        private GUIFightMainSkillComboItem preItem = null;
        private GUIFightMainSkillComboItem currentItem = null;

        private const float slideInterval = 0.5f;
        private GameObject comboDamageNumText;

        public void Init(GameObject hideGo)
        {
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.CastSkill, OnCastUtilsSkill);
            poolItem = new GameObjectPool(goItem);
            poolItem.OnClone += OnCloneItem;
            poolItem.OnDelloc += OnDellocItem;
            status = Status.Status_Waiting;
            goItem.SetActiveEx(false);
            exitTimer.Redefine(Config.fight.ui.skillComboItemSlideTime);
            exitTimer.Reset();
            showTimer.Reset();
            comboDamageNumText = hideGo;
        }

        private void OnCastUtilsSkill(StageEvent e)
        {
            if (e is Fight.CastSkillEvent eCastSkill)
            {
                var caster = Singleton<HeroManager>.Instance.GetHero(eCastSkill.CasterID);
                var isHostCaster = caster != null ? caster.GetOwnerPlayer() == PlayerManager.Instance.GetHostPlayer() : false;
                // Casts are ignored unless the caster is a hero owned by the host player with a
                // skill attached, and always in coop battles.
                if (!isHostCaster || eCastSkill.Skill == null || StageManager.Instance.IsCoopBattle())
                    return;

                //判断技能是否有战斗趣味提示
                if (!(eCastSkill.Skill.Data is SkillData data))
                    return;
                var skillConfig = data.conf;
                // Only skills whose config has a non-empty combo_show_infos produce a prompt.
                if (skillConfig != null && skillConfig.combo_show_infos!=null && skillConfig.combo_show_infos.Length != 0)
                {
                    //将该提示加入到队列中
                    //生成单个提示
                    var itemGo = poolItem.Alloc();
                    var comboItem = itemGo.GetComponent<GUIFightMainSkillComboItem>();
                    if (comboItem != null)
                    {
                        comboItem.Init(caster, skillConfig);
                        stackItems.Push(comboItem);
                    }
                }
            }
        }

        public void Tick(float deltaTime)
        {
            //处理当前item，没有：取数据，有：tick
            if (currentItem == null)
            {
                if (stackItems.Count > 0)
                    currentItem = stackItems.Pop();

                status = Status.Status_Waiting;          
                showTimer.Exceed();
            }
            if (currentItem != null)
            {
                //当前没有值的话，根据有没有timer设置状态
                if (status == Status.Status_Waiting)
                {
                    //为等待出现状态
                    if (showTimer.Increase(deltaTime))
                    {
                        currentItem.Show();
                        showTimer.Redefine(Config.fight.ui.skillComboItemShowTime);
                        status = Status.Status_Show;
                    }
                }
                else if (status == Status.Status_Show)
                {
                    //为正在显示状态
                    currentItem.Tick(deltaTime);

                    //当前item满足条件，并且timer到达后隐藏并放到pre状态去
                    var isTimeout = currentItem.IsSkillFinished;

                    // A queued prompt cuts the current one short, forcing isTimeout whether or not
                    // its skill has finished.
                    if (stackItems.Count > 0)
                    {
                        //当前item已有耗尽，但是队列中仍有item，是时候出现下一个了
                        showTimer.Exceed();
                        isTimeout = true;
                    }

                    // The timer has to pass as well, so a finished skill stays up until showTimer
                    // runs out.
                    if (isTimeout && showTimer.Increase(deltaTime))
                    {
                        currentItem.Disappear();
                        // A previous item still sliding out is removed at once, so at most one
                        // item is ever exiting.
                        if(preItem != null)
                        {
                            preItem.Destroy();
                            poolItem.Dealloc(preItem.gameObject);
                            preItem = null;
                        }
                        exitTimer.Reset();
                        preItem = currentItem;
                        //进入等待状态，重置状态与timer
                        if(stackItems.Count > 0)
                        {
                            currentItem = stackItems.Pop();
                            // The next queued item gets a zero wait limit in place of a fresh
                            // delay.
                            showTimer.Redefine(0f);
                        }
                        else
                        {
                            currentItem = null;
                            showTimer.Exceed();
                        }
                        status = Status.Status_Waiting;
                    }
                }
            }
            //处理preitem
            if (preItem != null)
            {
                // The leaving item goes back to the pool once the configured slide time has
                // passed.
                if(exitTimer.Increase(deltaTime))
                {
                    poolItem.Dealloc(preItem.gameObject);
                    preItem = null;
                }
            }
            //根据当前状态显示连击数字或者模型
            if (currentItem == null && preItem == null)
                comboDamageNumText.SetActiveEx(true);
            else
                comboDamageNumText.SetActiveEx(false);
        }

        public void Destroy()
        {
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.CastSkill, OnCastUtilsSkill);
            poolItem.OnClone -= OnCloneItem;
            poolItem.DeallocAll();
            poolItem.Release();
        }

        private void OnCloneItem(GameObject go)
        {
            // Clones are parented under this object without keeping their world position.
            go.transform.SetParent(gameObject.transform, false);
        }

        private void OnDellocText(GameObject go)
        {
            go.transform.SetParent(gameObject.transform, false);
        }

        private void OnDellocItem(GameObject go)
        {
            // Items returned to the pool have their Destroy called.
            var goComponent = go.GetComponent<GUIFightMainSkillComboItem>();
            if(goComponent!= null)
            {
                goComponent.Destroy();
            }
        }
    }
}
