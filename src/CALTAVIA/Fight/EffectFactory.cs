using System;
using System.Collections.Generic;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// Builds the running effect of an effect data and takes it back when it ends. The class of
    /// an EffectType is the one named after it in this namespace (Damage: DamageEffect; the sub
    /// caster is SubCaster). Recycled effects wait in one pool per class for the next Create.
    /// </summary>
    public static class EffectFactory
    {
        private static readonly Dictionary<EffectType, Type> types = new Dictionary<EffectType, Type>();
        private static readonly Dictionary<Type, Stack<IEffect>> pools = new Dictionary<Type, Stack<IEffect>>();
        private static bool inited;

        public static void Init()
        {
            if (inited)
            {
                return;
            }
            inited = true;
            var byName = new Dictionary<string, Type>();
            foreach (var t in typeof(EffectFactory).Assembly.GetTypes())
            {
                if (t.Namespace == typeof(EffectFactory).Namespace && !t.IsAbstract && !t.IsInterface
                    && typeof(IEffect).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    byName[t.Name] = t;
                }
            }
            foreach (EffectType effectType in Enum.GetValues(typeof(EffectType)))
            {
                Type t;
                if (byName.TryGetValue(effectType + "Effect", out t) || byName.TryGetValue(effectType.ToString(), out t))
                {
                    types[effectType] = t;
                }
            }
        }

        /// <summary>
        /// The effect of the data's type, set up for this skill, caster and receiver; null when
        /// the type has no running effect.
        /// </summary>
        public static IEffect Create(EffectData data, ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool canDisperse = false)
        {
            if (data == null)
            {
                return null;
            }
            Init();
            Type t;
            if (!types.TryGetValue(data.EffectType, out t))
            {
                LogMan.Error("EffectFactory: no effect for " + data.EffectType);
                return null;
            }
            Stack<IEffect> pool;
            IEffect effect = pools.TryGetValue(t, out pool) && pool.Count > 0 ? pool.Pop() : (IEffect)Activator.CreateInstance(t);
            effect.Init(data, skill, caster, receiver, canDisperse);
            return effect;
        }

        public static void Recycle(IEffect effect)
        {
            if (effect == null)
            {
                return;
            }
            var item = effect as IPoolItem;
            if (item != null)
            {
                item.OnPreRecycle();
            }
            else
            {
                var e = effect as Effect;
                if (e != null)
                {
                    e.OnPreRecycle();
                }
            }
            Stack<IEffect> pool;
            if (!pools.TryGetValue(effect.GetType(), out pool))
            {
                pool = new Stack<IEffect>();
                pools[effect.GetType()] = pool;
            }
            if (!pool.Contains(effect))
            {
                pool.Push(effect);
            }
        }

        /// <summary>
        /// Drops every pooled effect at the end of a fight.
        /// </summary>
        public static void ClearAll()
        {
            foreach (var pool in pools.Values)
            {
                foreach (var effect in pool)
                {
                    var d = effect as IDisposable;
                    if (d != null)
                    {
                        d.Dispose();
                    }
                }
                pool.Clear();
            }
            pools.Clear();
        }
    }
}
