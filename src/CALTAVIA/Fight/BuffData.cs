/*
 * Wraps a buff configuration entry together with a level and exposes its id, type, category, taunt
 * flag and damage settings as properties. The level comes from the config unless the two-argument
 * constructor supplies one.
 */
using System;

namespace CALTAVIA.Fight
{
    public class BuffData : ICloneable
    {
        public readonly ConfBuff conf;
        /// <summary>
        /// Stays 0 when the one-argument constructor receives a null config.
        /// </summary>
        readonly int level;

        public BuffData(ConfBuff conf)
        {
            this.conf = conf;
            if (conf != null)
            {
                this.level = conf.level;
            }
        }

        public BuffData(ConfBuff conf, int level)
        {
            this.conf = conf;
            this.level = level;
        }

        /// <summary>
        /// ID, BuffType, IsDeBuff, IsTaunt and GetName dereference conf directly, so they need a
        /// non-null config.
        /// </summary>
        public int ID
        {
            get { return conf.id; }
        }

        public int BuffType
        {
            get { return conf.type; }
        }

        public int Level
        {
            get { return level; }
        }

        public bool IsDeBuff
        {
            get { return conf.buff_category == BuffCategory.DeBuff; }
        }

        public bool IsTaunt
        {
            get { return conf.isTaunt; }
        }

        public virtual object Clone()
        {
            // MemberwiseClone is a shallow copy, so the clone shares the same conf object with the
            // original.
            BuffData data = (BuffData)MemberwiseClone();
            return data;
        }

        public string GetName()
        {
            return conf.name;
        }

        public DamageType DamageType
        {
            // When there is no config, this and the following properties return defaults: HOLY,
            // NONE, 0 and Normal.
            get
            {
                if (conf != null)
                    return conf.damage_type;

                return DamageType.HOLY;
            }
        }

        public DamageAttribute DamageAttribute
        {
            get
            {
                if (conf != null)
                    return conf.damage_attribute;

                return DamageAttribute.NONE;
            }
        }

        public float ShieldDamageValue
        {
            get
            {
                if (conf != null)
                    return conf.shield_damage_value;

                return 0;
            }
        }

        public BuffCategory Category
        {
            get
            {
                if (conf != null)
                    return conf.buff_category;

                return BuffCategory.Normal;
            }
        }
    }
}
