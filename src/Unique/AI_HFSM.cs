/*
 * Builds and links the state machines of one entity's AI. AI_HFSM is a sub FSM that creates its
 * AIState instances from a descriptor by state type and hands parent, child and layer bookkeeping
 * to an AI_HFSMImpl. AI_TopFSM is the root: it publishes itself and a layer-to-BehaviourContext
 * dictionary into the shared AIContext and enters an AIConCurrentState. It also registers a
 * context for each child as it is added and answers actor lookups and blackboard reads for the
 * states and actions below it.
 */
using System;
using System.Collections.Generic;
using CALTAVIA;

using Unique.FSM;
using Unique.StageUnits;
using Metadata;
using Unique.AIEngine;

namespace Unique
{
    /// <summary>
    /// 子状态机
    /// </summary>
    public class AI_HFSM : FiniteStateMachine<AIContext>, IHFSM
    {
        public AISubFSMDescriptor _data;
        
        private readonly AI_HFSMImpl _hfsmimpl;

        public AI_HFSM(AIContext content) : base(content)
        {
            // The impl starts on the top layer. For sub FSMs, the Layer setter later overwrites
            // this with the layer they are registered under.
            this._hfsmimpl = new AI_HFSMImpl(this, FSM.LayerTag.TopLayer);
        }

        public void ApplyDescriptor(AISubFSMDescriptor data)
        {
            this._data = data;

            // Only stores the constructor; no start state is built here.
            EnterStateConstructor =_CreateEnterState;
        }

        protected override void OnPreStateChange(State currentState, State nextState)
        {
        }
        protected override void OnPostStateChange(State currentState, State lastState)
        {
        }

        public AIState CreateState(Int32 targetType)
        {
            // Matches on stateType, not on position in the list. List.Find returns null when no
            // descriptor has that type, and _CreateState passes the null on.
            AIStateDescriptor stateDescriptor = _data.states.Find((stateData) =>
                {
                    return stateData.stateType == targetType;
                });

            return _CreateState(stateDescriptor);
        }

        public Int32 CurrentStateType
        {
            get 
            {
                // Yields -1 when there is no current state or when it is not an AIState.
                AIState currentState = CurrentState as AIState;
                
                if (null != currentState)
                {
                    return currentState.StateType;
                }

                return -1;
            }
        }

        private State _CreateEnterState()
        {
            // startStateIndex is used as a state type, because CreateState matches it against
            // stateType.
            AIState state = CreateState(_data.startStateIndex);

            if (state == null)
            {
                CALTAVIA.LogMan.Warning("请策划修改：无效的AI初始状态, AIID={0}, FSM name={1}", Content.stageUnit.AITemplateID, _data.text);
            }

            return state;
        }

        protected virtual AIState _CreateState(AIStateDescriptor stateData)
        {
            if (stateData == null)
            {
                return null;
            }

            AIState state = null;

            // An unknown template type leaves state null, so no descriptor is applied and the
            // caller gets null.
            switch (stateData.stateTemplateType)
            {
                case AIStateTemplateType.normal:
                    state = new AIState(Content, this);
                    break;
                case AIStateTemplateType.special:
                    state = new SpecialAIState(Content, this);
                    break;
                case AIStateTemplateType.strategyPoint:
                    state = new StrategyPointState(Content, this);
                    break;
                default:
                    break;
            }
            
            if (state != null)
            {
                state.ApplyDescriptor(stateData);
            }

            return state;
        }

        #region from AI_HFSMImpl
        
        public override bool Input(Event e)
        {
            return base.Input(e);
        }
        public void RaiseEvent(LayerEvent e)
        {
            this._hfsmimpl.RaiseEvent(e);                                
        }
        #endregion

        virtual public void AddChild(IHFSM child)
        {
            _hfsmimpl.AddChild(child);
        }
        virtual public void RemoveChild(LayerTag layer)
        {
            _hfsmimpl.RemoveChild(layer);
        }
        virtual public void RemoveALLChildren()
        {
            _hfsmimpl.RemoveALLChildren();
        }
        public override void Stop()
        {
            // The impl is stopped before the base machine.
            _hfsmimpl.Stop();
            base.Stop();
        }
        virtual public bool DoEvent(LayerEvent e)
        {            
            return this._hfsmimpl.DoEvent(e);                                
        }

		public string GetFSMText()
        {
            // Without descriptor text, the current state's text is shown instead. If type 4 also
            // has no text, the result is "NoText,Current State[NoText(4)]".
            if (_data.text.IsNullOrEmpty())
            {
                return string.Format("NoText,Current State[{0}]", GetStateText(CurrentStateType));
            }
                            
            return _data.text;
        }

		public string GetStateText(Int32 stateType)
        {
            for (Int32 i = 0; i < _data.states.Count; ++i)
            {
                AIStateDescriptor descriptor = _data.states[i];
                if (descriptor.stateType == stateType)
                {
                    return descriptor.text;
                }
            }

            return string.Format("NoText({0})", stateType);
        }
                
        public IHFSM Parent
        {
            get
            {
                return _hfsmimpl.Parent;
            }
            set
            {
                _hfsmimpl.Parent = value;
            }
        }
        public List<IHFSM> Children
        {
            get
            {
                return _hfsmimpl.Children;
            }
            set
            {
                _hfsmimpl.Children = value;
            }
        }
        public LayerTag Layer
        {
            get
            {
                return _hfsmimpl.Layer;
            }
            set
            {
                _hfsmimpl.Layer = value;
            }
        }
        public StageUnit stageUnit
        {
            get { return Content.stageUnit; }
        }
    }

    public class AI_HFSMImpl : HFSMImpl
    {
        protected AI_HFSM _AI;

        public AI_HFSMImpl(AI_HFSM ai, LayerTag layer)
            : base(layer)
        {
            _AI = ai;
        }

        protected override bool DoEventImpl(LayerEvent e)
        {
            // Layered events reach the owning FSM through its ordinary Input.
            return _AI.Input(e);
        }

        protected override void _StopImpl()
        {
        }

        public override bool Finited
        {
            get
            {
                // Completion is read from the owning FSM.
                return _AI.Finited;
            }
        }
    }

    /// <summary>
    /// 实体的AI类
    /// </summary>
    public class AI_TopFSM : AI_HFSM, IObjectDataFinder, IActorFinder, Unique.BlackBoard.Expression.IVariableProvider
    {
        private Metadata.AIDescriptor ai;
        /// <summary>
        /// Blackboard values for this entity; stays null when the template defines none.
        /// </summary>
        private Dictionary<String, BlackBoardValue> blackBoardValues;
        
        private readonly PreceptionContext _preceptionContext = new PreceptionContext();

        private readonly Dictionary<LayerTag, BehaviourContext> contexts = new Dictionary<LayerTag, BehaviourContext>();

        public AI_TopFSM(AIContext content)
            : base(content)
        {
            // Every state and action that shares this AIContext reads contexts and finder through
            // it, so they resolve against this top FSM.
            Content.contexts = contexts;
            Content.finder = this;
        }

        public void ApplyDescriptor(AITemplate ai)
        {
            this.ai = ai.descriptor;
            
            // 简单版实现
            if (ai.blackBoardDatas != null && ai.blackBoardDatas.Count > 0)
            {
                blackBoardValues = new Dictionary<string, BlackBoardValue>();
                
                for (var i = 0; i < ai.blackBoardDatas.Count; i++)
                {
                    var data =  ai.blackBoardDatas[i];
                    // A repeated name is logged and the first value is kept. Each stored value is
                    // the result of Clone() on the template's value.
                    if (blackBoardValues.ContainsKey(data.name))
                    {
                        LogMan.Error("error: AI自定义参数名字重复！ ai id = {0}, name = {1}", ai.id, data.name);
                    }
                    else
                    {
                        blackBoardValues.Add(data.name, data.value.Clone());
                    }
                }
            }
            
            EnterStateConstructor = _CreateEnterState;
        }
        private State _CreateEnterState()
        {
            AIConCurrentState result = new AIConCurrentState(Content, this);

            result.ApplyDescriptor(ai);

            return result;
        }

        public IActor GetActor(ObjectData data)
        {
            // isSelf resolves to this FSM's own unit. Otherwise the unit is looked up by type and
            // id in the StageUnitManager.
            if (data.isSelf)
            {
                return stageUnit;
            }
            return Singleton<StageUnitManager>.Instance.GetStageUnit(data.type, data.id);
        }
        
        public BlackBoardValue GetVariableValue(String key)
        {
            // Returns null both when no blackboard exists and when the key is absent.
            if (blackBoardValues == null)
                return null;
            
            if(blackBoardValues.ContainsKey(key))
            {
                return blackBoardValues[key];
            }

            return null;
        }

        public override void AddChild(IHFSM child)
        {
            // Every layer gets its own BehaviourContext pointing at its sub FSM, but all layers
            // share one PreceptionContext. Dictionary.Add throws if the layer is already
            // registered, so a layer must be removed before it is added again.
            this.contexts.Add(child.Layer, new BehaviourContext { subFSM = child as AI_HFSM, preceptionContext = this._preceptionContext });
            base.AddChild(child);
        }

        public override void RemoveChild(LayerTag layer)
        {
            // The context is removed before the child, so the states of that layer can no longer
            // resolve their BehaviourContext.
            this.contexts.Remove(layer);
            base.RemoveChild(layer);
        }

        public override void RemoveALLChildren()
        {
            contexts.Clear();
            base.RemoveALLChildren();
        }

        public PreceptionContext PreceptionContext
        {
            get
            {
                return this._preceptionContext;
            }
        }
    }
}
