/*
 * Keeps a tree of UI nodes, one per command, and during navigation records the window animations
 * needed as NodeAction entries rather than playing them. NavigateShow finds or creates the parent
 * node through UIArchitectureMan, then attaches itself according to the parent's category: a Group
 * parent simply adds it, while a Stack parent hides its current top and pushes the new node.
 * Required commands from config and from CmdIDRequiredOnShow are navigated recursively, so their
 * actions come before or merge with the node's own. NavigateHide reverses this: it pops the stack,
 * restores the node below, and hides a stack parent that has become empty. MergeActions folds the
 * actions of one step into a single composite whose camera counters are summed.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;


namespace CALTAVIA.Unity
{
    /// <summary>
    /// UI界面节点(支持三维菜单)
    /// </summary>
    public class UINode
    {
        /// <summary>
        /// 子节点
        /// </summary>
        public List<UINode> childList = new List<UINode>();
        
        /// <summary>
        /// 界面响应对象
        /// </summary>
        public CmdBase cmd;
        /// <summary>
        /// Fixed at construction from the first command; replacing cmd later does not change these,
        /// and windowId stays at its default when no config exists.
        /// </summary>
        public readonly CmdID cmdId;
        public readonly WindowID windowId;
        
        ConfCmd mCmdConf;
        public ConfCmd CmdConf
        {
            get { return mCmdConf; }
            private set { mCmdConf = value; }
        }
        
        ConfWindow mWindowConf;
        public ConfWindow WindowConf
        {
            get { return mWindowConf; }
            private set  { mWindowConf = value; }
        }
        
        public ConfCmd.Category Category
        {
            // A node without a command config is treated as a Group.
            get { return (CmdConf == null) ? ConfCmd.Category.Group : CmdConf.category; }
        }
        
        public ConfWindow.CameraVisibility CameraVisibility
        {
            // NoNeed whenever there is no window config, which is the case for every non-Window
            // category.
            get { return (WindowConf != null) ? WindowConf.visibility_3d_camera : ConfWindow.CameraVisibility.NoNeed; }
        }
        
        /// <summary>
        /// 父节点
        /// </summary>
        public UINode parentNode;
        
        public UINode(CmdBase cmd)
        {
            this.cmd = cmd;
            // cmd must be non-null, since its ID is read at once.
            this.cmdId = cmd.ID;
            
            // Must run before windowId is set, because it fills CmdConf.
            OnConfigUpdated();
            if (CmdConf != null)
                windowId = CmdConf.window_id;
            
            // Cached manager through which every lookup, add and remove of nodes goes.
            man = Bean<UIMan>.Instance.architectureMan;
        }

        public void OnConfigUpdated()
        {
            CmdConf = Bean<UIMan>.Instance.GetConfCmd(cmdId);
            // CmdConf is assigned first because Category reads it; when CmdConf is null, Category
            // is Group, so window_id is never read from a null config.
            WindowConf = (Category == ConfCmd.Category.Window) ? Bean<UIMan>.Instance.GetConfWindow(CmdConf.window_id) : null;
        }
        
        /// <summary>
        /// Reusable constructor signatures for the reflection-based CreateCmdByType calls below: no
        /// arguments, and a single CmdID.
        /// </summary>
        static Type[] defaultCtorParmas = new Type[0];
        static Type[] cmdIdCtorParams = new Type[] { typeof(CmdID) };
        public T CastCmd<T>() where T : CmdBase
        {
            var type = typeof(T);
            // Only a CmdEmpty placeholder is upgraded, and only for a specific T; asking for
            // CmdEmpty, CmdUniversal or CmdBase keeps the placeholder. The upgrade tries the
            // default command, then T(), then T(CmdID), and the first non-null result replaces cmd
            // on this node.
            if (cmd is CmdEmpty && type != typeof(CmdEmpty) && type != typeof(CmdUniversal) && type != typeof(CmdBase))
            {
                CmdBase target = Bean<UIMan>.Instance.architectureMan.CreateDefaultCmd(cmd.ID, true);
                if (target == null)
                    target = Bean<UIMan>.Instance.architectureMan.CreateCmdByType(cmd.ID, type, defaultCtorParmas, null, true);
                if (target == null)
                    target = Bean<UIMan>.Instance.architectureMan.CreateCmdByType(cmd.ID, type, cmdIdCtorParams, new object[] { cmd.ID }, true);
                if (target != null)
                {
                    cmd = target;
                }
            }
            
            // If the upgrade failed or cmd is some other type, for example a CmdUniversal asked
            // for as a specific subclass, an error is logged and the result is null.
            if (!(cmd is T))
            {
                LogMan.Error("Cannot cast cmd type {0} to type {1}.", cmd != null ? cmd.GetType() : null, typeof(T));
                return null;
            }
            
            return cmd as T;
        }
        
        #region 消息
        
        /// <summary>
        /// Listener add and remove calls ignore null.
        /// </summary>
        private EventDispatcher<UINodeEventListener> eventDispatcher = new EventDispatcher<UINodeEventListener>();
        public void AddEventListener(UINodeEventListener listener)
        {
            if (listener != null)
                eventDispatcher.AddListener(listener);
        }
        public void RemoveEventListener(UINodeEventListener listener)
        {
            if (listener != null)
                eventDispatcher.RemoveListener(listener);
        }
        public void RemoveAllEventListener()
        {
            eventDispatcher.Clear();
        }
        public void DispatchEvent(UINodeEvent evt)
        {
            eventDispatcher.DispatchEvent(evt);
        }
        
        #endregion
        
        /// <summary>
        /// 导航：显示节点
        /// <para>父节点必须存在，会自动创建父节点的</para>
        /// </summary>
        public void NavigateShow(List<NodeAction> actions, CmdBase newCmd = null)
        {
            // A placeholder is only replaced by a non-placeholder; cmdReplaced later makes an
            // already active window queue a Refresh.
            bool cmdReplaced = false;
            if (newCmd != null && cmd is CmdEmpty && !(newCmd is CmdEmpty))
            {
                cmd = newCmd;
                cmdReplaced = true;
            }
            
            #region 若无父结点则无法直接显示,需要尝试查找或创建合适的父结点
            
            // A command with no parent cannot be placed in the tree, so the call ends without
            // adding anything.
            CmdID parentId = man.GetParentId(cmd.ID);
            if (parentId == CmdID.CmdNone)
            {
                LogMan.Error("Cmd " + cmd.ID + " doesn't have a parent");
                return;
            }
            
            // At most one parent node is expected; with several, only an error is logged,
            // parentNode keeps its previous value, and attaching is skipped if that value is null.
            using (var parentNodes = man.FindNodes(parentId))
            {
                if (parentNodes.Count > 1)
                {
                    LogMan.Error("Multiple parent nodes found");
                }
                else if (parentNodes.Count == 1)
                {
                    parentNode = parentNodes[0];
                }
                else
                {
                    // With no parent present, the current command builds the parent command
                    // (CmdUniversal may ask Lua), and the parent is registered and shown first, so
                    // its actions come before this node's.
                    var parentCmd = cmd.CreateRequiredCmd(parentId);
                    if (parentCmd != null)
                    {
                        parentNode = new UINode(parentCmd);
                        man.AddNode(parentNode);
                        parentNode.NavigateShow(actions);
                    }
                    else
                    {
                        LogMan.Error("Cannot create parent cmd of " + cmd.ID);
                        return;
                    }
                }
            }
            
            if (parentNode != null)
            {
                // A positive count means the parent was pushed under another stack entry, and
                // showing it again restores it.
                if (parentNode.hiddenInStack > 0)
                {
                    parentNode.NavigateShow(actions); //recovery - 恢复隐藏在栈中的父结点
                }
                
                #endregion
                
                #region 存在分组父结点
                
                if (parentNode.Category == ConfCmd.Category.Group)
                {
                    // Marks where this step starts, so the sibling requirements and this node's
                    // own show are merged into one composite action.
                    var lastActionCount = actions.Count;
                    
                    NavigateSiblingRequires(actions);
                    NavigateSiblingRequiresOnShow(actions);
                    
                    // An already active node is not added to childList again; it queues only a
                    // Refresh, and only when it is a window whose placeholder was just replaced.
                    if (man.IsCmdActive(cmd.ID))
                    {
                        if (cmdReplaced && Category == ConfCmd.Category.Window) //属于command类型无需动作
                            actions.Add(new NodeAction(this, UIViewAnimation.Refresh, ConfWindow.CameraVisibility.NoNeed));
                    }
                    else
                    {
                        LogMan.Log("UINode Show " + cmd.ID);
                        parentNode.childList.Add(this);
                        
                        if (Category == ConfCmd.Category.Window) //属于command类型无需动作
                            actions.Add(new NodeAction(this, UIViewAnimation.ShowNormal, CameraVisibility));
                    }
                    
                    MergeActions(actions, lastActionCount);
                }
                
                #endregion
                
                #region 存在栈形父结点
                
                else if (parentNode.Category == ConfCmd.Category.Stack)
                {
                    // Showing a node already in the stack pops every entry above it; for example,
                    // with the stack [A, B, C], showing A hides C and then B.
                    if (parentNode.childList.Contains(this))
                    {
                        //回退到当前栈的栈顶
                        var topNode = parentNode.StackTopNode();
                        while (topNode != this && topNode != null)
                        {
                            topNode.NavigateHide(actions);
                            topNode = parentNode.StackTopNode();
                        }
                    }
                    else
                    {
                        // The previous top is deactivated, its descendants are hidden and its
                        // HidePushStack is queued, all before lastActionCount is taken, so these
                        // stay separate from the merged show of this node.
                        var topNode = parentNode.StackTopNode(); //父结点栈顶的结点，需要隐藏
                        parentNode.childList.Add(this);
                        
                        if (topNode != null)
                        {
                            LogMan.Log("UINode Hide " + topNode.cmd.ID);
                            topNode.active = false;
                            topNode.HideAllChildren(actions); //闲置 - 在栈中被压栈的面板
                            
                            if (topNode.Category == ConfCmd.Category.Window) //属于command类型无需动作
                                actions.Add(new NodeAction(topNode, UIViewAnimation.HidePushStack, topNode.CameraVisibility));
                        }
                        
                        var lastActionCount = actions.Count;
                        NavigateSiblingRequires(actions);
                        NavigateSiblingRequiresOnShow(actions);
                        LogMan.Log("UINode Show " + cmd.ID);
                        
                        if (Category == ConfCmd.Category.Window) //属于command类型无需动作
                            actions.Add(new NodeAction(this, UIViewAnimation.ShowPushStack, CameraVisibility));
                        
                        MergeActions(actions, lastActionCount);
                    }
                }
                
                #endregion
                
                #region 存在临时隐藏需求的父结点
                
                // A node shown under a temporarily hidden parent counts one temporary hide of its
                // own.
                if (parentNode.temporarilyHiddenCount > 0 && !man.IsCmdActive(cmd.ID)) //需要先显示出自身，才能响应“TemporarilyHide”的流程
                {
                    ++temporarilyHiddenCount;
                }
                
                #endregion
            }
            
            #region 显示依赖项
            
            // Config requirements are navigated only on first activation, while the OnShow
            // requirements are navigated on every show.
            if (!active)
            {
                active = true;
                NavigateChildRequires(actions);
            }
            NavigateChildRequiresOnShow(actions);
            
            #endregion
            
            // A node that has just been shown is no longer counted as hidden in a stack.
            hiddenInStack = 0;
        }
        
        /// <summary>
        /// 导航：隐藏当前界面
        /// </summary>
        public void NavigateHide(List<NodeAction> actions)
        {
            #region 关闭当前UI
            
            if (parentNode != null)
            {
                // Read before any change; hide animations are queued only when the parent is
                // active.
                bool parentActive = man.IsCmdActive(parentNode.cmd.ID);
                
                #region 这是栈形父结点
                
                if (parentNode.Category == ConfCmd.Category.Stack)
                {
                    // Popping the top: the node is removed, its descendants are cleared and
                    // HidePopStack is queued. The new top is then reactivated, gets its sibling
                    // OnShow requirements, a ShowPopStack and its children restored, which undoes
                    // HideAllChildren.
                    if (parentNode.StackTopNode() == this)
                    {
                        LogMan.Log("UINode Hide " + cmd.ID);
                        parentNode.childList.Remove(this);
                        ClearAllChildren(actions);
                        
                        if (parentActive && Category == ConfCmd.Category.Window) //属于command类型无需动作
                            actions.Add(new NodeAction(this, UIViewAnimation.HidePopStack, CameraVisibility));
                        
                        var topNode = parentNode.StackTopNode();
                        if (topNode != null) //恢复压栈的面板
                        {
                            topNode.active = true;
                            LogMan.Log("UINode Show " + topNode.cmd.ID);
                            
                            topNode.NavigateSiblingRequiresOnShow(actions);
                            
                            if (parentActive && topNode.Category == ConfCmd.Category.Window) //属于command类型无需动作
                                actions.Add(new NodeAction(topNode, UIViewAnimation.ShowPopStack, topNode.CameraVisibility));
                            
                            topNode.ShowAllChildren(actions);
                            topNode.NavigateChildRequiresOnShow(actions);
                        }
                    }
                    else if (parentNode.childList.Contains(this))
                    {
                        LogMan.Log("UINode Hide " + cmd.ID);
                        man.DestroyAppendedModel(this);
                        parentNode.childList.Remove(this);
                        ClearAllChildren(actions);
                    }
                }
                
                #endregion
                
                #region 这是组父结点
                
                else if (parentNode.Category == ConfCmd.Category.Group)
                {
                    if (parentNode.childList.Contains(this))
                    {
                        LogMan.Log("UINode Hide " + cmd.ID);
                        parentNode.childList.Remove(this);
                        ClearAllChildren(actions);
                        
                        if (parentActive && Category == ConfCmd.Category.Window) //属于command类型无需动作
                            actions.Add(new NodeAction(this, UIViewAnimation.HideNormal, CameraVisibility));
                    }
                }
                
                #endregion
            }
            
            // Runs even when the node has no parent.
            man.RemoveNode(this, false); //修改到childList的影响代码逻辑后面放
            hiddenInStack = 0;
            
            // A stack that has lost its last entry hides itself as well, which can cascade up the
            // tree.
            if (parentNode != null && parentNode.Category == ConfCmd.Category.Stack && parentNode.StackTopNode() == null)
            {
                parentNode.NavigateHide(actions);
            }
            
            parentNode = null;
            
            #endregion
        }
        
        #region 显示当前cmd的程序依赖项
        
        UIArchitectureMan man;
        
        /// <summary>
        /// No existing node: one is built with cmd.CreateRequiredCmd, registered and shown; one
        /// node: it is shown again, which may pop a stack down to it; more than one: nothing
        /// happens.
        /// </summary>
        void NavigateToRequire(CmdID id, List<NodeAction> actions)
        {
            var nodes = man.FindNodes(id);
            if (nodes.Count == 0)
            {
                var newCmd = cmd.CreateRequiredCmd(id);
                if (newCmd != null)
                {
                    var newNode = new UINode(newCmd);
                    man.AddNode(newNode);
                    newNode.NavigateShow(actions);
                }
            }
            else if (nodes.Count == 1)
            {
                nodes[0].NavigateShow(actions);
            }
        }
        
        /// <summary>
        /// Navigates only the config requirements that share this node's parent; it is reached only
        /// once parentNode has been set.
        /// </summary>
        void NavigateSiblingRequires(List<NodeAction> actions)
        {
            if (CmdConf.requires == null) return;
            for (int index = 0; index < CmdConf.requires.Length; ++index)
            {
                var id = CmdConf.requires[index];
                if (!man.IsChildOf(id, parentNode.cmd.ID)) continue;
                NavigateToRequire(id, actions);
            }
        }
        
        /// <summary>
        /// Same as NavigateSiblingRequires, but uses the list the command returns at run time.
        /// </summary>
        void NavigateSiblingRequiresOnShow(List<NodeAction> actions)
        {
            var reqires = cmd.CmdIDRequiredOnShow();
            if (reqires != null)
            {
                foreach (var id in reqires)
                {
                    if (!man.IsChildOf(id, parentNode.cmdId)) continue;
                    NavigateToRequire(id, actions);
                }
            }
        }
        
        /// <summary>
        /// Navigates the config requirements that are children of this node and merges everything
        /// they produce into one action.
        /// </summary>
        void NavigateChildRequires(List<NodeAction> actions)
        {
            if (CmdConf.requires == null) return;
            var lastActionCount = actions.Count;
            for (int index = 0; index < CmdConf.requires.Length; ++index)
            {
                var id = CmdConf.requires[index];
                if (!man.IsChildOf(id, cmdId)) continue;
                NavigateToRequire(id, actions);
            }
            MergeActions(actions, lastActionCount);
        }
        
        void NavigateChildRequiresOnShow(List<NodeAction> actions)
        {
            var lastActionCount = actions.Count;
            var requires = cmd.CmdIDRequiredOnShow();
            if (requires != null)
            {
                foreach (var id in requires)
                {
                    if (!man.IsChildOf(id, cmd.ID)) continue;
                    NavigateToRequire(id, actions);
                }
            }
            MergeActions(actions, lastActionCount);
        }
        
        /// <summary>
        /// Example: start = 3 with 6 actions; entries 3 to 5 are replaced by one composite holding
        /// them, with counters summed, leaving 4 actions. With fewer than two new actions the list
        /// is unchanged.
        /// </summary>
        void MergeActions(List<NodeAction> actions, int start)
        {
            if (actions.Count - start > 1)
            {
                var subActions = new NodeAction[actions.Count - start];
                actions.CopyTo(start, subActions, 0, subActions.Length);
                actions.RemoveRange(start, actions.Count - start);
                
                var merged = new NodeAction(subActions);
                for (int index = 0; index < subActions.Length; ++index)
                {
                    merged.cameraVisibilityValueChangeAtBegins += subActions[index].cameraVisibilityValueChangeAtBegins;
                    merged.cameraVisibilityValueChangeAtEnds   += subActions[index].cameraVisibilityValueChangeAtEnds;
                    merged.expandVisibilityValueChangeAtBegins += subActions[index].expandVisibilityValueChangeAtBegins;
                    merged.expandVisibilityValueChangeAtEnds   += subActions[index].expandVisibilityValueChangeAtEnds;
                }
                actions.Add(merged);
            }
        }
        #endregion
        
        /// <summary>
        /// Either one animation step for one node or a composite, with node null, whose subActions
        /// are meant to run together.
        /// </summary>
        public class NodeAction
        {
            public readonly UINode node;
            public readonly UIViewAnimation action;
            public readonly NodeAction[] subActions;
            public int cameraVisibilityValueChangeAtBegins, cameraVisibilityValueChangeAtEnds;
            public int expandVisibilityValueChangeAtBegins, expandVisibilityValueChangeAtEnds;
            
            public UIViewAnimation Action { get { return action; } }
            
            public NodeAction(UINode node, UIViewAnimation action, ConfWindow.CameraVisibility cameraVisibility = ConfWindow.CameraVisibility.NoNeed)
            {
                this.node = node;
                this.action = action;
                
                // Counters change only when visibility is needed and the action is not None. A
                // positive action value increments the begin counter, and a negative one
                // decrements the end counter. ShowAsMuchAsPossible nodes use the expand counters;
                // the check reads the node's own setting, not the parameter.
                if (cameraVisibility != ConfWindow.CameraVisibility.NoNeed && action != UIViewAnimation.None)
                {
                    if (node != null && node.CameraVisibility == ConfWindow.CameraVisibility.ShowAsMuchAsPossible)
                    {
                        if (action > 0)
                            ++expandVisibilityValueChangeAtBegins;
                        if (action < 0)
                            --expandVisibilityValueChangeAtEnds;
                    }
                    else
                    {
                        if (action > 0)
                            ++cameraVisibilityValueChangeAtBegins;
                        if (action < 0)
                            --cameraVisibilityValueChangeAtEnds;
                    }
                }
            }
            
            /// <summary>
            /// Counters start at zero here; MergeActions fills them with the sums of the
            /// sub-actions.
            /// </summary>
            public NodeAction(NodeAction[] subActions)
            {
                this.subActions = subActions;
            }
        }
        
        #region 3D压栈界面相关
        
        internal bool active; //active - 栈结点是否已经显示过，.读取意义不大
        /// <summary>
        /// Incremented by HideAllChildren, decremented by ShowAllChildren and clamped at zero
        /// there; ShowAllChildren restores a child only when its count is exactly 1.
        /// </summary>
        int hiddenInStack; //临时隐藏次数 - 父结点是栈结点时，根据canOverlay刷新
        
        /// <summary>
        /// 临时隐藏次数
        /// </summary>
        public int temporarilyHiddenCount;
        
        /// <summary>
        /// 待当前结点彻底隐藏后，再显示
        /// </summary>
        public bool showAfterTemporarilyHidden;
        
        /// <summary>
        /// 待隐藏当前结点时，以此为当前界面的初始位置
        /// </summary>
        public Vector3 startPos;
        
        /// <summary>
        /// Owned by this node: replaced lists are unmarked, and the held list is disposed in
        /// UnmarkPreloadResources.
        /// </summary>
        TempList<string> preloadResourcesForShow;
        
        #region 栈形父结点的帮助方法
        
        /// <summary>
        /// Increments this node's count for every category, then, for containers, walks children
        /// from last to first. Active children are deactivated with a HidePushStack, and every
        /// child, active or not, is recursed into so deeper counts rise too.
        /// </summary>
        public void HideAllChildren(List<NodeAction> actions)
        {
            ++hiddenInStack;
            if (Category == ConfCmd.Category.Group || Category == ConfCmd.Category.Stack)
            {
                var lastActionCount = actions.Count;
                for (int index = childList.Count - 1; index >= 0; --index)
                {
                    var child = childList[index];
                    if (child.active)
                    {
                        LogMan.Log("UINode Hide " + child.cmd.ID);
                        child.active = false;
                        if (child.Category == ConfCmd.Category.Window) //属于command类型无需动作
                            actions.Add(new NodeAction(child, UIViewAnimation.HidePushStack, child.CameraVisibility));
                    }
                    child.HideAllChildren(actions);
                }
                MergeActions(actions, lastActionCount);
            }
        }
        
        /// <summary>
        /// Removes every descendant depth-first from the last child back. Active windows queue a
        /// HideNormal, while other nodes have their appended model destroyed, and each node is
        /// unregistered from the manager.
        /// </summary>
        public void ClearAllChildren(List<NodeAction> actions)
        {
            hiddenInStack = 0;
            if (Category == ConfCmd.Category.Group || Category == ConfCmd.Category.Stack)
            {
                var lastActionCount = actions.Count;
                while (childList.Count > 0)
                {
                    var child = childList[childList.Count - 1];
                    child.ClearAllChildren(actions);
                    if (man.IsCmdActive(child.cmd.ID) && child.Category == ConfCmd.Category.Window)
                    {
                        LogMan.Log("UINode Hide " + child.cmd.ID);
                        actions.Add(new NodeAction(child, UIViewAnimation.HideNormal, child.CameraVisibility));
                    }
                    else
                    {
                        man.DestroyAppendedModel(child);
                    }
                    man.RemoveNode(child, true);
                    childList.Remove(child);
                }
                MergeActions(actions, lastActionCount);
            }
        }
        
        /// <summary>
        /// The check runs before the child's own decrement. A child with a count of 2 is skipped
        /// and drops to 1, and on the next restore it is shown and drops to 0.
        /// </summary>
        public void ShowAllChildren(List<NodeAction> actions)
        {
            --hiddenInStack;
            if (Category == ConfCmd.Category.Group || Category == ConfCmd.Category.Stack)
            {
                var lastActionCount = actions.Count;
                for (int index = 0; index < childList.Count; ++index)
                {
                    var child = childList[index];
                    if (child.hiddenInStack == 1)
                    {
                        LogMan.Log("UINode Show " + child.cmd.ID);
                        child.active = true;
                        child.NavigateSiblingRequiresOnShow(actions);
                        if (child.Category == ConfCmd.Category.Window) //属于command类型无需动作
                            actions.Add(new NodeAction(child, UIViewAnimation.ShowPopStack, child.CameraVisibility));
                    }
                    child.ShowAllChildren(actions);
                    child.NavigateChildRequiresOnShow(actions);
                }
                MergeActions(actions, lastActionCount);
            }
            hiddenInStack = Math.Max(0, hiddenInStack);
        }
        
        /// <summary>
        /// The last child of a Stack; null for other categories or an empty stack.
        /// </summary>
        UINode StackTopNode()
        {
            if (Category == ConfCmd.Category.Stack && childList != null && childList.Count > 0)
            {
                return childList[childList.Count - 1];
            }
            return null;
        }
        
        /// <summary>
        /// Takes ownership of bundles; any earlier list is unmarked and disposed first, then each
        /// bundle and its dependencies are marked as placeholders.
        /// </summary>
        public void MarkPreloadResources(TempList<string> bundles)
        {
            if (preloadResourcesForShow != null)
                UnmarkPreloadResources();
            
            preloadResourcesForShow = bundles;
            for (int index = 0; index < preloadResourcesForShow.Count; ++index)
            {
                Singleton<ResourceManAsync>.Instance.MarkMainAndDependentForPlaceholder(preloadResourcesForShow[index]);
            }
        }
        
        /// <summary>
        /// Does nothing when no list is held.
        /// </summary>
        public void UnmarkPreloadResources()
        {
            if (preloadResourcesForShow != null)
            {
                for (int index = 0; index < preloadResourcesForShow.Count; ++index)
                {
                    Singleton<ResourceManAsync>.Instance.UnmarkMainAndDependentForPlaceholder(preloadResourcesForShow[index]);
                }
                preloadResourcesForShow.Dispose();
                preloadResourcesForShow = null;
            }
        }
        
        #endregion
        
        /// <summary>
        /// Returns the deepest node that Back should close, or null; temporarily hidden nodes never
        /// qualify. A node qualifies itself when its escape is Enable. It also qualifies when its
        /// escape is Default and its Group parent enables it for children, or when it is a Default
        /// window with both lock_back and click_back_to_close.
        /// </summary>
        public UINode FindEscapableUI()
        {
            UINode retNode = null;
            if (temporarilyHiddenCount > 0) return retNode;
            
            if (CmdConf.navigation_escape == ConfCmd.Escape.Enable
                || ((CmdConf.navigation_escape == ConfCmd.Escape.Default) && (parentNode != null && parentNode.Category == ConfCmd.Category.Group && parentNode.CmdConf.children_navigation_escape == ConfCmd.Escape.Enable))
                || (CmdConf.navigation_escape == ConfCmd.Escape.Default && Category == ConfCmd.Category.Window && CmdConf.lock_back && CmdConf.click_back_to_close)
                )
            {
                retNode = this;
            }
            
            // A stack prefers its top's own result. Otherwise it returns the top itself if its
            // escape is not Disable and is either set explicitly or is not the only entry, so a
            // Default sole entry is not escaped.
            if (Category == ConfCmd.Category.Stack && childList.Count > 0)
            {
                var node = StackTopNode();
                var escapableNode = node.FindEscapableUI();
                
                if (escapableNode != null)
                {
                    retNode = escapableNode;
                }
                else if (node.CmdConf.navigation_escape != ConfCmd.Escape.Disable
                    && (node.CmdConf.navigation_escape != ConfCmd.Escape.Default || childList.Count > 1))
                {
                    retNode = node;
                }
                
            }
            else if (Category == ConfCmd.Category.Group)
            {
                // Group children are searched newest first, and the first match wins.
                for (int index = childList.Count - 1; index >= 0; --index)
                {
                    var escapableNode = childList[index].FindEscapableUI();
                    if (escapableNode != null)
                    {
                        retNode = escapableNode;
                        break;
                    }
                }
            }
            
            return retNode;
        }
        #endregion
    }
    
    /// <summary>
    /// The event name chooses which listener method runs; unknown names and listeners of other
    /// types are ignored.
    /// </summary>
    public class UINodeEvent : EventBase
    {
        public const string Finish = "OnNodeFinish";
        public const string Change = "OnNodeChange";
        public const string Show = "OnNodeShow";
        public UINodeEvent(string name, object param = null) : base(name, param)
        { }
        
        public override void Dispatch(IEventListener listener)
        {
            if (!(listener is UINodeEventListener)) return;
            
            var listener2 = (listener as UINodeEventListener);
            if (name == Finish)
                listener2.OnNodeFinishEvent(this);
            else if (name == Show)
                listener2.OnNodeShowEvent(this);
            else if (name == Change)
                listener2.OnNodeChangeEvent(this);
        }
    }
    
    /// <summary>
    /// Each handler calls its callback only when one is assigned.
    /// </summary>
    public class UINodeEventListener : IEventListener
    {
        public EventCallbackAction<UINodeEvent> onNodeFinish;
        public EventCallbackAction<UINodeEvent> onNodeChange;
        public EventCallbackAction<UINodeEvent> onNodeShow;
        
        public void OnNodeFinishEvent(UINodeEvent evt)
        {
            if (onNodeFinish != null)
                onNodeFinish(evt);
        }
        public void OnNodeChangeEvent(UINodeEvent evt)
        {
            if (onNodeChange != null)
                onNodeChange(evt);
        }
        public void OnNodeShowEvent(UINodeEvent evt)
        {
            if (onNodeShow != null)
                onNodeShow(evt);
        }
    }
}
