/*
 * Base item row that the item subclasses extend. It holds an enum type, a Locale name and up to
 * four descriptions, quality, icons, a pile limit and optional obtain ways. NameWithColor takes
 * the color quality from the linked hero when the item is a hero fragment, otherwise from the
 * item's own quality.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("item")]
    public class ConfItem
    {
        /// <summary>
        /// Members take implicit values from 0 in declaration order, so ITEM_TYPE_ALL is 0 and
        /// ITEM_TYPE_GIFT is 2; inserting or reordering members shifts every later value, while
        /// XmlSerializer reads and writes them by name.
        /// </summary>
        public enum Type
        {
            ITEM_TYPE_ALL,
            ITEM_TYPE_ADD_VALUE,
            ITEM_TYPE_GIFT,
            ITEM_TYPE_CHANGE_CARD,
            ITEM_TYPE_NORMAL,
            ITEM_TYPE_EXP_MEDICINE,
            ITEM_TYPE_CAPTAIN, //队长培养类型
            ITEM_TYPE_SPECIAL, //充值金额类型
            ITEM_TYPE_EQUIPMENT, //武器
            ITEM_TYPE_EQUIP_MATERIAL, //武器强化材料
            ITEM_TYPE_MAGIC_CRYSTAL_STONE, //符石
            ITEM_TYPE_CRYSTAL_FRAGMENT, //符石碎片
            ITEM_TYPE_MAGIC, //魔法
            ITEM_TYPE_BOX, //宝箱
            ITEM_TYPE_KEY, //钥匙
            ITEM_TYPE_OTHERS, //其他
            ITEM_TYPE_RECOVER, //恢复类道具
            ITEM_TYPE_EXP, //经验类道具（非药水）
            ITEM_TYPE_HERO_MATERIAL, //英雄培养材料
            ITEM_TYPE_REFINE_STONE, //改良材料
            ITEM_TYPE_MATERIAL, //材料
            ITEM_TYPE_VIRTUAL, //虚拟物品
            ITEM_TYPE_TREASURE, //治疗神器
            ITEM_TYPE_TREASURE_MAP_FRAGMENT, //治疗神器秘藏图碎片
            ITEM_TYPE_TREASURE_FRAGMENT, //治疗神器碎片
            ITEM_TYPE_TRADE_CARD, //交易卡
            ITEM_TYPE_GEM,
            ITEM_TYPE_FACTION_WAR_ATTACK_BUFF,//攻城战攻击buff
            ITEM_TYPE_FACTION_WAR_DEFEND_BUFF,//攻城战防御buff
            ITEM_TYPE_FACTION_WAR_REVENUE_BUFF,//攻城战收入buff
            ITEM_TYPE_FEATURE, //封印
            ITEM_TYPE_SUPER_WEAPON, // 超级武器
            ITEM_TYPE_SUPER_WEAPON_FRAGMENT, // 超级武器碎片
            ITEM_TYPE_PET_FRAGMENT, //宠物碎片， 已弃用
            ITEM_TYPE_PET_EXP_MEDICINE, //宠物用升级药， 已弃用
            ITEM_TYPE_FRIEND_GIFT, //友情礼物
            ITEM_TYPE_WEDDING_RING_EXP, //婚戒碎片
            ITEM_TYPE_DUNGEON, // 副本道具
            ITEM_TYPE_HOMELAND_SEED, //家园种子道具
            ITEM_TYPE_HOMELAND_FARM_HELPER, //家园农场协助卡
            ITEM_TYPE_GIFT_GUARANTEED,//有保底机制的礼包
            ITEM_TYPE_HOMELAND_CROP, //家园作物
        }

        [ID]
        public int id;
        public Type type;
        [Locale]
        public string name;
        [Locale]
        [Optional]
        public string desc1;
        [Locale]
        [Optional]
        public string desc2;
        [Locale]
        [Optional]
        public string desc3;
        [Locale]
        [Optional]
        public string desc4;
        [Min(0)]
        public int quality;
        [Optional]
        [Sprite]
        public string icon_path;
        [Optional]
        [Sprite]
        public string icon_frame_path;
        /// <summary>
        /// Only this icon sets ignorEmpty = true on its Sprite mark.
        /// </summary>
        [Optional]
        [Sprite(ignorEmpty = true)]
        public string icon_footnote_path;
        [Optional]
        public string use_btn_desc;
        [Optional]
        public ConfObtainWay.WayType jump_type;
        public int pile_limit;
        [Optional]
        public int[] obtain_way_ids; //通过使用该属性，可以达到类似物物交换效果（通过使用某物品，获得相对等价值的物品，堆叠上限为1）
        [Optional]
        public bool show_on_dungeon_first_complete;//是否在副本第一次打通后的时候获取道具並显示拿到
        /// <summary>
        /// Falls back in steps: if this is not a ConfItemHeroFragment, or Config.Get yields null
        /// for its hero_id, the item's own quality is used; otherwise the hero's InitQuality wins,
        /// so a fragment whose hero has InitQuality 4 while the item quality is 2 is colored as 4.
        /// </summary>
        public string NameWithColor
        {
            get
            {
                var heroFrag = this as ConfItemHeroFragment;
                var hero = heroFrag != null ? Config.Get<ConfHero>(heroFrag.hero_id) : null;
                int qa = hero != null ? hero.InitQuality : quality;
                return QualityColorTool.GetColoredStrFromLocaleAndQuality(name, qa);
            }
        }
        /// <summary>
        /// Both return Locale.L of the raw key on every read; desc2 to desc4 have no such property.
        /// </summary>
        public string Name { get { return Locale.L(name); } }
        public string Description1 { get { return Locale.L(desc1); } }
    }
}
