/*
 * Draws a fight counter whose content depends on the stage's play mode: a wave count for
 * MultiWave, Gather and TowerDefense, a kill count for Mow, a countdown for LimitedSurvival and a
 * pickup count for MidAutumn. Init reads the mode once and routes Init, Tick and Destroy to the
 * matching handlers, which share the three number labels and the description label. Each handler
 * sets the active field to say whether there is anything to show, and Tick applies it every frame
 * unless the main fight window is showing boss info. Subscriptions made by a mode's init are
 * removed by the same mode's destroy, so Destroy relies on the mode stored at Init.
 * GUIFightModeBase defines the Init, Tick, Destroy lifecycle shared by the fight mode widgets
 * here.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Client;
using CALTAVIA.Fight;
using Client.Character;
using Unique;
using Metadata;
using Client.StageUnits;
using Unique.StageUnits;

namespace CALTAVIA.Game
{
    public class GUIFightCounting : GUIFightModeBase
    {
        #region GUIs

        [Header("UI组件")]
        public UISprite spSignalIcon;

        public UILabel lbWaveNum1;
        public UILabel lbWaveNum2;
        public UILabel lbWaveNum3;
        public UILabel lbWaveDesc;

        public UILabel lbWaveChangeTip;


        public GameObject goWaveChangeTip; //波数提示组

        public UILabel lbWaveNum; //波数

        public UISprite spMow; //刈草专用本地化图标
        public UISprite spWave;
        public UISprite spTime; //限时生存专用本地化图标
        public UISprite spGather; //采集专用本地化图标
        public UISprite spMidAutumn;

        public GameObject goLife;
        public UILabel lbLife;

        #endregion

        #region 数据
        /// <summary>
        /// Play mode captured in Init; Tick and Destroy dispatch on it.
        /// </summary>
        private StagePlayMode mode;
        /// <summary>
        /// Whether the counter has content; Tick turns it into the GameObject's visibility.
        /// </summary>
        private bool active;
        /// <summary>
        /// Monster whose HP the wave modes show in lbLife; null hides the life row.
        /// </summary>
        private Monster target;
        /// <summary>
        /// Any play mode without a case leaves active false, so the counter stays hidden.
        /// </summary>
        public override void Init()
        {
            active = true;
            mode = StageManager.Instance.CurrentStage.template.playMode;
            switch (mode)
            {
                case StagePlayMode.MultiWave:
                case StagePlayMode.Gather:
                case StagePlayMode.TowerDefense:
                    WaveInit();
                    break;
                case StagePlayMode.Mow:
                    MowInit();
                    break;
                case StagePlayMode.LimitedSurvival:
                    LimitedSurvivalInit();
                    break;
                case StagePlayMode.MidAutumn:
                    MidAutumnInit();
                    break;
                default:
                    active = false;
                    break;
            }
        }     

        public override void Tick()
        {
            switch (mode)
            {
                case StagePlayMode.MultiWave:
                case StagePlayMode.Gather:
                case StagePlayMode.TowerDefense:
                    WaveTick();
                    break;
                case StagePlayMode.Mow:
                    MowTick();
                    break;
                case StagePlayMode.LimitedSurvival:
                    LimitedSurvivalTick();
                    break;
                case StagePlayMode.MidAutumn:
                    MidAutumnTick();
                    break;
            }

            //-------------------------------------------
            //根据  是否显示Boss血量的UI  来确定 显示（关闭）战斗计数器
            GUIFightMain fightMainGui = Bean<UIMan>.Instance.GetWindow<GUIFightMain>(WindowID.WinFightMain);
            // A visible boss info panel always hides the counter; otherwise visibility follows
            // active.
            if (null != fightMainGui && fightMainGui.IsShowBossInfo)
                this.gameObject.SetActiveEx(false);
            else
                this.gameObject.SetActiveEx(active);
        }

        /// <summary>
        /// Mow subscribes to nothing, so it has no cleanup.
        /// </summary>
        public override void Destroy()
        {
            switch (mode)
            {
                case StagePlayMode.MultiWave:
                case StagePlayMode.Gather:
                case StagePlayMode.TowerDefense:
                    WaveDestroy();
                    break;
                case StagePlayMode.Mow:
                    break;
                case StagePlayMode.LimitedSurvival:
                    LimitedTimeDestroy();
                    break;
                case StagePlayMode.MidAutumn:
                    MidAutumnDestroy();
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Drives the pop-in scaling of the seconds label; its length is replaced from config in
        /// LimitedSurvivalInit.
        /// </summary>
        private Unique.Counter limitedAnimTimer = new Unique.Counter(0.2f);

        #region 限时生存

        /// <summary>
        /// Missing survival metadata anywhere along the chain deactivates the counter and skips the
        /// subscription.
        /// </summary>
        private void LimitedSurvivalInit()
        {
            limitedAnimTimer.Redefine(CALTAVIA.Config.fight.ui.fightCountingAnimTime);

            if (null == StageManager.Instance.CurrentStage ||
                null == StageManager.Instance.CurrentStage.template ||
                null == StageManager.Instance.CurrentStage.template.playModeMeta ||
                null == StageManager.Instance.CurrentStage.template.playModeMeta.limitedSurvival)
            {
                active = false;
                this.gameObject.SetActiveEx(false);
                return;
            }

            limitedSurvivalTotal = StageManager.Instance.CurrentStage.template.playModeMeta.limitedSurvival.seconds;
            limitedSurvivalTime = limitedSurvivalTotal;

            this.gameObject.SetActiveEx(true);
            lbWaveDesc.SetLocalTextEx(StageManager.Instance.CurrentStage.template.playModeMeta.limitedSurvival.desc);

            // Draws the full duration before any time has passed.
            LimitedTimeSetTime();

            // Snapshot of the fight countdown used as the zero point for elapsed time.
            limitedSurvivalStartTime = Bean<CALTAVIA.Fight.UnityFightMan>.Instance.Core.GetCountdown();
            // Exceeding the timer right away suppresses the pulse on the first draw.
            limitedAnimTimer.Exceed();

            spTime.SetActiveEx(true);

            // Re-snapshots the start when the fight really begins, so time spent before that is
            // not deducted.
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.FightRealStart, OnBattleStart);
        }
        private void LimitedSurvivalTick()
        {
            float cd = Bean<CALTAVIA.Fight.UnityFightMan>.Instance.Core.GetCountdown();
            // Elapsed time is the countdown's drop since the snapshot, rounded up after
            // subtracting. Example: total 90, start 120, countdown 100.3 gives 90 - 19.7 = 70.3,
            // shown as 71.
            limitedSurvivalTime = Mathf.CeilToInt(limitedSurvivalTotal - (limitedSurvivalStartTime - cd));

            // Clamps so the display stops at 00:00 after the duration runs out.
            if (limitedSurvivalTime < 0)
            {
                limitedSurvivalTime = 0;
            }

            // Labels are rewritten only when the whole-second value changes.
            if (limitedSurvivalTime != limitedSurvivalLastTime)
            {
                LimitedTimeSetTime();
            }

            // While the timer runs the seconds label is scaled to 1 plus the counter's
            // RemainNormalized; once exceeded it snaps back to normal size.
            if (limitedAnimTimer.IsNotExceed())
            {
                limitedAnimTimer.Increase(Time.deltaTime);
                lbWaveNum3.transform.localScale = Vector3.one * (1 + limitedAnimTimer.RemainNormalized);
            }
            else
            {
                lbWaveNum3.transform.localScale = Vector3.one;
            }
        }


        /// <summary>
        /// Splits whole seconds into zero-padded minutes and seconds. Example: 125 gives 2 and 5,
        /// drawn as "02", ":", "05".
        /// </summary>
        private void LimitedTimeSetTime()
        {
            int mins = limitedSurvivalTime / 60;
            int secs = limitedSurvivalTime - 60 * mins;
            lbWaveNum1.SetTextEx(string.Format("{0:D2}", mins));
            lbWaveNum2.SetTextEx(":");
            lbWaveNum3.SetTextEx(string.Format("{0:D2}", secs));

            // Under ten seconds every redraw, which happens once per second change, restarts the
            // pulse.
            if (limitedSurvivalTime < 10)
            {
                limitedAnimTimer.Reset();
            }

            // Remembered so LimitedSurvivalTick can detect the next change.
            limitedSurvivalLastTime = limitedSurvivalTime;
        }

        private void LimitedTimeDestroy()
        {
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.FightRealStart, OnBattleStart);
        }

        private void OnBattleStart(Client.StageEvent e)
        {
            limitedSurvivalStartTime = Bean<CALTAVIA.Fight.UnityFightMan>.Instance.Core.GetCountdown();
        }

        /// <summary>
        /// Survival state: last drawn seconds, current seconds, total seconds from metadata and the
        /// countdown snapshot.
        /// </summary>
        int limitedSurvivalLastTime = 0;
        int limitedSurvivalTime = 0;
        int limitedSurvivalTotal = 0;
        float limitedSurvivalStartTime = 0;
        #endregion

        #region 中秋节副本专属UI
        /// <summary>
        /// 已拾取道具的数量
        /// </summary>
        private int midAutumnCurrent = 0;

        /// <summary>
        /// 拾取道具的类型
        /// </summary>
        private global::CALTAVIA.EGoodsType midAutumnPickItemType = EGoodsType.None;

        /// <summary>
        /// 拾取道具的Id
        /// </summary>
        private int midAutumnPickItemId = 0;

        /// <summary>
        /// Pulse timer for the pickup count label, restarted on every pickup event.
        /// </summary>
        private Unique.Counter midAutumnAnimTimer = new Unique.Counter(0.2f);

        /// <summary>
        /// Missing mid-autumn metadata deactivates the counter and skips the subscription.
        /// </summary>
        private void MidAutumnInit()
        {
            midAutumnAnimTimer.Redefine(CALTAVIA.Config.fight.ui.fightCountingAnimTime);

            if (null == StageManager.Instance.CurrentStage ||
                null == StageManager.Instance.CurrentStage.template ||
                null == StageManager.Instance.CurrentStage.template.playModeMeta ||
                null == StageManager.Instance.CurrentStage.template.playModeMeta.midAutumn)
            {
                active = false;
                this.gameObject.SetActiveEx(false);
                return;
            }

            var meta = StageManager.Instance.CurrentStage.template.playModeMeta.midAutumn;
            // The item type and id that count toward the total come from the stage metadata.
            midAutumnPickItemType = meta.droppedItemType;
            midAutumnPickItemId = meta.droppedItemId;

            this.gameObject.SetActiveEx(true);
            lbWaveDesc.SetActiveEx(false);
            midAutumnAnimTimer.Exceed();
            spMidAutumn.SetActiveEx(true);

            spMidAutumn.SetSpriteEx(meta.icon);
            midAutumnCurrent = 0;
            // The count is drawn in the middle label only; the side labels are blanked.
            lbWaveNum2.SetTextEx(midAutumnCurrent);
            lbWaveNum1.SetTextEx("");
            lbWaveNum3.SetTextEx("");

            // When loot info exists for the counted item, dropped loot is set to fly to spGather's
            // on-screen position.
            var lvi = CALTAVIA.Config.fight.loot.GetGoodsLootInfo(midAutumnPickItemType, midAutumnPickItemId);
            if (lvi != null)
            {
                LootManager.Instance.SetLootFlyToUIPosition(lvi, spGather.transform.position);
            }
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.PickupLoot, MidAutumnWaveChanged);
            return;
        }

        private void MidAutumnDestroy()
        {
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.PickupLoot, MidAutumnWaveChanged);
        }

        private void MidAutumnTick()
        {
            if (midAutumnAnimTimer.IsNotExceed())
            {
                midAutumnAnimTimer.Increase(Time.deltaTime);
                lbWaveNum2.transform.localScale = Vector3.one * (1 + midAutumnAnimTimer.RemainNormalized);
            }
            else
            {
                lbWaveNum2.transform.localScale = Vector3.one;
            }
            return;
        }


        /// <summary>
        /// A pickup counts when its type matches and its id is either 0 or the configured id.
        /// Example: with configured id 12, pickups with id 0 or 12 add evt.Count and id 7 adds
        /// nothing.
        /// </summary>
        private void MidAutumnWaveChanged(StageEvent e)
        {
            var evt = e as PickupLootEvent;
            var goods = evt.Info;
            if (goods.itemType == midAutumnPickItemType)
            {
                if (goods.itemId == 0 || goods.itemId == midAutumnPickItemId)
                {
                    midAutumnCurrent += (int)evt.Count;
                }
            }
            // The label is redrawn and pulsed for every pickup event, counted or not.
            lbWaveNum2.SetTextEx(midAutumnCurrent);
            midAutumnAnimTimer.Reset();
        }
        #endregion

        #region 刈草王
        /// <summary>
        /// Mow state: pulse timer, target kill count, current count and last drawn count.
        /// </summary>
        Unique.Counter mowAnimTimer = new Unique.Counter(0.2f);
        int mowMax = 0;
        int mowCurrent = 0;
        int mowLastCount = 0;
        /// <summary>
        /// Missing mow metadata deactivates the counter.
        /// </summary>
        private void MowInit()
        {
            mowAnimTimer.Redefine(CALTAVIA.Config.fight.ui.fightCountingAnimTime);

            if (null == StageManager.Instance.CurrentStage ||
                 null == StageManager.Instance.CurrentStage.template ||
                 null == StageManager.Instance.CurrentStage.template.playModeMeta ||
                 null == StageManager.Instance.CurrentStage.template.playModeMeta.mow)
            {
                active = false;
                this.gameObject.SetActiveEx(false);
                return;
            }

            mowMax = StageManager.Instance.CurrentStage.template.playModeMeta.mow.maxCount;
            mowCurrent = 0;

            this.gameObject.SetActiveEx(true);
            lbWaveDesc.SetActiveEx(true);

            // First draw without a pulse.
            MowWaveChanged(false);

            lbWaveDesc.SetLocalTextEx(StageManager.Instance.CurrentStage.template.playModeMeta.mow.desc);

            // Exceeding the timer keeps the first frame at normal scale.
            mowAnimTimer.Exceed();
            spMow.SetActiveEx(true);
        }

        private void MowTick()
        {
            // Dead monster count is capped at the target. Example: target 50 with 53 dead shows
            // 50/50.
            mowCurrent = Mathf.Min(
                StageUnitManager.Instance.GetDeadMonsterCount(), mowMax);

            if (mowLastCount != mowCurrent)
            {
                // Only a changed count is redrawn and pulsed.
                MowWaveChanged(true);
            }

            if (mowAnimTimer.IsNotExceed())
            {
                mowAnimTimer.Increase(Time.deltaTime);
                lbWaveNum1.transform.localScale = Vector3.one * (1 + mowAnimTimer.RemainNormalized);
            }
            else
            {
                lbWaveNum1.transform.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// Draws "current/max", optionally restarting the pulse, and records the drawn count.
        /// </summary>
        private void MowWaveChanged(bool anim)
        {
            lbWaveNum1.SetTextEx(mowCurrent);
            lbWaveNum2.SetTextEx("/");
            lbWaveNum3.SetTextEx(mowMax);
            if (anim)
            {
                mowAnimTimer.Reset();
            }
            mowLastCount = mowCurrent;
        }
        #endregion

        #region 逐波死亡
        /// <summary>
        /// Subscribes to wave and spawn events, then stays hidden until the first wave event passes
        /// the ShowWave check.
        /// </summary>
        private void WaveInit()
        {
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.FightWaveChange, WaveChange);
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.FightWaveIncrease, WaveIncrease);
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.MonsterSpawn, WaveMonsterSpawn);

            active = false;
            var template = CALTAVIA.Fight.StageManager.Instance.CurrentStageTemplate;
            // Gather shows its own icon and never looks up a monster to track; other wave modes
            // show the wave icon and try to find the configured monster.
            if (template.playMode == StagePlayMode.Gather)
            {
                spGather.SetActiveEx(true);
            }
            else
            {
                spWave.SetActiveEx(true);

                if (template.playModeMeta != null)
                {
                    var meta = template.playModeMeta.wave;
                    if (meta != null)
                    {
                        target = StageUnitManager.Instance.GetStageUnit(UnitType.UnitTypeMonster, meta.monsterId) as Monster;
                    }
                }
            }

            // The life row is shown only when a monster was found.
            goLife.SetActiveEx(target != null);
        }

        /// <summary>
        /// Shows the tracked monster's current HP rounded to a whole number each frame.
        /// </summary>
        private void WaveTick()
        {
            if (target != null)
            {
                if (target.Character != null)
                {
                    lbLife.SetTextEx(Mathf.RoundToInt((float)target.Character.GetCurrentHP()));
                }
            }
        }

        private void WaveDestroy()
        {
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.FightWaveChange, WaveChange);
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.FightWaveIncrease, WaveIncrease);
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.MonsterSpawn, WaveMonsterSpawn);
        }

        /// <summary>
        /// Looks the configured monster up again on every spawn, since it may appear after Init; a
        /// failed lookup clears the target.
        /// </summary>
        private void WaveMonsterSpawn(StageEvent e)
        {
            var evt = e as MonsterSpawnEvent;
            if (evt != null)
            {
                var template = CALTAVIA.Fight.StageManager.Instance.CurrentStageTemplate;
                if (template.playModeMeta != null)
                {
                    var meta = template.playModeMeta.wave;
                    if (meta != null)
                    {
                        target = StageUnitManager.Instance.GetStageUnit(UnitType.UnitTypeMonster, meta.monsterId) as Monster;
                    }
                }
            }

            goLife.SetActiveEx(target != null);
        }

        /// <summary>
        /// Increments may be negative; the count is clamped at 0. Example: 1 plus -3 gives -2,
        /// stored as 0. A non-empty description replaces the previous one.
        /// </summary>
        private void WaveIncrease(StageEvent e)
        {
            FightWaveIncreaseEvent evt = e as FightWaveIncreaseEvent;
            waveCurrent += evt.increment;
            if (waveCurrent < 0)
            {
                waveCurrent = 0;
            }

            if (!evt.desc.IsNullOrEmpty()) waveDesc = evt.desc;
            ShowWave();
        }

        /// <summary>
        /// Sets current and total outright; an empty description keeps the previous one.
        /// </summary>
        private void WaveChange(StageEvent e)
        {
            FightWaveChangeEvent evt = e as FightWaveChangeEvent;
            waveCurrent = evt.current;
            waveMax = evt.total;
            if (!evt.desc.IsNullOrEmpty()) waveDesc = evt.desc;

            ShowWave();
        }

        /// <summary>
        /// With no total and no description the counter hides; otherwise it draws "current/total"
        /// and the description.
        /// </summary>
        private void ShowWave()
        {
            lbWaveNum1.SetActiveEx(true);
            lbWaveDesc.SetActiveEx(true);
            if (waveMax == 0 && waveDesc.IsNullOrEmpty())
                active = false;
            else
            {
                active = true;
                lbWaveNum1.SetTextEx(waveCurrent);
                lbWaveNum2.SetTextEx("/");
                lbWaveNum3.SetTextEx(waveMax);
                lbWaveDesc.SetTextEx(waveDesc);

                // The wave tip plays only when both the total and the current wave are above 0.
                if (waveMax > 0 && waveCurrent > 0)//总波数大于0，才会显示变换
                {
                    ShowWaveChangeEffect();
                }
            }
        }

        /// <summary>
        /// Plays the tip only in MultiWave; Gather and TowerDefense never show it.
        /// </summary>
        private void ShowWaveChangeEffect()
        {
            StagePlayMode wMode = CALTAVIA.Fight.StageManager.Instance.CurrentStage.template.playMode;
            if (wMode == StagePlayMode.MultiWave)
            {
                goWaveChangeTip.SetActiveEx(true);
                // On the last wave the tip uses the "lastwave" text and hides the wave number.
                if (waveCurrent == waveMax)//最后一波
                {
                    lbWaveChangeTip.SetLocalTextEx("lastwave");
                    lbWaveNum.gameObject.SetActiveEx(false);
                }
                else
                {
                    lbWaveChangeTip.SetLocalTextEx("before_lastwave");
                    lbWaveNum.SetTextEx(waveCurrent.ToString());
                    lbWaveNum.gameObject.SetActiveEx(true);
                }
                // Restores full opacity on both labels before a new fade, so each tip starts
                // visible.
                Color c = lbWaveChangeTip.color;
                c.a = 1f;
                lbWaveChangeTip.color = c;
                Color cc = lbWaveNum.color;
                cc.a = 1f;
                lbWaveNum.color = cc;

                // Fades the tip group out over 1.5 seconds and deactivates it when the fade
                // finishes.
                FadeAnimation fadeOut = FadeAnimation.FadeOut(goWaveChangeTip, 1.5f);
                FadeAnimation fAnim = fadeOut;
                fAnim.AddAnimationListener(new AnimationEventListener()
                {
                    onFinish = (CALTAVIA.Unity.AnimationEvent evt) =>
                    {
                        goWaveChangeTip.SetActiveEx(false);
                    }
                });

                Bean<UIMan>.Instance.animationMan.AddAnim(fadeOut);
            }
        }
        int waveCurrent = 0;
        int waveMax = 0;
        string waveDesc = "";
        #endregion
    }

    /// <summary>
    /// Empty virtual lifecycle that the fight mode widgets override: Init to set up and subscribe,
    /// Tick once per update, Destroy to unsubscribe and restore shared UI.
    /// </summary>
    public class GUIFightModeBase : MonoBehaviour
    {
        public virtual void Init()
        {

        }

        public virtual void Tick()
        {

        }

        public virtual void Destroy()
        {

        }
    }
}
