/*
 * A timeline light exposing its color, intensity, shadow type and culling mask.
 */
using UnityEngine;

namespace Anim
{
    public interface IAnimLight : IAnimImplement
    {
        Color Color { get; set; }
        float Intensity { get; set; }
        int ShadowType { get; set; }
        int CullingMask { get; set; }
    }
}
