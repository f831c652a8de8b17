/*
 * Chooses which stage play-mode panel is active during a fight and drives it. _SetStagePlayMode
 * rebuilds the active mode on init, on every StageInited event, and when a Cmd asks to update,
 * start or stop. The _invoke flag, seeded from the stage template's invokeAtStart, decides whether
 * any mode is shown at all. A rebuild hides all child objects and destroys the previous mode, then
 * activates and initialises the panel that matches the current stage's playMode. _OnLateUpdate
 * ticks that mode every frame, and the event subscription made in OnInit is removed in
 * OnBeforeDestroy.
 */
using System;
using Client;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Metadata;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFightPlayMode: GUIWindow
    {
        /// <summary>
        /// 双BOSS
        /// </summary>
        public GUIFightTwins twinsMode;
        /// <summary>
        /// 追击 -- 拦截模式
        /// </summary>
        public GUIFightPositionPrompt chaseMode;

        public GUIFightCounting multiWaveMode;

        public GUIFightPhyAndMagImmuno phyAndMagImmunoMode;

        public GUIFightDamageStatistic statisticMode;

        /// <summary>
        /// Carries one pending request. OnRefresh reads Type and then clears it back to None, so
        /// each request is handled once.
        /// </summary>
        public class Cmd : CmdBase
        {
            public enum EventType
            {
                None,
                UpdateStagePlayMode,
                StartPlayMode,
                StopPlayMode,
            }

            public EventType Type { get; private set; }

            public Cmd() : base(CmdID.CmdFightPlayMode) { }

            public void UpdateStagePlayMode()
            {
                Type = EventType.UpdateStagePlayMode;
            }

            public void StartStagePlayMode()
            {
                Type = EventType.StartPlayMode;
            }

            public void StopStagePlayMode()
            {
                Type = EventType.StopPlayMode;
            }

            public void Clear()
            {
                Type = EventType.None;
            }
        }

        protected override void OnInit()
        {
            base.OnInit();
            
            StageEventManager.Instance.SubscribeEvent(StageEventType.StageInited, _OnStageChange);

            _invoke = false;
            // With no stage template, _invoke stays false and _SetStagePlayMode shows nothing.
            if (StageManager.Instance.CurrentStageTemplate != null)
            {
                _invoke = StageManager.Instance.CurrentStageTemplate.playModeMeta.invokeAtStart;
            }
            _SetStagePlayMode();
        }

        protected override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.StageInited, _OnStageChange);
            if (_currentMode != null)
            {
                _currentMode.Destroy();
            }
        }

        protected override void OnHide()
        {
            base.OnHide();

            // 将模式子元素设为隐藏, 防止资源还没加载完就隐藏了(mode.Destroy)导致模式界面显示异常
            NGUITools.SetActiveChildren(this.gameObject, false);
        }

        protected override void OnShow()
        {
            base.OnShow();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();

            // Start and Stop override the template's invokeAtStart until the next StageInited
            // event resets _invoke.
            var cmd = GetCmd<Cmd>();
            switch (cmd.Type)
            {
                case Cmd.EventType.UpdateStagePlayMode:
                    _SetStagePlayMode();
                    break;
                case Cmd.EventType.StartPlayMode:
                    {
                        _invoke = true;
                        _SetStagePlayMode();
                    }
                    break;
                case Cmd.EventType.StopPlayMode:
                    {
                        _invoke = false;
                        _SetStagePlayMode();
                    }
                    break;
            }
            // Resetting to None means a refresh without a new request falls through the switch and
            // leaves the current mode untouched.
            cmd.Clear();
        }

        protected override void _OnLateUpdate()
        {
            base._OnLateUpdate();
            if (_currentMode != null)
            {
                _currentMode.Tick();
            }
        }

        /// <summary>
        /// The one mode panel currently initialised and ticked; null when none applies.
        /// </summary>
        private GUIFightModeBase _currentMode = null;
        private bool _invoke = false;

        private void _OnStageChange(StageEvent e)
        {
            // Same seeding as OnInit: each new stage starts from its own invokeAtStart, discarding
            // earlier Start or Stop commands.
            _invoke = false;
            if (StageManager.Instance.CurrentStageTemplate != null)
            {
                _invoke = StageManager.Instance.CurrentStageTemplate.playModeMeta.invokeAtStart;
            }
            _SetStagePlayMode();
        }

        // 给玩法脚本赋值
        private void _SetStagePlayMode()
        {
            // Hides every child panel first, so only the panel picked below is reactivated.
            NGUITools.SetActiveChildren(this.gameObject, false);
            if (_currentMode != null)
            {
                _currentMode.Destroy();
                _currentMode = null;
            }
            // On stop, or with no stage, this returns after Destroy with _currentMode already
            // cleared, so no destroyed mode keeps getting Tick calls.
            if(!_invoke || StageManager.Instance.CurrentStage == null)
                return;
            _currentMode = null;
            // Several wave-style modes share the counting panel. Any playMode not listed leaves
            // _currentMode null, so nothing is shown or ticked.
            switch (StageManager.Instance.CurrentStage.template.playMode)
            {
                case StagePlayMode.Twins:
                    {
                        _currentMode = twinsMode;
                    }
                    break;
                case StagePlayMode.Interception:
                    {
                        _currentMode = chaseMode;
                    }
                    break;
                case StagePlayMode.MultiWave:
                case StagePlayMode.Gather:
                case StagePlayMode.TowerDefense:
                case StagePlayMode.Mow:
                case StagePlayMode.LimitedSurvival:
                case StagePlayMode.MidAutumn:
                    {
                        _currentMode = multiWaveMode;
                    }
                    break;
                case StagePlayMode.PhysicalAndMagicImmuno:
                    _currentMode = phyAndMagImmunoMode;
                    break;
                case StagePlayMode.DamageStatistic:
                    _currentMode = statisticMode;
                    break;
            }
            // Init runs after activation, and a mode may hide itself again during Init, as the
            // chase panel does until its boss is found.
            if (_currentMode != null)
            {
                _currentMode.gameObject.SetActive(true);
                _currentMode.Init();
            }
        }
    }
}
