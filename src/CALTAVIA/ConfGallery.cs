/*
 * Defines one gallery entry. It holds a localized name, up to four descriptions, icons, a type, an
 * unlock condition, a parent entry id and a point value. Optional model, animation, skill,
 * property and sound references support its display. Name and Description1 resolve their keys
 * through Locale.L on every read. desc2 through desc4 have no such accessor here, so callers must
 * localize them themselves.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("gallery")]
    public class ConfGallery
    {
        [ID]
        public int id;

        [LocaleAttribute]
        public string name;

        [Optional]
        [Sprite]
        public string icon_path;

        [Optional]
        [Sprite]
        public string achievement_icon_path;

        [LocaleAttribute]
        [Optional]
        public string desc1;

        [LocaleAttribute]
        [Optional]
        public string desc2;

        [LocaleAttribute]
        [Optional]
        public string desc3;

        [LocaleAttribute]
        [Optional]
        public string desc4;

        public GalleryType gallery_type;

        /// <summary>
        /// Nested rule read from an unlock_condition element. Only key is marked Optional; the
        /// condition type and value are expected in every row.
        /// </summary>
        [Serializable]
        [XmlTypeAttribute("unlock_condition")]
        public class UnlockCondition
        {
            public GalleryUnlockConditionType unlock_condition_type;

            [Optional]
            public int key;

            public int value;
        }

        public UnlockCondition unlock_condition;

        /// <summary>
        /// This is an optional flag that sits beside the optional unlock_desc text.
        /// </summary>
        [Optional]
        public bool use_config_unlock_desc;

        [LocaleAttribute]
        [Optional]
        public string unlock_desc;

        public bool show_got_effect;

        public int parent_gallery_id;

        public int gallery_point;

        /// <summary>
        /// Per-model display settings marked LuaConf(true): a bundle name, position and rotation
        /// offsets, a scale offset and a standing action name.
        /// </summary>
        [LuaConf(true)]
        [Serializable]
        public class GalleryModelInfo
        {
            [Bundle]
            public string bundle;
            public FFVector3 pos_offset;
            public FFVector3 rot_offset;
            public float scale_offset;
            public string stand_action;
        }

        /// <summary>
        /// The array is optional, so a row may have no model entries and this stays null.
        /// </summary>
        [Optional]
        public ConfGallery.GalleryModelInfo[] gallery_model_infos;

        [Optional]
        public int hero_view_id;

        [Optional]
        public int animation_id;

        [Optional]
        public int animation_related_skill_id;

        [Optional]
        public int property_id;

        [Optional]
        public string[] sound_names;

        public string Name
        {
            get { return Locale.L(name); }
        }

        public string Description1
        {
            get { return Locale.L(desc1); }
        }
    }
}
