/*
 * Serializable display template for a wormhole unit: effect bundles for entry and transport, each
 * with lift and disappear timings, an area shape, normal and working state indices (0 and 1 by
 * default), an optional lua name and a gadget template id.
 */
using System;
using CALTAVIA;

namespace Metadata
{
    [Serializable]
    public class WormholeUnitTemplate : DisplayInfoTemplate
    {
        [Bundle, Optional]
        public string entryGFX;
        [Bundle]
        public string transportedGFX;

        public float entryGFXLiftTime = 0.1f;
        public float entryGFXDisappearTime = 1;
        public float transportedGFXLiftTime = 0.1f;
        public float transportedGFXDisappearTime = 1;

        public AreaShapeType shapeType;

        public int normalStateIndex = 0;
        public int workingStateIndex = 1;

        [Optional]
        public string luaName;      // 切换状态到工作状态的lua 未配置直接切工作状态
        public int gadgetTemplateID = 0;
    }
}
