/*
 * Serialized title definition tied to a ConfTitleTab through tab_id. It holds icons, a quality, a
 * show type, an optional effect bundle, active and passive attribute packs, expiry settings and
 * optional path finding. The Name and Desc properties pass the stored strings through Locale.L on
 * every read.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("title")]
    public class ConfTitle
    {


        //ID
        [ID]
        public int id;

        //称号分页
        [RefID(dict = typeof(ConfTitleTab))]
        public int tab_id;
        //描述信息
        [Locale, Optional]
        public string desc;
        //称号图标（小图标，带边线）

        [Sprite]
        public string icon_path;

        //称号图标（大图标）
        [Sprite]
        public string icon_frame_path;
        //称号等阶

        public int quality;

        //称号名称
        [Locale]
        public string name;
        //称号显示位置类型

        public TitleShowType show_type;

        //称号特效与动画描述
        [Optional, Bundle]
        public string bundle_name;
        /// <summary>
        /// A float left unset stays 0.
        /// </summary>
        [Optional]
        public float animator_interval;

        //称号属性（主动属性）

        [Optional]
        public ConfCommonAttrSetPack[] attrs;
        //称号属性（被动属性）

        [Optional]
        public ConfCommonAttrSetPack[] passive_attrs;
        //称号更换显示桌子

        public bool ui_show;
        //称号时效性

        public bool expired;
        //称号过期时间（绝对时间，用于获取称号时的过期计时）

        [Optional]
        public DateTime expired_time;
        //称号过期距离获得称号时的时长（用于获取称号时的过期计时）

        [Optional]
        public long duration_time;
        //称号寻路参数

        [Optional]
        public ConfPathFind path_find;

        /// <summary>
        /// Calls Locale.L(name) on each read and caches no result.
        /// </summary>
        public string Name
        {
            get
            {
                return Locale.L(this.name);
            }
        }

        /// <summary>
        /// desc is Optional and has no initializer, so this property can pass a null into Locale.L.
        /// </summary>
        public string Desc
        {
            get
            {
                return Locale.L(this.desc);
            }
        }
    }
}
