/*
 * A window that plays timed skill effects in the UI. Each refresh with a command spawns one effect
 * instance from a prefab pool and places it from the effect data, and each late update ticks every
 * instance until it reports done. The pool is static and is built from the first command's GFX
 * path: the first effect is created in the load callback, later ones at once. Each instance steps
 * through DELAY, ENTER, PLAYING and DISAPPEAR, with stage time for its start and end and clip
 * lengths for its enter and exit. Hiding or destroying the window destroys all instances, and
 * destroying also disposes the pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
    public class GUISkillUIEffect : GUIWindow
    {
        public new Cmd          Command     { get { return GetCmd<Cmd>(); } }

        /// <summary>
        /// Live effect instances, ticked each late update and removed when their Tick returns true.
        /// </summary>
        private List<UIEffectInfo> _effectList = new List<UIEffectInfo>();
        /// <summary>
        /// Static, so every instance of this window shares it and it keeps the first GFX path until
        /// OnBeforeDestroy disposes it.
        /// </summary>
        private static PrefabPool effectPool;

        protected override void OnInit()
        {
        }

        protected override void OnShow()
        {
            base.OnShow();
        }

        /// <summary>
        /// Requires a command with effect data and a non-empty GFX path. When the pool is missing,
        /// this call only starts loading and _OnLoaded creates the effect; otherwise the effect is
        /// created now. A null from Create adds nothing.
        /// </summary>
        protected override void OnRefresh()
        {
            if (Command != null && Command.effectData != null && Command.effectData.GFXPath.IsNullOrEmpty() == false)
            {
                if (effectPool == null)
                {
                    effectPool = new PrefabPool(Command.effectData.GFXPath, PrefabQuality.High);
                    effectPool.Load(_OnLoaded);
                }

                else
                {
                    UIEffectInfo info = UIEffectInfo.Create(this.gameObject.transform, Command.effectData, Command.escape);
                    if (info != null)
                        _effectList.Add(info);
                }
            }
        }

        /// <summary>
        /// Reads the command when loading completes, so it uses whatever data the command holds at
        /// that moment.
        /// </summary>
        void _OnLoaded(Unique.PrefabPool pool)
        {
            UIEffectInfo info = UIEffectInfo.Create(this.gameObject.transform, Command.effectData, Command.escape);
            if (info != null)
                _effectList.Add(info);
        }

        /// <summary>
        /// After a removal the index steps back, so the element that shifted into i is not skipped.
        /// </summary>
        protected override void _OnLateUpdate()
        {
            float deltaTime = Time.deltaTime;

            for (int i = 0; i < _effectList.Count; i++)
            {
                if (_effectList[i].Tick(deltaTime))
                {
                    _effectList[i].Destroy();
                    _effectList.RemoveAt(i);
                    --i;
                }
            }
        }

        /// <summary>
        /// Disposes the shared pool and nulls it, so the next refresh creates and loads a new one.
        /// </summary>
        protected override void OnBeforeDestroy()
        {
            if (effectPool != null)
            {
                effectPool.Dispose();
                effectPool = null;
            }

            LogMan.DebugLog("{0} OnBeforeDestroy", GetType().Name);
            _Clear();
        }

        protected override void OnHide()
        {
            _Clear();
        }

        /// <summary>
        /// Destroys every live effect, then clears both the list and the static UIEffectInfo pool.
        /// </summary>
        private void _Clear()
        {
            for (int i = 0; i < _effectList.Count; i++)
            {
                _effectList[i].Destroy();
            }
            _effectList.Clear();

            UIEffectInfo.pool.Clear();
        }

        public enum UIEffectStatus
        {
            DELAY,              //等待开始
            ENTER,              //播放入场动画
            PLAYING,            //播放中
            DISAPPEAR           //播放退场动画
        }

        //------------------------------------------------------------
        // Command
        //------------------------------------------------------------
        public class Cmd : CmdBase
        {
            /// <summary>
            /// 特效显示数据
            /// </summary>
            public UIAppearEffectData effectData;

            /// <summary>
            /// 持续时间
            /// </summary>
            public float escape;

            public Cmd()
                : base(CmdID.CmdSkillUIEffect)
            {
            }

            /// <summary>
            /// Sets the data and duration that the next refresh reads.
            /// </summary>
            public void Update(UIAppearEffectData data, float escape)
            {
                this.effectData = data;
                this.escape = escape;
            }
        }

        //技能UI特效数据
        public class UIEffectInfo : IPoolItem, IDisposable
        {
            public static readonly Pool<UIEffectInfo> pool = new Pool<UIEffectInfo>(() => new UIEffectInfo());

            private GameObject _effect;
            private float _startTime;
            private float _endTime;
            private UIEffectStatus _status;

            private string _startAnim = "";
            private string _tickAnim = "";
            private string _endAnim = "";

            private Counter _animTimer = new Counter(0);

            /// <summary>
            /// Returns null without data or before the pool has loaded. Example: at stage time 10
            /// with StartTime 0.5 and escape 2, the effect turns on after 10.5 and starts its exit
            /// after 12.5. The instance begins inactive in DELAY.
            /// </summary>
            public static UIEffectInfo Create(Transform parent, UIAppearEffectData effectData, float escape)
            {
                if (effectData == null) return null;
                if (effectPool == null || effectPool.isLoaded == false) return null;

                UIEffectInfo uiEffectInfo = new UIEffectInfo();

                //先创建出一个Effect
                uiEffectInfo._effect = effectPool.Spawn();
                uiEffectInfo._effect.transform.SetParent(parent, false);
                uiEffectInfo._effect.transform.localPosition = new Vector3(effectData.UIPosition.x, effectData.UIPosition.y, 0);
                uiEffectInfo._effect.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, effectData.UIDirection));
                uiEffectInfo._effect.transform.localScale = new Vector3(effectData.UIScale.x, effectData.UIScale.y, 1);

                uiEffectInfo._startTime = StageManager.Instance.time + effectData.StartTime;
                uiEffectInfo._endTime = uiEffectInfo._startTime + escape;

                uiEffectInfo._effect.SetActive(false);
                uiEffectInfo._status = UIEffectStatus.DELAY;

                uiEffectInfo._startAnim = effectData.EnterAnim;
                uiEffectInfo._tickAnim = effectData.PlayAnim;
                uiEffectInfo._endAnim = effectData.ExitAnim;

                return uiEffectInfo;
            }

            /// <summary>
            /// Returns true only after the exit animation has finished. ENTER and DISAPPEAR wait on
            /// _animTimer, which _PlayUIAnimation sets to the clip's length.
            /// </summary>
            public bool Tick(float deltaTime)
            {
                if (_status == UIEffectStatus.DELAY)
                {
                    if (StageManager.Instance.time > _startTime)
                    {
                        _effect.SetActiveEx(true);
                        _PlayUIAnimation(_startAnim);
                        _status = UIEffectStatus.ENTER;
                    }
                }

                else if (_status == UIEffectStatus.ENTER)
                {
                    _animTimer.Increase(deltaTime);
                    if (_animTimer.IsExceed())
                    {
                        _PlayUIAnimation(_tickAnim);
                        _status = UIEffectStatus.PLAYING;
                    }
                }

                else if (_status == UIEffectStatus.PLAYING)
                {
                    if (StageManager.Instance.time > _endTime)
                    {
                        _PlayUIAnimation(_endAnim);
                        _status = UIEffectStatus.DISAPPEAR;
                    }
                }

                else if (_status == UIEffectStatus.DISAPPEAR)
                {
                    _animTimer.Increase(deltaTime);
                    if (_animTimer.IsExceed())
                    {
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// Destroys the spawned GameObject and returns this info to the static pool.
            /// </summary>
            public void Destroy()
            {
                GameObjectUtil.Destroy(_effect);
                pool.Recycle(this);
            }

            public void OnPreRecycle()
            {
            }

            public void Dispose()
            {
            }

            /// <summary>
            /// Does nothing when the object has no Animation, the name is empty or the clip is
            /// missing; _animTimer then keeps its previous definition.
            /// </summary>
            void _PlayUIAnimation(string name)
            {
                Animation animation = _effect.GetComponent<Animation>();
                if (animation != null && !name.IsNullOrEmpty() && animation[name] != null)
                {
                    animation.Play(name);
                    _animTimer.Redefine(animation[name].length);
                }
            }
        }
    }
}
