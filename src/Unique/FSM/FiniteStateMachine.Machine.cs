namespace Unique.FSM
{
    /// <summary>
    /// A state machine over a content object. Reset builds the entry state through
    /// EnterStateConstructor; Input and Tick hand the event or the time to the current state and
    /// change to the state it returns. A state that returns null finishes the machine.
    /// </summary>
    public class FiniteStateMachine<T> : IFiniteStateMachine
    {
        public delegate State StateConstructor();

        /// <summary>
        /// Base of every state of the machine. A state is itself a machine over the same content
        /// (it may run states of its own), so the machine's State type is in scope in every state.
        /// Its Timer runs on each tick before _DoTick.
        /// </summary>
        public class State : FiniteStateMachine<T>
        {
            private readonly Counter _timer = new Counter(float.PositiveInfinity);

            public State(T content)
                : base(content)
            {
            }

            public Counter Timer
            {
                get { return _timer; }
            }

            public void RedefineTimer(float total)
            {
                _timer.Redefine(total);
            }

            /// <summary>
            /// The state's timer has run out.
            /// </summary>
            public bool IsTimeOut()
            {
                return _timer.IsExceed();
            }

            /// <summary>
            /// Runs the state's timer out at once, so IsTimeOut holds from now on.
            /// </summary>
            public void TimeOut()
            {
                _timer.Exceed();
            }

            public virtual void Enter(Event e, State lastState)
            {
                _OnReset();
                _OnEnter(e, lastState);
            }

            public virtual void Exit(Event e, State nextState)
            {
                _OnExit(e, nextState);
            }

            public void InsideSelfTransition()
            {
                _OnInsideSelfTransition();
            }

            internal State HandleEvent(Event e)
            {
                return _DoEvent(e);
            }

            internal State Step(float deltaTime)
            {
                _timer.Increase(deltaTime);
                return _DoTick(deltaTime);
            }

            protected virtual void _OnReset()
            {
            }

            protected virtual void _OnEnter(Event e, State lastState)
            {
            }

            protected virtual void _OnExit(Event e, State nextState)
            {
            }

            protected virtual void _OnInsideSelfTransition()
            {
            }

            protected virtual State _DoEvent(Event e)
            {
                return this;
            }

            protected virtual State _DoTick(float deltaTime)
            {
                return this;
            }
        }

        private readonly T _content;
        private State _currentState;

        public FiniteStateMachine(T content)
        {
            _content = content;
        }

        public T Content
        {
            get { return _content; }
        }

        public StateConstructor EnterStateConstructor { get; set; }

        public State CurrentState
        {
            get { return _currentState; }
        }

        public virtual bool Finited
        {
            get { return _currentState == null; }
        }

        /// <summary>
        /// Leaves the current state and enters a fresh entry state.
        /// </summary>
        public virtual void Reset()
        {
            _Leave();
            if (EnterStateConstructor != null)
            {
                _ChangeState(new ResetEvent(), EnterStateConstructor());
            }
        }

        /// <summary>
        /// Leaves the current state; the machine is finished until the next Reset.
        /// </summary>
        public virtual void Stop()
        {
            _Leave();
        }

        /// <summary>
        /// Returns true when the event moved the machine to another state.
        /// </summary>
        public virtual bool Input(Event e)
        {
            if (_currentState == null)
            {
                return false;
            }
            State next = _currentState.HandleEvent(e);
            if (next == _currentState)
            {
                return false;
            }
            _ChangeState(e, next);
            return true;
        }

        public void Tick(float deltaTime)
        {
            if (_currentState == null)
            {
                return;
            }
            State next = _currentState.Step(deltaTime);
            if (next != _currentState)
            {
                _ChangeState(new TickEvent(deltaTime), next);
            }
        }

        protected virtual void OnPreStateChange(State currentState, State nextState)
        {
        }

        protected virtual void OnPostStateChange(State currentState, State lastState)
        {
        }

        private void _Leave()
        {
            if (_currentState != null)
            {
                _ChangeState(FiniteEvent.Instance, null);
            }
        }

        private void _ChangeState(Event e, State next)
        {
            State last = _currentState;
            OnPreStateChange(last, next);
            if (last != null)
            {
                last.Exit(e, next);
            }
            _currentState = next;
            if (next != null)
            {
                next.Enter(e, last);
            }
            OnPostStateChange(next, last);
        }
    }
}
