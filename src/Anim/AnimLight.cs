/*
 * Wraps a light for timeline animation and copies colour, intensity, shadow type and culling mask
 * between the implement object and the unit's AnimLightProperty. It reacts to no timeline events.
 */
using System;
using Anim.Config;
using UnityEngine;

namespace Anim
{
    public class AnimLight : AnimResource<IAnimLight, TimelineEventMetadata>
    {
        #region 公开接口
        /// <summary>
        /// The Unity LightType becomes the id, and AnimManager.Load casts unit.id back to LightType
        /// to load the light.
        /// </summary>
        public AnimLight(LightType lightType, string name)
            : base((int) lightType, name)
        {}

        public override AnimUnitType Type
        {
            get { return AnimUnitType.AnimUnitLight; }
        }


        public override void CreateDefaultProperty()
        {
            if (unit == null)
                return;
             // A missing property, or one of another type, is replaced by a new AnimLightProperty
             // before the light's current values are copied in.
             AnimLightProperty property = unit.property as AnimLightProperty;
            if (property == null)
                unit.property = property = new AnimLightProperty();

            property.color = (Anim.Config.Color)implement.Color;
            property.intensity = implement.Intensity;
            property.shadowType = implement.ShadowType;
            property.cullingMask = implement.CullingMask;

            base.CreateDefaultProperty();     
        }


        public override void SetProperty()
        {
            // Base properties are applied first; the light fields are written back only when the
            // property is an AnimLightProperty.
            base.SetProperty();
            if (unit.property is AnimLightProperty)
            {
                AnimLightProperty property = unit.property as AnimLightProperty;
                implement.Color = (UnityEngine.Color)property.color;
                implement.Intensity = property.intensity;
                implement.ShadowType = property.shadowType;
                implement.CullingMask = property.cullingMask;
            }

        }
        #endregion

        #region 内部实现
        protected override void DoTriggerEvent(TimelineEventMetadata evt)
        {
        }
        
        #endregion

    }
}
