/*
 * Base for leaf nodes that do the actual work: subclasses supply _DoExecute and may override
 * _DoEnter and _DoExit. Each run goes from Ready to Running and back to Ready. _DoEnter runs once
 * at the start, and _DoExit runs once at the end, whether the run finishes normally, ends with
 * ERROR_Transition or is cut short by Transition.
 */
namespace Unique
{
    public abstract class BevNodeTerminal : BevNode
    {
        /// <summary>
        /// Set once _DoEnter has run, so _DoExit is called only for a run that actually started.
        /// </summary>
        private bool _needExit = false;

        protected abstract BevRunningStatus _DoExecute(float deltaTime);

        private TerminalNodeStaus _staus = TerminalNodeStaus.Ready;
        public BevNodeTerminal(): base(null)
        {

        }

        public void SetParent(BevNode p)
        {
            _parent = p;
        }



        protected override bool _DoEvaluate()
        {
            return true;
        }

        protected override void _DoTransition()
        {
            if(_needExit)
                _DoExit(BevRunningStatus.ERROR_Transition);
            _staus = TerminalNodeStaus.Ready;
            _needExit = false;
        }

        protected override BevRunningStatus _DoTick(float deltaTime)
        {
            var status = BevRunningStatus.Finish;
            if (_staus == TerminalNodeStaus.Ready)
            {
                _DoEnter();
                _needExit = true;
                _staus = TerminalNodeStaus.Running;
            }

            if (_staus == TerminalNodeStaus.Running)
            {
                status = _DoExecute(deltaTime);
                if (status == BevRunningStatus.Finish || status == BevRunningStatus.ERROR_Transition)
                    _staus = TerminalNodeStaus.Finish;
            }

            // Example: if _DoExecute returns Finish on the first tick, enter, execute and exit all
            // happen within that one tick.
            if (_staus == TerminalNodeStaus.Finish)
            {
                if(_needExit)
                    _DoExit(status);
                _staus = TerminalNodeStaus.Ready;
                _needExit = false;
            }
            return status;
        }

        protected virtual void _DoExit(BevRunningStatus status)
        {
            
        }

        protected virtual void _DoEnter()
        {
            
        }
    }
}
