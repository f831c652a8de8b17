/*
 * A timeline object that can also be switched to through SwitchTo.
 */
using UnityEngine;

namespace Anim
{
    public interface IAnimStage : IAnimImplement
    {
        void SwitchTo();
    }
}
