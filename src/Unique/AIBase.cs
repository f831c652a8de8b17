/*
 * Runs an entity's AI as a tree of state machines driven by data descriptors. AIConCurrentState,
 * the enter state of the top FSM, builds one normal sub FSM and one sub FSM for each special AI
 * entry when it is entered. It ticks the whole tree on each of its own ticks and removes the sub
 * FSMs again on exit. Inside each sub FSM, AIState instances run their configured actions through
 * AdvancedBehaviourExecute and poll TargetStateChecker objects to choose the next state. Actions
 * derive from ActionBase, a pooled product that sends each lifecycle call to C# overrides or to
 * Lua and resets itself before recycling.
 */
using System;
using System.Collections.Generic;
using CALTAVIA;
using Unique.FSM;
using Unique.AIEngine;
using Unique.StageUnits;
using Unique.BlackBoard.Expression;

using Metadata;

namespace Unique
{
    /// <summary>
    /// Pooled object configured by a descriptor. ApplyDescriptor stores the descriptor and then
    /// runs the _ApplyDescriptorImpl hook. OnPreRecycle sets the descriptor back to its default
    /// value, so a reused instance starts unconfigured.
    /// </summary>
    public abstract class ProductBase<DescriptorBaseT> : IPoolItem, IDisposable
    {
        /// <summary>
        /// Static entry point that lets callers reach the protected virtual _ApplyDescriptor of any
        /// product.
        /// </summary>
        public static void ApplyDescriptor(ProductBase<DescriptorBaseT> product, DescriptorBaseT descriptor)
        {
            product._ApplyDescriptor(descriptor);
        }

        protected virtual void _ApplyDescriptor(DescriptorBaseT descriptor)
        {
            // The field is set before the hook runs, so overrides of _ApplyDescriptorImpl can also
            // read _descriptor.
            this.__descriptor = descriptor;
            this._ApplyDescriptorImpl(_descriptor);
        }

        public virtual void OnPreRecycle()
        {
            this.__descriptor = default(DescriptorBaseT);
        }
        public virtual void Dispose()
        {

        }

        protected virtual void _ApplyDescriptorImpl(DescriptorBaseT descriptor)
        {
        }

        protected DescriptorBaseT _descriptor { get { return __descriptor; } }
        private DescriptorBaseT __descriptor;

    }

    /// <summary>
    /// 同时进行的AI状态
    /// </summary>
    public class AIConCurrentState : FiniteStateMachine<AIContext>.State
    {
        Metadata.AIDescriptor _data;
        AI_HFSM _fsm;

        /// <summary>
        /// Kept apart from the children of _fsm so that normal-layer FiniteAIEvent and ResetAIEvent
        /// can reach this sub FSM directly. _OnExit clears it.
        /// </summary>
        AI_HFSM _normalFSM;
        
        public AIConCurrentState(AIContext context, AI_HFSM fsm)
            : base(context) 
        {
            _fsm = fsm;
        }
        public void ApplyDescriptor(AIDescriptor data)
        {
            _data = data;
        }

        protected override State _DoEvent(Event e)
        {
            // Only layered events are examined here; any other event goes straight to the base
            // handling.
            LayerEvent layerEvent = e as LayerEvent;
            if (layerEvent == null)
            {
                return base._DoEvent(e);
            }

            //如果是和NormalAILayer有关的Event
            if(layerEvent.Layer.CheckEquals(AIFSMLayer.NormalAI))
            {
                // On the normal layer, a FiniteAIEvent stops the normal sub FSM and a ResetAIEvent
                // resets it. In both cases the event is marked Used before the base handler sees
                // it. Events for other layers fall through unchanged.
                if (e is FiniteAIEvent)
                {
                    if (_normalFSM != null)
                    {
                        _normalFSM.Stop();
                    }
                    layerEvent.Used = true;
                    return base._DoEvent(e);
                }
                else if (e is ResetAIEvent)
                {
                    if (_normalFSM != null)
                    {
                        _normalFSM.Reset();
                    }
                    layerEvent.Used = true;
                    return base._DoEvent(e);
                }
            }
            
            return base._DoEvent(e);
        }
        protected override State _DoTick(Single deltaTime)
        {
            _Tick(_fsm, deltaTime);
            return base._DoTick(deltaTime);
        }
        /// <summary>
        /// Walks the sub FSM tree depth first and ticks each node before its children. The
        /// AI_TopFSM node is not ticked here. A node whose Finited is true is skipped, but its
        /// children are still visited.
        /// </summary>
        private void _Tick(IHFSM hfsm, Single deltaTime)
        {
            if (!(hfsm is AI_TopFSM))
            {
                if (!hfsm.Finited)
                {
                    (hfsm as AI_HFSM).Tick(deltaTime);
                }
            }
            
            if (hfsm.Children != null)
            {
                for (Int32 i = 0; i < hfsm.Children.Count; ++i)
                {
                    IHFSM child = hfsm.Children[i];
                   _Tick(child, deltaTime);
                }
            }
        }
        protected override void _OnEnter(Event e, State lastState)
        {
            // Special layers are derived from the position in specialAI. With two entries, the sub
            // FSMs are registered under SpecialAI.AddLayer(0) and SpecialAI.AddLayer(1). _OnExit
            // rebuilds the same tags from the same indices to remove them.
            _normalFSM = _CreateSubFSM(_data.normalAI, AIFSMLayer.NormalAI);
            for (Int32 i = 0; i < _data.specialAI.Count; ++i)
            {
                AISubFSMDescriptor descriptor = _data.specialAI[i];
                _CreateSubFSM(descriptor, AIFSMLayer.SpecialAI.AddLayer(i));
            }
        }
        protected override void _OnExit(Event e, State nextState)
        {
            //这里生命周期的关系有些复杂，使用数组之类的可以解决问题
            _fsm.RemoveChild(AIFSMLayer.NormalAI);
            _normalFSM = null;

            for (Int32 i = 0; i < _data.specialAI.Count; ++i)
            {
                LayerTag layer = AIFSMLayer.SpecialAI.AddLayer(i);
                _fsm.RemoveChild(layer);
            }

            if (_fsm.Children.Count != 0)
            {
                //正常来说不应该进入这里了。因为一定会退状态的
                CALTAVIA.LogMan.Error("Sub FSM Count != 0!!!");
                _fsm.RemoveALLChildren();
            }
        }
        
        /// <summary>
        /// Layer is set before AddChild because AI_TopFSM keys the BehaviourContext by child.Layer.
        /// The states of this sub FSM look that context up by the same layer when their descriptor
        /// is applied, so they can only be built after AddChild has run. Reset runs last, once the
        /// sub FSM is part of the tree.
        /// </summary>
        private AI_HFSM _CreateSubFSM(Metadata.AISubFSMDescriptor desc, LayerTag layer)
        {
            AI_HFSM subFSM = new AI_HFSM(Content);
            subFSM.Layer = layer;
            subFSM.ApplyDescriptor(desc);
            _fsm.AddChild(subFSM);
            subFSM.Reset();

            return subFSM;
        }
    }

    /// <summary>
    /// One state of a sub FSM. On entry it sets the unit's InFight flag, builds a
    /// TargetStateChecker for each configured target state and runs its actions. On each tick it
    /// checks those checkers in order and moves to the target of the first one that passes.
    /// </summary>
    public class AIState : FiniteStateMachine<AIContext>.State
    {
        public AI_HFSM _fsm;
        public AIStateDescriptor _data;
        public AdvancedBehaviourExecute _execute;
        
        public List<TargetStateChecker> _checkers = new List<TargetStateChecker>();

        public AIState(AIContext content, AI_HFSM fsm)
            : base(content)
        {
            _fsm = fsm;
        }

        public Int32 StateType
        {
            get { return _data.stateType; }
        }

        public IObjectDataFinder Finder
        {
            get { return Content.finder; }
        }

        /// <summary>
        /// Indexing the shared dictionary throws KeyNotFoundException if this sub FSM's layer is
        /// not registered with the top FSM. It is therefore only valid while the sub FSM is a child
        /// there.
        /// </summary>
        public BehaviourContext BehaviourContext
        {
            get { return Content.contexts[_fsm.Layer]; }
        }

        //初始化自己的数据，和状态，只被调用一次
        protected override void _OnEnter(Event e, State lastState)
        {
            // _DoTick writes InFight again on every tick, so this value holds for as long as the
            // state is current.
            Content.stageUnit.InFight = _data.inFight;
            
            for (int i = 0; i < _data.targetStates.Count; ++i)
            {
                TargetStateDescriptor targetData = _data.targetStates[i];
                _checkers.Add(new TargetStateChecker(targetData, this));
            }

            _AddActions();
        }

        //为了状态的切换不问题，在数组中循环 控制退出
        protected override void _OnExit(Event e, State nextState)
        {
            // Stops every checker built on entry. The rest of the exit goes through
            // _OnAIStateExit, which by default stops all of the unit's actions.
            for (int i = 0; i < _checkers.Count; ++i)
            {
                TargetStateChecker checker = _checkers[i];
                checker.Stop();
            }
            _OnAIStateExit(e, nextState);
        }

        protected override void _OnReset()
        {
        }
        //相同状态转换
        protected override void _OnInsideSelfTransition()
        {
            //由于类型不变 DS不变 战斗不变 NormalAI不变 SpecialAI不变
            //只需要执行动作
            Content.stageUnit.behaviourManager.StopAllAction(true);
            _AddActions();
        }

        protected override State _DoTick(Single deltaTime)
        {
            Content.stageUnit.InFight = _data.inFight;

            // The order of targetStates sets the priority. If the checkers for target types 3 and
            // 5 would both pass in one tick, the state moves to 3 and the second checker is not
            // evaluated.
            for (int i = 0; i < _checkers.Count; ++i)
            {
                TargetStateChecker checker = _checkers[i];
                if (checker.TickConditions(deltaTime))
                {
                    return _ChangeToState(checker.GetTargetStateType());
                }
            }
            return this;
        }
        protected override State _DoEvent(Event e)
        {
            // A stage change event forces a transition to its target type, whatever the checkers
            // say.
            if (e is AIStageChangedEvent)
            {
                AIStageChangedEvent aiStageChangedEvent = e as AIStageChangedEvent;
                return _ChangeToState(aiStageChangedEvent.targetState);
            }

            // A FiniteAIEvent gets null as the next state instead of being passed to the base
            // handler.
            if (e is FiniteAIEvent)
            {
                return null;
            }
            return base._DoEvent(e);
        }

        public void ApplyDescriptor(AIStateDescriptor data)
        {
            _data = data;
            // _execute is built from BehaviourContext, so the sub FSM must already be registered
            // under its layer when the descriptor is applied.
            _execute = new AdvancedBehaviourExecute(_data.actorData, BehaviourContext, Content.finder);
        }

        //状态切换调用
        protected virtual AIState _ChangeToState(Int32 targetType)
        {
            if (targetType == StateType)
            {
                InsideSelfTransition();
                return this;
            }
            return _fsm.CreateState(targetType);
        }
        protected virtual void _Tick(Single deltaTime)
        {
        }

        protected virtual void _OnAIStateExit(Event e, State nextState)
        {
            Content.stageUnit.behaviourManager.StopAllAction(true);
        }

        protected void _AddActions()
        {
            _execute.DoActions();
        }

    }

    /// <summary>
    /// 战术点状态
    /// NOTICE: 请确保战术点状态只会遇到一个SpecialState, 并且在触发完SpecialState之后退出状态!!!
    /// 设计第一版的问题>
    /// 1 只能处理一个层的SpecialAIState
    /// 2 只能处理按照时序的同步控制, 即说没法处理A状态要求等待B状态, B状态又要求等待A状态
    /// </summary>
    public class StrategyPointState : AIState
    {
        /// <summary>
        /// Set by SyncPointEvent. While it is true, every transition is refused, including one to
        /// this same type, and the state stays current.
        /// </summary>
        private Boolean _needWait = false;

        public StrategyPointState(AIContext content, AI_HFSM fsm)
            : base(content, fsm)
        {
        }

        protected override void _OnEnter(Event e, State lastState)
        {
            // Coming back from a SpecialAIState clears any pending wait. It also raises a
            // ResetAIEvent for the normal layer, the kind AIConCurrentState answers by resetting
            // the normal sub FSM.
            if(lastState is SpecialAIState)
            {
                _fsm.RaiseEvent(new SyncPointEvent{ waitSync = false });
                _fsm.RaiseEvent(new ResetAIEvent(AIFSMLayer.NormalAI));
            }

            base._OnEnter(e, lastState);
        }

        protected override State _DoEvent(Event e)
        {
            // 这里收到的只可能是从SpecialAIState推送的请求
            if (e is SyncPointEvent)
            {
                _needWait = (e as SyncPointEvent).waitSync;
            }
        
            return base._DoEvent(e);
        }
        
        /// <summary>
        /// Left empty, so leaving this state does not stop the unit's actions as the base version
        /// does.
        /// </summary>
        protected override void _OnAIStateExit(Event e, State nextState)
        {
        }

        /// <summary>
        /// Unlike AIState, the running actions are not stopped before the actions are run again.
        /// </summary>
        protected override void _OnInsideSelfTransition()
        {
            _AddActions();
        }

        protected override AIState _ChangeToState(Int32 targetType)
        {
            if (_needWait)
            {
                return this;
            }
            
            return base._ChangeToState(targetType);
        }
    }

    /// <summary>
    /// 负责适配AI.json里的TargetStateDescriptor来条件检测类
    /// </summary>
    public class TargetStateChecker : TriggerChecker
    {
        public TargetStateDescriptor _descriptor;

        /// <summary>
        /// The condition data is set from the descriptor before the conditions are created for the
        /// owning state.
        /// </summary>
        public TargetStateChecker(TargetStateDescriptor desc_, AIState state)
        {
            _descriptor = desc_;
            _SetComplexConditionData(_descriptor.complexConditionData);
            _CreateConditions(state);
        }

        public Boolean TickConditions(Single deltaTime)
        {
            // With no conditions created, the checker never fires, so its target cannot be reached
            // by ticking.
            if (_conditions == null)
            {
                return false;
            }
            return _CheckConditions();
        }

        public Int32 GetTargetStateType()
        {
            return _descriptor.targetStateType;
        }
        public void Stop()
        {
            _Stop();
        }
    }

    /// <summary>
    /// Runs the actor action lists of one AI state. Each actor is looked up once through the
    /// finder, and each of its actions is handed to that actor together with the layer's
    /// BehaviourContext.
    /// </summary>
    public class AdvancedBehaviourExecute
    {
        private readonly List<ActorData> _actors;
        private readonly BehaviourContext _context;
        private readonly IActorFinder _finder;

        public AdvancedBehaviourExecute(List<ActorData> actors, BehaviourContext context, IActorFinder finder)
        {
            _actors = actors;
            _context = context;
            _finder = finder;
        }

        public void DoActions()
        {
            for(int i = 0; i < _actors.Count; i++)
            {
                ActorData actor = _actors[i];
                IActor realActor = _finder.GetActor(actor.actor);
                for(int ii=0; ii < actor.actions.Count; ii++)
                {
                    ActionDescriptor action = actor.actions[ii];
                    // A missing actor is logged once per action, with the action type, the actor
                    // data and the unit's AI template id. Those actions are skipped, and the
                    // remaining actors still run.
                    if(realActor == null)
                    {
                        LogMan.Info("AI({2}) action({0}) 的执行者{1}不存在",
                                           action.GetType(),
                                           actor.actor,
                                           _context.subFSM.stageUnit.AITemplateID);
                    }
                    else
                    {
                        realActor.DoAction(action, _context);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 关于行为的执行，不需要考虑此行为由谁执行。行为的结构只负责正确的执行一个行为，表现一个行为。
    /// 结束对行为的数据状态恢复重置。
    /// </summary>
    public abstract class ActionBase : ProductBase<ActionDescriptor>
    {
        /// <summary>
        /// Public field whose useLuaImpl flag decides whether each lifecycle call goes to Lua or to
        /// the C# overrides. It is separate from the _descriptor stored by ApplyDescriptor.
        /// </summary>
        public ActionDescriptor desc;

        public abstract CALTAVIA.ActionType type { get; }

        #region 功能
        public void Tick(Single deltaTime)
        {
            if (desc.useLuaImpl)
                LuaTick(deltaTime);
            else
                _Tick(deltaTime);
        }

        /// <summary>
        /// IsStarted is set only after the start hook returns. Because Cancel interrupts only
        /// started actions, cancelling an action that was never started does nothing.
        /// </summary>
        public void Start()
        {
            LuaInit();
            
            if (desc.useLuaImpl)
                LuaStart();
            else
                _OnStart();            
            
            this.IsStarted = true;
        }

        public void Cancel()
        {
            if (this.IsStarted)
            {
                _Interrupt();
            }
        }

        public void SetBehaviourData(BehaviourContext context, IBehaviourManager manager)
        {
            _context = context;
            _manager = manager;
        }

        /// <summary>
        /// The flags are set after the hook, so an _OnInterrupt or _OnCompleted override still sees
        /// the earlier flag value.
        /// </summary>
        protected void _Interrupt()
        {
            if (desc.useLuaImpl)
                LuaInterrupted();
            else
                _OnInterrupt();
            this.IsInterrupted = true;
        }

        protected void _Complete()
        {
            if (desc.useLuaImpl)
                LuaCompleted();
            else
                _OnCompleted();
            this.IsCompleted = true;
        }
        #endregion

        #region 完成给于被执行者的虚函数

        protected virtual void _Tick(Single deltaTime)
        {
        }

        protected virtual void _OnStart()
        {
        }
        protected virtual void _OnInterrupt()
        {
        }
        protected virtual void _OnCompleted() // 不建议使用，慢慢就会移除掉
        {
        }

       

        #endregion

        #region 提供给给动作实现者获取信息的接口
        //带"_"开头的可以被外界继承者访问
        protected Unique.StageUnits.StageUnit _owner
        {
            get { return _manager.owner; }
        }
        public Boolean IsCompleted { get; private set; }
        public Boolean IsInterrupted { get; private set; }
        public Boolean IsStarted { get; private set; }

        protected abstract void _PrepareRecycle();

        protected BehaviourContext _context { get; private set; } // 行为加载状态上下文
        protected IBehaviourManager _manager { get; private set; } // 行为管理器，可访达行为拥有者，加载模块，加载服务
        protected PreceptionContext _preceptionContext
        {
            get { return _context.preceptionContext; }
        }
        protected IObjectDataFinder _finder
        {
            get { return _context.subFSM.Content.finder; }
        }
        
        #endregion

        #region Lua dispatcher

        protected void LuaInit()
        {
            if (desc.useLuaImpl)
	        {

	        }
        }
        /// <summary>
        /// The Lua side is called by method name on this object: OnStart, Tick with the delta time,
        /// OnInterrupt and OnCompleted.
        /// </summary>
        protected void LuaStart()
        {
            CALTAVIA.LuaExtension.CallLua(this, "OnStart");
        }
        protected void LuaTick(Single deltaTime)
        {
            CALTAVIA.LuaExtension.CallLua(this, "Tick", deltaTime);
        }
        protected void LuaInterrupted()
        {
            CALTAVIA.LuaExtension.CallLua(this, "OnInterrupt");
        }
        protected void LuaCompleted()
        {
            CALTAVIA.LuaExtension.CallLua(this, "OnCompleted");
        }

        #endregion

        #region 对象回收

        /// <summary>
        /// _PrepareRecycle runs first, while _context and _manager are still set. Then the flags
        /// and references are cleared, and the base class clears the descriptor last.
        /// </summary>
        public override void OnPreRecycle()
        {
            _PrepareRecycle();

            IsCompleted = false;
            IsInterrupted = false;
            IsStarted = false;
            _context = null;
            _manager = null;

            base.OnPreRecycle();
        }
        #endregion

        /// <summary>
        /// Returns value plus the shared fight random draw scaled by randomValue. For example,
        /// value 2, randomValue 1 and a draw of 0.5 give 2.5.
        /// </summary>
        protected Single _GetRandomSingle(RandomSingle data)
        {
            return data.value + (Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomSingle() * data.randomValue);
        }

    }
    public abstract class ActionBase<SubDescriptorT> : ActionBase
        where SubDescriptorT : ActionDescriptor
    {
        protected override void _OnStart()
        {
        }
        protected override void _OnInterrupt()
        {
        }
        protected override void _OnCompleted()
        {
        }

        /// <summary>
        /// Hides the base property with a typed view. The as cast yields null if the stored
        /// descriptor is not a SubDescriptorT.
        /// </summary>
        protected new SubDescriptorT _descriptor
        {
            get { return base._descriptor as SubDescriptorT; }
        }
    }
    public abstract class RandomDoActionBase<SubDescriptorT> : ActionBase<SubDescriptorT>
        where SubDescriptorT : RandomDoActionDescriptor
    {
        protected override void _OnStart()
        {
            // The action only goes on when the draw is below probability. With probability 0.3, a
            // draw of 0.7 completes it at once, before Start sets IsStarted.
            if (Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomSingle() >= _descriptor.probability)
            {
                _Complete();
            }
        }
    }
}
