/*
 * Keeps the list of running effects on one receiver, ticks them, and stops and recycles through
 * EffectFactory each one that is no longer effecting. Effects are added with StartEffect and leave
 * the list only through Tick or StopAllEffects. The Disperse methods only call Stop on matching
 * effects, so those stay in the list until a later Tick finds them not effecting and stops and
 * recycles them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Fight
{
    public class EffectProcessor
    {
        private readonly List<Effect> _effects = new List<Effect>();
        private readonly List<Effect> _removeEffects = new List<Effect>();

        public EffectProcessor(ISkillReceiver receiver)
        {
        }

        public void Destroy()
        {
            Clear();
        }

        public void Clear()
        {
            StopAllEffects();
        }

        public void Reset()
        {
            StopAllEffects();
        }

        public void Tick(float deltaTime)
        {
            _TickEffect(deltaTime);
        }

        /// <summary>
        /// Effects that are finished are gathered during the loop and removed afterwards, so
        /// removing from the list does not skip the next element in the index loop.
        /// </summary>
        void _TickEffect(float deltaTime)
        {
            _removeEffects.Clear();
            for (int i = 0; i < _effects.Count; i++)
            {
                Effect effect = _effects[i];
                effect.Tick(deltaTime);
                if (!effect.IsEffecting)
                {
                    _removeEffects.Add(effect);
                }
            }
            for (int i = 0; i < _removeEffects.Count; i++)
            {
                _effects.Remove(_removeEffects[i]);
                StopEffect(_removeEffects[i]);
            }
            _removeEffects.Clear();
        }

        /// <summary>
        /// The effect is kept in the list even when Start returns false, so a later Tick or
        /// StopAllEffects still stops and recycles it.
        /// </summary>
        public bool StartEffect(Effect effect)
        {
            if (effect != null)
            {
                _effects.Add(effect);
                return effect.Start();
            }

            return false;
        }

        public bool StopEffect(Effect effect)
        {
            if (effect != null)
            {
                bool b = effect.Stop();
                EffectFactory.Recycle(effect); // NOTE: all effect stop lead to recycle
                return b;
            }

            return false;
        }

        /// <summary>
        /// The list is copied and cleared before any effect is stopped, so recycled effects are no
        /// longer in _effects when StopEffect runs.
        /// </summary>
        public void StopAllEffects()
        {
            _removeEffects.Clear();
            for (int i = 0; i < _effects.Count; i++)
            {
                Effect effect = _effects[i];
                _removeEffects.Add(effect);
            }
            _effects.Clear();
            for (int i = 0; i < _removeEffects.Count; i++)
            {
                StopEffect(_removeEffects[i]);
            }
        }

        /// <summary>
        /// Only effects of this type that allow dispersal are stopped; they stay in _effects until
        /// a Tick removes them.
        /// </summary>
        public void DisperseEffects(EffectType effectType)
        {
            for (int i = 0; i < _effects.Count; i++)
            {
                Effect tEffect = _effects[i];
                if (tEffect.EffectType == effectType && tEffect.CanDisperse)
                {
                    tEffect.Stop();
                }
            }
        }

        public void DisperseEffects(List<EffectType> effectTypeList)
        {
            for (int i = 0; i < effectTypeList.Count; i++)
            {
                EffectType effectType = effectTypeList[i];
                DisperseEffects(effectType);
            }
        }

        /// <summary>
        /// Stops the first effect of the same type that ShouldDisperseBy says can be dispersed and
        /// returns true. Otherwise it returns false if any effect of that type was left standing,
        /// or true if there was none. If an effect that cannot be dispersed comes before one that
        /// can, the result is still true.
        /// </summary>
        public bool DisperseEffects(EffectData newEffectData)
        {
            bool isNewEffectEffecting = true;
            for (int i = 0; i < _effects.Count; i++)
            {
                Effect effect = _effects[i];
                if (effect.EffectType == newEffectData.EffectType)
                {
                    if (effect.ShouldDisperseBy(newEffectData))
                    {
                        effect.Stop();
                        return true;
                    }
                    else if (isNewEffectEffecting == true)
                    {
                        isNewEffectEffecting = false;
                    }
                }
            }
            return isNewEffectEffecting;
        }
    }
}
