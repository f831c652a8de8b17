/*
 * Shows the waiting or loading screen for whichever reasons are currently active. Callers add and
 * remove reasons on the Cmd, and each refresh picks the reason whose configured Type ranks
 * highest. That reason shows either a full-screen cover with loading texture and progress bar, or
 * a darkened overlay that fades in after a delay. With no reason left, the screen hides and
 * finishes. Tip text comes from ConfLoadingTips rows keyed by level, and three specific reasons
 * substitute dedicated configured tips.
 */
using System.Collections.Generic;
using System.Text;
using CALTAVIA.Unity;
using UnityEngine;


namespace CALTAVIA.Game
{
    public class GUIWaiting : GUIWindow
    {
        /// <summary>
        /// Display type and fade delay in seconds for one reason. The delay defaults to 2 and is
        /// used only by the overlay branch of OnRefresh.
        /// </summary>
        public class ReasonConfig
        {
            public UIWaitingLock.Type type;
            public float delay = 2.0f;
        }

        /// <summary>
        /// Every reason added to a Cmd needs an entry here, because GetMostSignificantReason
        /// indexes this dictionary directly and throws KeyNotFoundException for a missing key.
        /// </summary>
        private static readonly Dictionary<UIWaitingLock.Reason, ReasonConfig> reasonConfig =
                new Dictionary<UIWaitingLock.Reason, ReasonConfig>
        {
            {UIWaitingLock.Reason.ModuleLoading, new ReasonConfig{type = UIWaitingLock.Type.Overlay}},
            {UIWaitingLock.Reason.NetworkTaking, new ReasonConfig{type = UIWaitingLock.Type.FullScreen}},
            {UIWaitingLock.Reason.Start, new ReasonConfig{type = UIWaitingLock.Type.Overlay}},                          // 正常加载界面
            {UIWaitingLock.Reason.Login, new ReasonConfig{type = UIWaitingLock.Type.FullScreen}},
            {UIWaitingLock.Reason.Logout, new ReasonConfig{type = UIWaitingLock.Type.FullScreen}},
            {UIWaitingLock.Reason.Commit, new ReasonConfig{type = UIWaitingLock.Type.OverlayImmediate, delay = 0.0f}},
            {UIWaitingLock.Reason.WanmodianLoading, new ReasonConfig{type = UIWaitingLock.Type.Overlay, delay = 0.0f}}, // 万魔殿加载界面
            {UIWaitingLock.Reason.FirstBattle, new ReasonConfig{type = UIWaitingLock.Type.FullScreen}},                 // 第一次战斗等待
            {UIWaitingLock.Reason.CreateRoleLoad, new ReasonConfig{type = UIWaitingLock.Type.FullScreen}},              // 创建角色加载等待（选择性别以后 开始创建角色之前）
        };

        public GameObject root;
        public GameObject pureBlack;

        public GameObject cover;
        public UIWidget darkenBack;

        public UILabel labelTips;
        public UISlider loadingProc;
        public UILabel loadingPercent;

        public GUILoadingDynamicTexture loadingTexture;

        /// <summary>
        /// Sorted ConfLoadingTips keys, filled in OnInit and used as level thresholds by
        /// RandomLoadingTips.
        /// </summary>
        private List<int> cachedLevels = new List<int>();

        /// <summary>
        /// Returns null for a reason without an entry instead of throwing.
        /// </summary>
        public static ReasonConfig GetReasonConfig(UIWaitingLock.Reason reason)
        {
            ReasonConfig result = null;
            reasonConfig.TryGetValue(reason, out result);
            return result;
        }

        protected override void OnShow()
        {
            // 根据不同的等级背景切换文案
            labelTips.SetTextEx(RandomLoadingTips());
        }

        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            base.OnPreloadBeforeShow(operations);

            loadingTexture.PreloadBeforeShow(operations, Command.GetMostSignificantReason());
        }

        protected override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();
            loadingTexture.OnBeforeDestroy();
        }

        protected override void OnRefresh()
        {
            if (null == Command)
                return;

            UIWaitingLock.Reason reason = Command.GetMostSignificantReason();
            // With no active reason, hides the cover and dark background and hands the window to
            // Finish.
            if (reason == UIWaitingLock.Reason.None)
            {
                cover.SetActiveEx(false);
                darkenBack.SetActiveEx(false);
                Finish(null, false);
                return;
            }

            ReasonConfig config = GetReasonConfig(reason);

            // root and pureBlack are mutually exclusive: the PureBlack type shows only the black
            // layer.
            root.SetActiveEx(config.type != UIWaitingLock.Type.PureBlack);
            pureBlack.SetActiveEx(config.type == UIWaitingLock.Type.PureBlack);

            if (config.type == UIWaitingLock.Type.FullScreen)
            {
                GUIWaiting.Cmd waitingCmd = Command;
                cover.SetActiveEx(true);
                loadingTexture.SetActiveEx(true);
                loadingTexture.OnRefresh(reason);

                darkenBack.SetActiveEx(false);
                // In full-screen mode the dark back appears only when Commit is among the active
                // reasons.
                if(waitingCmd.IsReasonExist(UIWaitingLock.Reason.Commit))
                {
                    darkenBack.SetActiveEx(true);
                }
                else
                {
                    darkenBack.SetActiveEx(false);
                }

                loadingProc.SetActiveEx(waitingCmd.showProcBar);
                if (waitingCmd.showProcBar)
                {
                    float percent = waitingCmd.Percent;
                    loadingProc.SetSliderValueEx(percent);
                    loadingPercent.SetTextEx(percent.ToString("P0"));
                }
            }
            else
            {
                // Overlay types hide the cover and fade the dark background in after config.delay,
                // for example 0 for Commit and 2 for Start.
                cover.SetActiveEx(false);
                darkenBack.SetActiveEx(true);
                FadeInDarkBg(config.delay);

                loadingTexture.SetActiveEx(false);
            }

            // Runs last so that a reason-specific tip replaces whatever tip text is currently
            // shown.
            OnLoadingReasonChanged();
        }

        /// <summary>
        /// Returning null means this override plays no show or hide animation.
        /// </summary>
        protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
        {
            return null;
        }

        private void FadeInDarkBg(float delay)
        {
            // A 0.5-second ease-out tween. Alpha is set to 0 at once, then runs from 0.2 to the
            // target after the delay, so nothing shows during the delay.
            TweenAlpha ta = UITweener.Begin<TweenAlpha>(darkenBack.gameObject, 0.5f);
            ta.method = UITweener.Method.EaseOut;
            ta.delay = delay;
            ta.value = 0.0f;
            ta.from = 0.2f;
            ta.to = 0.8627451f;
            ta.ignoreTimeScale = false;
        }

        private Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }

        protected void Awake()
        {
            // Requests the characters of every localized tip into the dynamic font up front, so
            // those glyphs are already in the font texture when any tip is shown.
            if (NGUIText.dynamicFont != null)
            {
                var sb = new StringBuilder();
                var configs = Config.ReadFullDict<ConfLoadingTips>().Values;
                using (var e = configs.GetEnumerator())
                    while (e.MoveNext())
                        foreach (var tip in e.Current.tips)
                            sb.Append(Locale.L(tip));

                NGUIText.dynamicFont.RequestCharactersInTexture(sb.ToString());
            }
        }

        /// <summary>
        /// Picks the largest key not above the role level. With keys 0, 10 and 30, level 15 breaks
        /// at 30 and uses 10, while level 40 never breaks and falls back to the last key, 30.
        /// Without a user and role the row keyed 0 is used, and with no rows the text is empty.
        /// </summary>
        private string RandomLoadingTips()
        {
            if (cachedLevels.Count > 0)
            {
                if (Bean<UserMan>.Instance.HasUser() && Bean<UserMan>.Instance.HasRole())
                {
                    int level = Bean<RoleMan>.Instance.GetLevel();
                    int findLevel = -1;
                    int count = cachedLevels.Count;
                    for (int i = 0; i < count; ++i)
                    {
                        if (level < cachedLevels[i])
                        {
                            findLevel = i - 1;
                            break;
                        }
                    }

                    if (findLevel < 0)
                    {
                        findLevel = count - 1;
                    }

                    return Locale.L(Rand.RandomSelect(Config.Get<ConfLoadingTips>(cachedLevels[findLevel]).tips));
                }
                else
                {
                    return Locale.L(Rand.RandomSelect(Config.Get<ConfLoadingTips>(0).tips));
                }
            }
            else
            {
                return string.Empty; 
            }
        }

        private void OnLoadingReasonChanged()
        {
            switch (Command.GetMostSignificantReason())
            {
                case UIWaitingLock.Reason.WanmodianLoading:
                    if (!string.IsNullOrEmpty(Config.loadingtexture.wanmodian_loading))
                        labelTips.SetTextEx(Locale.L(Config.loadingtexture.wanmodian_loading));
                    break;
                case UIWaitingLock.Reason.FirstBattle:
                    if (!string.IsNullOrEmpty(Config.loadingtexture.first_battle_tips))
                        labelTips.SetTextEx(Locale.L(Config.loadingtexture.first_battle_tips));
                    break;
                case UIWaitingLock.Reason.CreateRoleLoad:
                    if (!string.IsNullOrEmpty(Config.loadingtexture.before_create_role_tips))
                        labelTips.SetTextEx(Locale.L(Config.loadingtexture.before_create_role_tips));
                    break;
                default:
                    break;
            }
        }

        protected override void OnInit()
        {
            base.OnInit();

            cachedLevels.Clear();
            cachedLevels.AddRange(Config.ReadFullDict<ConfLoadingTips>().Keys);
            cachedLevels.Sort();

            loadingTexture.OnInit();
        }

        /// <summary>
        /// Re-applies the progress bar every frame so it keeps advancing between refreshes, using
        /// the same steps as the full-screen branch of OnRefresh.
        /// </summary>
        protected override void _OnLateUpdate()
        {
            base._OnLateUpdate();

            GUIWaiting.Cmd cmd = Command;
            if (null == cmd)
                return;
            
            loadingProc.SetActiveEx(cmd.showProcBar);
            if (cmd.showProcBar)
            {
                float percent = cmd.Percent;
                loadingProc.SetSliderValueEx(percent);
                loadingPercent.SetTextEx(percent.ToString("P0"));
            }
        }
        
        protected override void OnHide()
        {
            base.OnHide();
            
            loadingTexture.OnHide();
        }

        public class Cmd : CmdBase
        {
            /// <summary>
            /// A list, not a set: a reason added twice needs two removals, because Remove drops
            /// only the first match.
            /// </summary>
            private readonly List<UIWaitingLock.Reason> reasons = new List<UIWaitingLock.Reason>();
            public bool showProcBar;
            public float ratio = 1.0f;
            public IBundleLoadOperation percent;
            private float lastPercent = 0;

            /// <summary>
            /// Returns the highest progress × ratio seen so far, so the bar never moves back while
            /// progress stays positive. With ratio 0.5, progress 0.4 gives 0.2; a later 0.3 gives
            /// 0.15, but 0.2 is returned. A result of 0 or below is returned as is without
            /// resetting the stored maximum, and with no operation the result is 0.
            /// </summary>
            public float Percent
            {
                get
                {
                    if(percent != null)
                    {
                        float r = percent.progress * ratio;
                        if(lastPercent < r)
                        {
                            lastPercent = r;
                            return lastPercent;
                        }
                        if(r <= 0f)
                        {
                            return r;
                        }
                        return lastPercent;
                    }
                    return 0f;
                }
            }

            public Cmd(CmdID cmdId = CmdID.CmdWaiting) : base(cmdId) { }

            public void Add(UIWaitingLock.Reason reason)
            {
                LogMan.StackDebugLog("waiting add reason {0}", reason);
                reasons.Add(reason);
            }
            public void Remove(UIWaitingLock.Reason reason)
            {
                LogMan.StackDebugLog("waiting remove reason {0}", reason);
                reasons.Remove(reason);
            }
            public void Clear()
            {
                reasons.Clear();
            }
            /// <summary>
            /// Returns null when the most significant reason is None or has no entry.
            /// </summary>
            public ReasonConfig GetMostSignificantReasonConfig()
            {
                UIWaitingLock.Reason reason = GetMostSignificantReason();
                ReasonConfig conf = null;
                reasonConfig.TryGetValue(reason, out conf);
                return conf;
            }

            /// <summary>
            /// Returns the reason whose configured Type has the highest enum value. On ties the
            /// reason added first wins, because the comparison is strict. Returns None when the
            /// list is empty.
            /// </summary>
            public UIWaitingLock.Reason GetMostSignificantReason()
            {
                if (reasons.Count == 0)
                    return UIWaitingLock.Reason.None;

                UIWaitingLock.Reason maxReason = reasons[0];
                UIWaitingLock.Type type = reasonConfig[maxReason].type;
                for (int i = 1; i < reasons.Count; ++i)
                {
                    if (type < reasonConfig[reasons[i]].type)
                    {
                        maxReason = reasons[i];
                        type = reasonConfig[reasons[i]].type;
                    }
                }

                return maxReason;
            }

            public bool IsReasonExist(UIWaitingLock.Reason reason)
            {
                return reasons.Contains(reason);
            }
        }
    }
}
