/*
 * Turns the caster at a steady rate so that it rotates by data.Angle degrees in total over
 * EffectiveTime.
 */
using System;
using CALTAVIA;
using CALTAVIA.Fight;
using Client;
using Client.Character;
using UnityEngine;

namespace CALTAVIA.Fight
{
    //技能效果：角色旋转
    public class RotateEffect : Effect
    {
        public override void OnStateStart()
        {

        }

        public override bool OnStateTick(float deltaTime)
        {
            var hoster = _caster as Character;
            if (hoster != null)
            {
                RotateEffectData data = Data as RotateEffectData;
                // The step is clamped to RemainTime; e.g. Angle 90, EffectiveTime 0.5 and a 0.1
                // tick turn it 18 degrees.
                float time = Math.Min(deltaTime, RemainTime);
                CALTAVIA.FFRotation1 rotate = CALTAVIA.FFRotation1.FromDegree(data.Angle * time / data.EffectiveTime);
                hoster.Rotation = rotate * hoster.Forward;
            }
            return true;
        }

        public override void OnStateFinish(bool interrupt)
        {
        }
    }
}
