/*
 * Plays the module-open animation: a Cmd supplies icon paths, names, end positions and two
 * durations, and OnRefresh turns each entry into a pooled GUIModuleOpenCommonIcon. Its start point
 * comes from transforIconPosArr by index. Each late update ticks the icons, recycles dead ones
 * from the front of the list and counts down lifeTime. When the idle time is nearly used up, or
 * the background is tapped, every icon flies to its end position. Once lifeTime drops below zero,
 * the ModuleMan showing flag is cleared and the command's finish callback runs.
 */
using CALTAVIA.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{

    /// <summary>
    /// 模块提示动效
    /// </summary>
    public class GUIModuleOpenCommonPanel : GUIWindow
    {
        float idelDuration  = float.MaxValue;
        float animDuration  = float.MaxValue;
        bool isIdel         = true;
        bool iconsShowing   = false;
        /// <summary>
        /// Seconds left in the current show. It starts as idle plus animation time and is cut to
        /// animDuration + 0.1 when the icons fly.
        /// </summary>
        float lifeTime      = float.MaxValue;

        #region exposure

        public class Cmd : CmdBase
        {
            public float idelDuration = 0f;
            public float animDuration = 0f;
            /// <summary>
            /// Filled by SetModuleInfo and emptied by Clear after the panel spawns the icons.
            /// </summary>
            public List<ModuleAnimInfo> moduleAnimInfos = new List<ModuleAnimInfo>();
            public System.Action OnShowFinished { get; set; }

            public Cmd() : base(CmdID.CmdModuleOpenCommonPanel) { }
            public void SetModuleInfo(string moduleIconPath, string moduleName, Vector3 endPos)
            {
                moduleAnimInfos.Add(new ModuleAnimInfo() { moduleIconPath = moduleIconPath, moduleName = moduleName, endPos = endPos });
            }

            public void SetAnimTime(float idelDuration, float animDuration)
            {
                this.idelDuration = idelDuration;
                this.animDuration = animDuration;
            }

            public void SetShowFinished(System.Action action)
            {
                this.OnShowFinished = action;
            }

            public void Clear()
            {
                this.moduleAnimInfos.Clear();
            }
        }

        public class ModuleAnimInfo
        {
            public string moduleIconPath;
            public string moduleName;
            public Vector3 endPos;
        }

        #endregion exposure

        #region Unity field
        public GameObject goModuleIcon; // 初始生成模板
        public GameObject goPanelBg;

        public UITransformStatus statusIconPos;
        public Transform[] transforIconPosArr = null; //icon开始位置
        #endregion

        #region Variables
        private GameObjectPool moduleObjectPool;
        private LinkedList<GUIModuleOpenCommonIcon> activeModuleList = new LinkedList<GUIModuleOpenCommonIcon>();
        #endregion

        #region Private Properties
        private Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }
        #endregion

        #region Unity functions
        protected override void OnInit()
        {
            goModuleIcon.SetActiveEx(false);
            goPanelBg.SetActiveEx(false);
            moduleObjectPool = new GameObjectPool(goModuleIcon);
            RegisterUIEvents();
        }

        protected override void OnRefresh()
        {
            // Ignores refreshes whose command has no entries. This also covers repeat refreshes
            // after Command.Clear below.
            if (Command != null && Command.moduleAnimInfos.Count > 0)
            {
                Bean<ModuleMan>.Instance.IsModuleOpenShowing = false;
                lifeTime = float.MaxValue;
                iconsShowing = true;
                isIdel = true;
                idelDuration = Command.idelDuration;
                animDuration = Command.animDuration;
                SetLifeTime(idelDuration + animDuration);
                // Picks the layout status by icon count, clamped between 1 and the number of start
                // transforms. With 5 entries and 3 start transforms the status is "3". With no
                // array the status is always "1".
                int startNum    = transforIconPosArr != null ? transforIconPosArr.Length : 1;
                int endNum      = Command.moduleAnimInfos.Count;
                if (null != statusIconPos)
                    statusIconPos.SetStatus(MathUtil.Clamp(endNum, 1, startNum).ToString(), true);

                goPanelBg.SetActiveEx(true);
                RefreshModuleIcons();
                // Only the entry list is cleared. OnShowFinished stays on the command for
                // _OnLateUpdate to call.
                Command.Clear();
                Bean<ModuleMan>.Instance.IsModuleOpenShowing = true;
            }
        }

        protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
        {
            return null;
        }
        protected override void _OnLateUpdate()
        {
            if (iconsShowing == false)
                return;

            float dt = Time.deltaTime;

            LateUpdateModuleIcons(dt);

            lifeTime -= dt;
            if (isIdel == true)
            {
                // When only the flight time plus 0.1 s remains, this acts as an automatic
                // background tap and makes every icon fly.
                if (lifeTime < animDuration + 0.1f)
                {
                    OnClickBg();
                }
            }

            if (lifeTime < 0f)
            {
                iconsShowing = false;
                Bean<ModuleMan>.Instance.IsModuleOpenShowing = false;

                if (null != Command.OnShowFinished)
                    Command.OnShowFinished();
            }
        }
        #endregion

        #region Private functions
        private void RegisterUIEvents()
        {
            UIEventUtils.OnClick(goPanelBg, OnClickBg);
        }

        /// <summary>
        /// Zero or negative values become float.MaxValue. For example, idle 0 and animation 0 give
        /// a show with no timed end.
        /// </summary>
        private void SetLifeTime(float lifeTime)
        {
            this.lifeTime = lifeTime > 0f ? lifeTime : float.MaxValue;
        }

        private void RefreshModuleIcons()
        {
            for (int i = 0; i < Command.moduleAnimInfos.Count; i++)
            {
                var moduleInfo = Command.moduleAnimInfos[i];
                var moduleIcon = SpawnModuleIcon();
                if (null != moduleIcon)
                {
                    moduleIcon.SetData(moduleInfo.moduleIconPath, moduleInfo.moduleName, FindStartPos(i), moduleInfo.endPos, idelDuration, animDuration);
                    activeModuleList.AddLast(moduleIcon);
                }
            }
        }

        /// <summary>
        /// An index past the array or a null slot gives the world origin. With 4 entries and 3
        /// start transforms, the fourth icon starts at Vector3.zero.
        /// </summary>
        private Vector3 FindStartPos(int index)
        {
            if (transforIconPosArr != null && index > -1 && index < transforIconPosArr.Length && null != transforIconPosArr[index])
                return transforIconPosArr[index].position;
            else
                return Vector3.zero;
        }

        private void FlyImmediately()
        {
            // Leaves time for the flight plus a small margin before the show ends.
            SetLifeTime(animDuration + 0.1f);
            goPanelBg.SetActiveEx(false);
            isIdel = false;
            if (activeModuleList.Count < 0)
                return;

            foreach (var it in activeModuleList)
            {
                if (null != it)
                {
                    it.FlyImmediately();
                }
            }
        }

        /// <summary>
        /// Ends the show at once: running flights are stopped, every icon goes back to the pool,
        /// the showing flag is reset and the window is finished.
        /// </summary>
        public void ClearModuleIcons()
        {
            foreach (var it in activeModuleList)
            {
                if (null != it)
                {
                    it.HideImmediately();
                    moduleObjectPool.Dealloc(it.gameObject);
                }
            }

            activeModuleList.Clear();

            iconsShowing = false;
            Bean<ModuleMan>.Instance.IsModuleOpenShowing = false;

            Finish(null, false);
        }

        private void LateUpdateModuleIcons(float deltaTime)
        {
            if (activeModuleList.Count < 0)
                return;

            foreach (GUIModuleOpenCommonIcon it in activeModuleList)
            {
                if (null != it)
                {
                    it.LateTick(deltaTime);
                }
            }

            // Dead icons are released only from the front of the list. A dead icon behind a live
            // one waits until every icon before it has died.
            var it2 = activeModuleList.First;
            while (it2 != null && it2.Value.IsDead)
            {
                moduleObjectPool.Dealloc(it2.Value.gameObject);
                it2 = it2.Next;
                activeModuleList.RemoveFirst();
            }
        }


        /// <summary>
        /// Copies the template's parent, rotation and scale. The position is set later by SetData.
        /// </summary>
        GUIModuleOpenCommonIcon SpawnModuleIcon()
        {
            GameObject go = moduleObjectPool.Alloc();
            go.transform.parent       = goModuleIcon.transform.parent;
            go.transform.localEulerAngles= goModuleIcon.transform.localEulerAngles;
            go.transform.localScale   = goModuleIcon.transform.localScale;
            return go.GetComponent<GUIModuleOpenCommonIcon>();
        }

        /// <summary>
        /// 点击关闭
        /// </summary>
        void OnClickBg()
        {
            FlyImmediately();
        }
        #endregion
    }
}
