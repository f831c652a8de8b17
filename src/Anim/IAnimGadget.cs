/*
 * A timeline object whose only extra member is an integer State.
 */
using UnityEngine;

namespace Anim
{
    public interface IAnimGadget : IAnimImplement
    {
        int State { get; set; }
    }
}
