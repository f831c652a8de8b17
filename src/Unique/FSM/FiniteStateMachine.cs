/*
 * Defines state machine contracts. IHFSM nodes form a tree through Parent, Children and AddChild,
 * take LayerEvent values through RaiseEvent and DoEvent, which reports a bool, and each node
 * exposes its LayerTag.
 */
using System.Collections.Generic;

namespace Unique.FSM
{
    public interface IFiniteStateMachine
    {
        bool Finited { get; }
        void Stop();
    }

    /// <summary>
    /// 层次型状态机 And 工作流状态机的接口
    /// </summary>
    public interface IHFSM : IFiniteStateMachine
    {
        IHFSM Parent { get; set; }
        List<IHFSM> Children { get; }
        void RaiseEvent(LayerEvent e);
        bool DoEvent(LayerEvent e);
        void AddChild(IHFSM child);

        //由于需要通用到未来的工作流状态机，所以暂时将Layer设计成指定get的接口。反正工作流状态机也需要这个属性
        LayerTag Layer { get; }
    }
}
