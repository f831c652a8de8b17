/*
 * Visual presentation settings: asset name and optional bundle, level, scale defaulting to one, a
 * physics radius of 0.2, and position and rotation offsets defaulting to zero.
 */
using System;
using CALTAVIA;
using Unique;

namespace Metadata
{
    [Serializable]
    public class AdvancePresentData
    {
        public FFVector3 OffsetPosition = FFVector3.zero;
        public FFVector3 OffsetRotation = FFVector3.zero;
    }

    [Serializable]
    public class PresentData
    {
        public string Name;
        public int Level;
        [Optional]
        [Bundle]
        public string AssetsBundle;
        public FFVector3 OffsetScale = FFVector3.one;
        public float PhysicsRadius = 0.2f;
        public AdvancePresentData More = new AdvancePresentData();
    }
}
