/*
 * Builds attribute messages whose behaviour lives in Lua. The extra value, troop index, hero
 * selection and attribute filling are each routed through a LuaExtension call. Each call passes
 * this instance and a string naming the Lua function. Instances come from NewInst, which recycles
 * a pooled object from ReUse when one exists and otherwise constructs one. NewInst then attaches
 * an opaque References object that is forwarded to the hero-selection and attribute-filling
 * scripts. The LuaAddAttribute, LuaSetAttribute and related wrappers expose the base class's
 * AddAttribute, SetAttribute and AddAttributes helpers under names Lua can call back into.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class LuaAttributeMessage 
        : AttributeMessage
        , IHeroAttributeMessage
        , ITroopMemberAttributeMessage
    {
        /// <summary>
        /// Private, so instances are only obtained through NewInst.
        /// </summary>
        private LuaAttributeMessage(AttributeTarget target, int source)
            : base(target, source)
        {
        }

        /// <summary>
        /// Opaque payload set by NewInst and passed as the last argument to SelectHeroFunc and
        /// FillAttributesFunc; StripOffReferences sets it back to null.
        /// </summary>
        public object References
        {
            get;
            set;
        }

        public override long Extra
        {
            get
            {
                // The value comes entirely from the Lua function named "GetExtraFunc"; the base
                // class implementation is not used.
                return LuaExtension.CallLuaReturnInt64(this, "GetExtraFunc");
            }
        }

        public int TroopIndex
        {
            // Lua returns a number that is cast to int, so any fractional part is truncated, e.g.
            // 3.7 becomes 3.
            get { return (int)LuaExtension.CallLuaReturnNumber(this, "GetTroopIndexFunc"); }
            // There is no C# backing field, so a later read returns whatever GetTroopIndexFunc
            // reports, not necessarily this value.
            set { LuaExtension.CallLua(this, "SetTroopIndexFunc", value); }
        }

        public static LuaAttributeMessage NewInst(int target,int source)
        {
            // Same as the three-argument overload with References left null.
            return NewInst(target, source, null);
        }

        public static LuaAttributeMessage NewInst(int target, int source, object references)
        {
            // The int is cast to AttributeTarget with no range check, so any integer is accepted.
            return NewInst((AttributeTarget)target, source, references);
        }

        private static LuaAttributeMessage NewInst(AttributeTarget target, int source, object references)
        {
            // ReUse returning null means there was nothing to recycle, and a fresh instance is
            // built below.
            var result = ReUse<LuaAttributeMessage>();
            if( result != null )
            {
                // A recycled instance still carries its previous Target and Source, so both must
                // be overwritten; the constructor path sets them through the base constructor
                // instead.
                result.Target = target;
                result.Source = source;
            }
            else 
            {
                result = new LuaAttributeMessage(target, source);
            }

            // Assigned on both paths so a recycled instance never keeps the previous caller's
            // references.
            result.References = references;
            return result;
        }

        public void SelectHeroes(IList<DataHero> heroList)
        {
            // The script receives this message, the hero list and References; which heroes are
            // chosen is decided wholly in Lua.
            LuaExtension.CallLua(this, "SelectHeroFunc", heroList, References);    
        }

        public override void FillCurrentAttributes(IDictionary<AttributeType, double> map)
        {
            // The script can fill the map by calling the wrappers below with the same map
            // instance.
            LuaExtension.CallLua(this, "FillAttributesFunc", map, References);
        }

        /// <summary>
        /// Each wrapper forwards its arguments unchanged to the base helper with the matching
        /// parameter list; factor and scaler are not validated here.
        /// </summary>
        public void LuaAddAttribute(IDictionary<AttributeType, double> map, AttributeType type, double value)
        {
            AddAttribute(map, type, value);
        }

        public void LuaAddAttribute(IDictionary<AttributeType, double> map, AttributeType type, double value, int factor)
        {
            AddAttribute(map, type, value, factor);
        }

        public void LuaAddAttribute(IDictionary<AttributeType, double> map, AttributeType type, double value, int factor, double scaler)
        {
            AddAttribute(map, type, value, factor, scaler);
        }

        public void LuaSetAttribute(IDictionary<AttributeType, double> map, AttributeType type, double value)
        {
            SetAttribute(map, type, value);
        }

        public void LuaAddAttribute(IDictionary<AttributeType, double> map, ConfAttribute attribute)
        {
            AddAttribute(map, attribute);
        }

        public void LuaAddAttribute(IDictionary<AttributeType, double> map, ConfAttribute attribute, int factor)
        {
            AddAttribute(map, attribute, factor);
        }

        public void LuaAddAttribute(IDictionary<AttributeType, double> map, ConfAttribute attribute, int factor, double scaler)
        {
            AddAttribute(map, attribute, factor, scaler);
        }

        public void LuaSetAttribute(IDictionary<AttributeType, double> map, ConfAttribute attribute)
        {
            SetAttribute(map, attribute);
        }

        public void LuaAddAttributes(IDictionary<AttributeType, double> map, ConfAttribute[] attributes)
        {
            AddAttributes(map, attributes);
        }

        public void LuaAddAttributes(IDictionary<AttributeType, double> map, ConfAttribute[] attributes, int factor)
        {
            AddAttributes(map, attributes, factor);
        }

        public void LuaAddAttributes(IDictionary<AttributeType, double> map, ConfAttribute[] attributes, int factor, double scaler)
        {
            AddAttributes(map, attributes, factor, scaler);
        }

        public void LuaSetAttributes(IDictionary<AttributeType, double> map, ConfAttribute[] attributes)
        {
            SetAttributes(map, attributes);
        }

        /// <summary>
        /// The attribute-set overloads require a factor; there is no factor-free form.
        /// </summary>
        public void LuaAddAttributes(IDictionary<AttributeType, double> map, ConfAttributeSet attributeSet, int factor)
        {
            AddAttributes(map, attributeSet, factor);
        }

        public void LuaAddAttributes(IDictionary<AttributeType, double> map, ConfAttributeSet attributeSet, int factor, double scaler)
        {
            AddAttributes(map, attributeSet, factor, scaler);
        }

        /// <summary>
        /// Takes a set id instead of a set object; the base helper resolves it.
        /// </summary>
        public void LuaAddAttributes(IDictionary<AttributeType, double> map, int attributeSetId, int factor)
        {
            AddAttributes(map, attributeSetId, factor);
        }

        public void LuaAddAttributes(IDictionary<AttributeType, double> map, int attributeSetId, int factor, double scaler)
        {
            AddAttributes(map, attributeSetId, factor, scaler);
        }

        /// <summary>
        /// The pack overloads accept an optional scaler but no factor.
        /// </summary>
        public void LuaAddAttributes(IDictionary<AttributeType, double> map, ConfCommonAttrSetPack attributeSetPack)
        {
            AddAttributes(map, attributeSetPack);
        }

        public void LuaAddAttributes(IDictionary<AttributeType, double> map, ConfCommonAttrSetPack attributeSetPack, double scaler)
        {
            AddAttributes(map, attributeSetPack, scaler);
        }

        public void LuaAddAttributes(IDictionary<AttributeType, double> map, ConfCommonAttrSetPack[] attributeSetPacks)
        {
            AddAttributes(map, attributeSetPacks);
        }

        public void LuaAddAttributes(IDictionary<AttributeType, double> map, ConfCommonAttrSetPack[] attributeSetPacks, double scaler)
        {
            AddAttributes(map, attributeSetPacks, scaler);
        }

        /// <summary>
        /// Accepts any IList, alongside the array overload above.
        /// </summary>
        public void LuaAddAttributes(IDictionary<AttributeType, double> map, IList<ConfCommonAttrSetPack> attributeSetPacks)
        {
            AddAttributes(map, attributeSetPacks);
        }


        /// <summary>
        /// Drops the payload so a stripped instance keeps no link to it; NewInst assigns References
        /// again on reuse.
        /// </summary>
        protected override void StripOffReferences()
        {
            References = null;
        }
    }
}
