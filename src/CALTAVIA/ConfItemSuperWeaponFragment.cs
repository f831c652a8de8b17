/*
 * Serialized fragment item that extends ConfItem and links back to a ConfItemSuperWeapon, with a
 * compose count and decompose bonuses.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("itemsuperweaponfragment")]
    public class ConfItemSuperWeaponFragment : ConfItem
    {
        #region Fields

        /// <summary>
        /// This field is tagged LuaConf(false), while the other two fields here are tagged
        /// LuaConf(true).
        /// </summary>
        [LuaConf(false), RefID(dict = typeof(ConfItemSuperWeapon))]
        public int super_weapon_id;
        [LuaConf(true)]
        public int compose_need_count;
        [LuaConf(true)]
        public ConfBonus[] decompose_bonuses;

        #endregion
    }
}
