/*
 * Scene constants: a stage template reference, pathfinding targets, per-building-type level-up
 * effects, effect and board bundles, harvest sprites, and fixed camera poses for the farm field,
 * decorations, building render textures and the three level boards.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("homelandsceneconst")]
    public class ConfHomeLandSceneConst
    {
        /// <summary>
        /// A Locale name paired with a templateId.
        /// </summary>
        [Serializable]
        [XmlType("pathfinding")]
        public class HomelandPathFinding
        {
            [Locale]
            public string name;
            public int templateId;
        }

        /// <summary>
        /// Maps a building type to the bundle path of its level-up effect.
        /// </summary>
        [Serializable]
        [XmlType("buildinggfx")]
        public class BuildingLevelUpGFX
        {
            public HomeLandBuildingType type;
            [Bundle]
            public string gfxPath;
        }

        [RefID(dict = typeof(Metadata.StageTemplate))]
        public int stageId;
        public HomelandPathFinding[] pathfindings;
        public BuildingLevelUpGFX[] buildinggfxs;
        [Bundle]
        public string gfx_decoration_place;
        [Bundle]
        public string gfx_plant;
        [Bundle]
        public string gfx_harvest;
        [Bundle]
        public string gfx_randevent_solve;
        [Bundle]
        public string bundle_unlocked_farmland;
        [Sprite]
        public string harvest_sprite_self;
        [Sprite]
        public string harvest_sprite_others;
        /// <summary>
        /// Three level board bundles that pair with the shop, pet and decoration board poses below.
        /// </summary>
        [Bundle]
        public string bundle_shop_level_board;
        [Bundle]
        public string bundle_pet_level_board;
        [Bundle]
        public string bundle_decoration_level_board;

        /// <summary>
        /// A fixed camera pose held as two FFVector3 values, position and rotation.
        /// </summary>
        [Serializable]
        [XmlType("homelandscenefixcamerapos")]
        public class HomeLandSceneFixCameraPos
        {
            public FFVector3 position;
            public FFVector3 rotation;
        }

        public HomeLandSceneFixCameraPos farm_field_cam;
        public HomeLandSceneFixCameraPos[] decoration_cams;
        public HomeLandSceneFixCameraPos[] building_render_texture_param;
        public HomeLandSceneFixCameraPos shop_level_board;
        public HomeLandSceneFixCameraPos pet_level_board;
        public HomeLandSceneFixCameraPos decoration_level_board;
    }
}
