/*
 * Base class for windows driven by a UI navigation stack, where a UINode links the window to its
 * command. The lifecycle methods InitWindow, Show, Refresh, Hide and PrepareToDestroy each call a
 * virtual hook and the matching script function through CallLua. The window also keeps its
 * UIPanels sorted by depth, and in LateUpdate it turns the depth that depthMan gives for the
 * node's command into sorting orders. Show and hide animations come from the UIAnimation component
 * or from a 0.2 second fade. Closing goes through UIMan.NavigateHide with the node's command or
 * its parent's.
 */
using UnityEngine;

using System.Collections.Generic;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// 允许在编辑器状态下运行
    /// GUI界面类
    /// </summary>

    [ExecuteInEditMode]

    [RequireComponent(typeof(UIPanel))]
    public abstract class GUIWindow : GUIView
    {
        /// <summary>
        /// Kept ordered by PanelCompareFunc (depth, then instance ID); a panel's index sets its
        /// sorting-order offset in LateUpdate.
        /// </summary>
        private readonly List<UIPanel> mPanels = new List<UIPanel>();

        //对应的节点
        private UINode mNode;

        private CmdID mCmdID;

        //是否重设深度
        private bool mResetDepth = false;

        /// <summary>
        /// Guards InitWindow so that OnInit and _Init run once per instance.
        /// </summary>
        private bool mInit;

        /// <summary>
        /// Set by Show and cleared by Hide; Refresh, ShowEnded and HideStarted do nothing while it
        /// is false.
        /// </summary>
        protected bool showed { get; private set; } //不用检查node是否存在，有node而且这个为真，说明是活动的


        /// <summary>
        /// Set by the first FirstBeforeShow call, so OnFirstBeforeShow runs once.
        /// </summary>
        protected bool mFirstBeforeShow = false;

        public bool IsVisible { get { return CacheGameObject.activeInHierarchy; } }

        //node不等于空，且nodecmd可见，都不等于前面还有个showed
        public bool IsNodeActive { get { return !NodeDettached && mNode.active; } }


        /// <summary>
        /// The last animation started with a positive UIViewAnimation; a later negative one
        /// finishes it first.
        /// </summary>
        AnimationBase showAnimation;

        /// <summary>
        /// view脱离Stack
        /// </summary>
        protected bool NodeDettached { get { return mNode == null || mNode.parentNode == null; } }

        #region 配置数据
        public string Bundle { get; set; }
        public WindowID ID { get; set; }
        #endregion

        /// <summary>
        /// Also copies the command's ID when the node has a command; with a null node, the old
        /// command ID stays.
        /// </summary>
        internal void SetNode(UINode node)
        {
            mNode = node;
            if (node != null && node.cmd != null)
                SetCmdID(node.cmd.ID);
        }

        public UINode GetNode()
        {
            return mNode;
        }

        /// <summary>
        /// Returns null when there is no node or the node has no parent.
        /// </summary>
        public CmdBase GetParentCmd()
        {
            var node = GetNode();
            if (node != null)
            {
                node = node.parentNode;
            }

            if (node != null)
            {
                return node.cmd;
            }

            return null;
        }

        /// <summary>
        /// Null when no node is set; otherwise the node's CastCmd decides the result.
        /// </summary>
        protected T GetCmd<T>() where T : CmdBase
        {
            if (mNode != null)
            {
                return mNode.CastCmd<T>();
            }

            return null;
        }

        public void SetCmdID(CmdID id)
        {
            mCmdID = id;
        }

        public CmdID GetCmdID()
        {
            return mCmdID;
        }

        protected void UpdateBoundary()
        {
            if (CacheGameObject == null)
            {
                LogMan.Crash("UpdateBoundary called but CacheGameObject is null!");
                return;
            }

            // With a root, the panel's clipping is turned off; without a UIPanel or root, nothing
            // changes.
            var p = CacheGameObject.GetComponent<UIPanel>();

            if (p != null && p.root != null)
            {
                //新的2D框架没有boundary相关接口，将剪切区域设为无
                p.clipping = UIDrawCall.Clipping.None;
            }
        }

        internal void InitWindow()
        {
            if (!mInit)
            {
                mInit = true;
                // Cached before OnInit so that overrides can use mUIAnimation.
                mUIAnimation = GetComponent<UIAnimation>();
                OnInit();
                this.CallLua("_Init");
            }
        }

        protected virtual void FirstBeforeShow()
        {
            if (mFirstBeforeShow)
                return;

            mFirstBeforeShow = true;
            OnFirstBeforeShow();
        }

        internal void Show()
        {
            // Order matters: showed is set first so the Refresh at the end runs, the init and
            // first-show hooks run once before OnShow, and mResetDepth makes the next LateUpdate
            // reassign sorting orders.
            showed = true;
            InitWindow();
            FirstBeforeShow();
            mResetDepth = true;

            // A failure in UpdateBoundary is logged as a crash but does not stop the show.
            try
            {
                UpdateBoundary();
            }
            catch (System.Exception e)
            {
                var str = Global.FormatException(e, true);
                LogMan.Crash("Exception in Show():\n{0}", str);
            }
            OnShow();
            this.CallLua("_Show", GetCmd<CmdBase>());

            Refresh();
        }

        internal void Hide()
        {
            // Calling Hide twice runs the hooks once; UnloadUnused is called on the atlas manager
            // after each real hide.
            if (showed)
            {
                showed = false;
                OnHide();
                this.CallLua("_Hide");
                CALTAVIA.Game.AtlasResourcesMan.Instance.UnloadUnused();
            }
        }

        internal void Refresh()
        {
            if (showed)
            {
                OnRefresh();
                this.CallLua("_Refresh");
            }
        }

        internal void ShowEnded()
        {
            if (showed)
                OnShowEnded();
        }

        internal void HideStarted()
        {
            if (showed)
                OnHideStarted();
        }

        /// <summary>
        /// The hook runs first, then the script; the show variant also passes the current command.
        /// </summary>
        internal void PreloadBeforeInit(IList<IBundleLoadOperation> operations)
        {
            OnPreloadBeforeInit(operations);
            this.CallLua("_PreloadBeforeInit", operations);
        }

        internal void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            OnPreloadBeforeShow(operations);
            this.CallLua("_PreloadBeforeShow", operations, GetCmd<CmdBase>());
        }

        /// <summary>
        /// 播放界面动画
        /// </summary>
        /// <param name="anim">动画类型</param>
        /// <param name="startPos">出现时的起始位置</param>
        /// <returns>动画对象</returns>
        internal AnimationBase PlayWindowAnimation(UIViewAnimation anim, Vector3 startPos)
        {
            // Negative values are hides and first finish the stored show animation. Positive
            // values are shows and replace the stored animation, even with null.
            if (anim < 0 && showAnimation != null)
                showAnimation.Finish();

            //获取界面动画
            if (mUIAnimation == null)
                mUIAnimation = GetComponent<UIAnimation>();

            var theAnim = PlayAnimation(anim, startPos);

            if (anim > 0)
            {
                showAnimation = theAnim;
            }

            //恢复动画
            if (theAnim != null)
                theAnim.SetResetToOriginalAfterAnim(true, true).SetDisableAfterAnim(false, true);
            return theAnim;
        }

        public AnimationBase PlayWindowScaleAnimation(Vector3 startPos, bool scaleUp)
        {
            // d is startPos in the window's local space minus its local position. Scaling up moves
            // from d to zero while scaling 0.2 to 1 and fading in over 0.3 seconds; scaling down
            // runs the reverse with ease-in curves.
            var d = CacheTransform.InverseTransformPoint(startPos) - CacheTransform.localPosition;
            return new WindowAnimation(
                                    scaleUp ? ScaleAnimation.Scale(CacheGameObject, 0.2f, 1f, 0.3f, 0, Curve.EaseOut) : ScaleAnimation.Scale(CacheGameObject, 1f, 0.2f, 0.3f, 0, Curve.EaseIn),
                                    scaleUp ? new MoveAnimation(CacheGameObject, d, Vector2.zero, 0.3f, 0, Curve.EaseOut) : new MoveAnimation(CacheGameObject, Vector2.zero, d, 0.3f, 0, Curve.EaseIn),
                                    scaleUp ? FadeAnimation.FadeIn(CacheGameObject, 0.3f, 0, Curve.EaseOut) : FadeAnimation.FadeOut(CacheGameObject, 0.3f, 0, Curve.EaseIn)
                                    );
        }

        /// <summary>
        /// 播放UI动画，动画存放在gameobject上的在xml文件中进行设置
        /// </summary>
        /// <param name="anim">动画类型，进入or退出</param>
        /// <param name="startPos">起始位置</param>
        /// <returns>返回"Window动画对象"</returns>
        protected virtual AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
        {
            //获取界面动画，返回窗口动画对象
            AnimationBase retAnim = null;
            // A positive value picks the Show collection and any other value the Hide one; the
            // result is retargeted at this window.
            if (mUIAnimation != null && mUIAnimation.animationCollections != null)
            {
                //通过anim确定“动画播放时机”，执行UIAnimation方法，创建动画对象
                retAnim = mUIAnimation.CreateAnimation(anim > 0 ? AnimationPlayCondition.Show : AnimationPlayCondition.Hide, null);
                if (retAnim != null)
                    retAnim.target = new GUIWindowAnimationTarget(this);
            }

            //若上一步未成功，则使用这个逻辑
            if (retAnim == null)
            {
                // Without a matching collection, a 0.2 second linear fade is used; a zero value
                // gets no fallback and null is returned.
                if (anim > 0)
                    retAnim = new WindowAnimation(
                        new GUIWindowAnimationTarget(this),
                        FadeAnimation.FadeIn(CacheGameObject, 0.2f, 0, Curve.Linear)
                    );
                if (anim < 0)
                    retAnim = new WindowAnimation(
                        new GUIWindowAnimationTarget(this),
                        FadeAnimation.FadeOut(CacheGameObject, 0.2f, 0, Curve.Linear)
                    );
            }

            return retAnim;
        }

        protected virtual void OnInit() { }

        protected virtual void OnFirstBeforeShow() { }

        protected virtual void OnShow() { }

        protected virtual void OnShowEnded() { }

        protected virtual void OnHideStarted() { }

        protected virtual void OnHide() { }

        protected virtual void OnRefresh() { }

        protected virtual void OnBeforeDestroy() { }

        protected virtual void OnPreloadBeforeInit(IList<IBundleLoadOperation> operations)
        {

        }

        protected virtual void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {

        }

        #region 交互
        public virtual void OnClickLockBack()
        {
            // If the script reports that it did not handle the click, the window closes itself
            // through Finish.
            var isClicked = this.CallLuaReturnBoolean("OnClickLockBack");
            if (!isClicked)
                Finish();
        }

        /// <summary>
        /// ui引导寻找button
        /// </summary>
        /// <param name="buttonAlias"> button的唯一标识 </param>
        /// <param name="param"> 参数 </param>
        /// <returns> 返回的calllua对象 </returns>
        public virtual GameObject GetButton(string buttonAlias, int param)
        {
            return this.CallLuaReturnObject("_GetButton", buttonAlias, param) as GameObject;
        }

        public virtual void StartTutorialStep(string buttonAlias, int param)
        {
            this.CallLua("StartTutorialStep", buttonAlias, param);
        }

        public virtual void FinishTutorialStep(string buttonAlias, int param)
        {
            this.CallLua("FinishTutorialStep", buttonAlias, param);
        }
        public virtual void DoTutorialStep(string buttonAlias, int param)
        {
            this.CallLua("DoTutorialStep", buttonAlias, param);
        }

        /// <summary>
        /// Closes the parent node's command instead of this window's; does nothing without a parent
        /// command.
        /// </summary>
        public void FinishParent(object result = null, bool skipAnimation = false)
        {
            if (mNode != null && mNode.parentNode != null && mNode.parentNode.cmd != null)
                Bean<UIMan>.Instance.NavigateHide(mNode.parentNode.cmd, result, skipAnimation);
        }

        protected void Finish(object result = null, bool skipAnimation = false)
        {
            if (mNode != null && mNode.cmd != null)
                Bean<UIMan>.Instance.NavigateHide(mNode.cmd, result, skipAnimation);
        }
        #endregion

        #region 是否隐藏场景物体
        public virtual bool HideCurrentSceneLight()
        {
            return false;
        }
        #endregion

        public void PrepareToDestroy()
        {
            this.CallLua("_BeforeDestroy");
            OnBeforeDestroy();
        }

        public void AddUIPanel(UIPanel p)
        {
            // Every added panel starts at render queue 3000 in explicit mode; ChangeRenderQueue
            // later overwrites only panels already in the list.
            p.startingRenderQueue = 3000;
            p.renderQueue = UIPanel.RenderQueue.Explicit;

            if (mPanels.Count == 0)
            {
                mPanels.Add(p);
            }
            else if (PanelCompareFunc(p, mPanels[0]) == -1)
            {
                mPanels.Insert(0, p);
            }
            else
            {
                // Scans from the end and inserts after the last panel that p does not sort before;
                // e.g. with depths 1, 5, 9 and p at depth 5 with a higher instance ID, p skips 9
                // and lands at index 2. An insert always happens, because p was already found not
                // to sort before the first panel.
                for (var i = mPanels.Count; i > 0;)
                {
                    if (PanelCompareFunc(p, mPanels[--i]) == -1)
                    {

                    }
                    else
                    {
                        mPanels.Insert(i + 1, p);
                        break;
                    }
                }
            }

            mResetDepth = true;
        }

        public void RemoveUIPanel(UIPanel p)
        {
            mPanels.Remove(p);
            mResetDepth = true;
        }

        public void SortUIPanels()
        {
            mPanels.Sort(PanelCompareFunc);
            mResetDepth = true;
        }

        public static int PanelCompareFunc(UIPanel left, UIPanel right)
        {
            // Never returns 0: equal depths are ordered by instance ID, so sorting is
            // deterministic, and a panel compared with itself gives 1.
            if (left.depth < right.depth) return -1;
            if (left.depth > right.depth) return 1;
            return left.GetInstanceID() < right.GetInstanceID() ? -1 : 1;
        }

        protected void LateUpdate()
        {
            _OnLateUpdate();

            // The flag stays set until the window has a node with a command, so a request made
            // earlier is applied once the node is attached.
            if (!mResetDepth || mNode == null || mNode.cmd == null)
                return;

            mResetDepth = false;

            var dm = Bean<UIMan>.Instance.depthMan;
            var depth = dm.GetDepth(mNode.cmd.ID); //一个周期一个周期设置深度，因为其他window会进行析构，本身可以进行重调

            // Each panel gets depth + index * 20 - 32768, e.g. depth 100 gives -32668, -32648 and
            // so on; panels off the UI layer are skipped but still use up their index.
            for (var i = 0; i < mPanels.Count; i++)
            {
                if (mPanels[i].cachedGameObject.layer == Client.LayerConstants.UILayer)
                {
                    mPanels[i].sortingOrder = depth + i * 20 - 32768;
                    mPanels[i].SetSortingOrderNeedUpdate();
                }
            }
        }

        protected virtual void _OnLateUpdate()
        {
        }

        public void ChangeRenderQueue(int renderQ)
        {
            for (var i = 0; i < mPanels.Count; i++)
                mPanels[i].startingRenderQueue = renderQ;
        }
    }

}
