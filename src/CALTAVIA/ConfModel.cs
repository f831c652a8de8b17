/*
 * Describes one placeable model row: its type, high- and low-poly bundle paths, attach point,
 * icons, offset, rotation and scale, UI scale, material reference, morpher path and foot effect
 * size.
 */
using System;
using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// 场景需要摆放的东西都是表现，都是Model
    /// </summary>    
    [Serializable]
    public class ConfModel
        : Metadata.Template
    {
        public ModelType type;

        [Optional]
        [Bundle]
        public string bundle_high_poly;

        /// <summary>
        /// CharacterPresent's bundle getters use bundle_high_poly whenever this path is null or
        /// empty.
        /// </summary>
        [Optional]
        [Bundle]
        public string bundle_low_poly;
        public string attach;

        [Optional]
        [Sprite]
        public string icon_path;

        [Optional]
        [Sprite]
        public string icon_fight;

        public FFVector3 offset;
        public FFVector3 rotate;
        public float scale;
        public float scale_in_ui;

        [Optional]
        [RefID(dict = typeof(Metadata.MaterialTemplate))]
        public int materialID;

        public string morpherPath;

        /// <summary>
        /// The initializer gives 1 when the row leaves this value unset.
        /// </summary>
        [Optional]
        public float foot_gfx_size = 1;
    }
}
