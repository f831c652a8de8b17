/*
 * Template for an area unit: its shape, the kind of effect it applies, and optional extra
 * parameters for that effect.
 */
using System;
using CALTAVIA;
using Unique;

namespace Metadata
{
    [Serializable]
    public class AreaUnitTemplate : DisplayInfoTemplate
    {
        public enum AreaEffectType
        {
            None,
            ForceMove, // 强制移动
            AnimTrigger, // 动画触发
            CustomUse,

        }

        public class AreaUnitExtraData
        {
            public FFVector3 velocity;
            public int animID;
            [Optional]
            public string animLabel;
            [Optional]
            public string luaName;
        }

        public AreaShapeType shapeType;
        public AreaEffectType effectType = AreaEffectType.None;
        /// <summary>
        /// Null by default and marked Optional, so code reading velocity, animID or the labels must
        /// check it first.
        /// </summary>
        [Optional]
        public AreaUnitExtraData extraData = null;
    }  
   
}
