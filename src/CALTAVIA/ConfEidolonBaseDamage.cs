/*
 * Lists knots that pair coins spent with a base damage value, and nothing here sorts or
 * interpolates them.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	[Serializable, XmlType("eidolonbasedamage")]
    public class ConfEidolonBaseDamage
    {
        public class Knot
        {
            public int coins_spent;
            public int base_damage;
        }

        public Knot[] knots;
    }
}
