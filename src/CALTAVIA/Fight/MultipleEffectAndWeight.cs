/*
 * Pairs an EffectData with a weight. The weight is either the fixed Weight or, when AttributeType
 * is set and a caster is given, the caster's value for that attribute. When loading, the
 * EffectType is read, EffectDataFactory builds the matching subclass, and that object reads its
 * own fields from the same stream or XML element.
 */
using System.IO;
using System.Xml;
using CALTAVIA.Fight;
using Unique;
using Unique.Collections;
using Unique.Xml;

namespace CALTAVIA.Fight
{
    public class MultipleEffectAndWeight
    {
        #region field
        /// <summary> 权重 </summary>
        public float Weight = 0;
        /// <summary> 属性类型 </summary>
		public RealAttributeType AttributeType = RealAttributeType.REAL_NONE;
        /// <summary> 效果 </summary>
        public EffectData EffectData = null;

        #region construct
		/// <summary>
		/// Leaves EffectData null, so IsAvailable is false until it is read or assigned.
		/// </summary>
		public MultipleEffectAndWeight()
		{
		}
		
        public MultipleEffectAndWeight(float weight, RealAttributeType attributeType, EffectData effectData)
        {
            Weight = weight;
			AttributeType = attributeType;
            EffectData = effectData;
        }
        #endregion
        #endregion

        #region function
		/// <summary>
		/// True only when an EffectData is attached; writing needs one, since both write methods
		/// call into it.
		/// </summary>
		public bool IsAvailable()
		{
			return null != EffectData;
		}
		
		/// <summary>
		/// With no caster or REAL_NONE, the fixed Weight is returned. Otherwise Weight is ignored
		/// and the caster's attribute value is used, so the caster must be an IFightActor or the
		/// null result of the cast throws. Example: Weight 5 with REAL_NONE gives 5.
		/// </summary>
		public double GetWeight(ISkillActor caster)
		{
			if (null == caster || AttributeType == RealAttributeType.REAL_NONE)
			{
				return Weight;
			}
			return (caster as IFightActor).GetVariableValue(AttributeType, false);
		}
		#endregion

		#region binary
        public void ReadBinary(BinaryReader reader)
        {
            Weight = reader.ReadSingle();
			AttributeType = (RealAttributeType)reader.ReadInt32();
			// The EffectType int sits between AttributeType and the effect's own data and decides
			// which subclass the factory creates.
			EffectType efType = (EffectType)reader.ReadInt32();
		    EffectData = EffectDataFactory.Create(efType);
		    // The factory result is used without a null check, so an EffectType the factory cannot
		    // build fails here.
		    EffectData.ReadBinary(reader);
        }

        public void WriteBinary(BinaryWriter writer)
        {
            writer.Write(Weight);
    		writer.Write((int)AttributeType);
            // Writes Weight and AttributeType, then hands straight to EffectData.WriteBinary.
            EffectData.WriteBinary(writer);
        }
        #endregion

        #region xml
        public void ReadXml(XmlElement element)
        {
            Weight = XmlIO.ImportSingleAttribute(element, "Weight", 0);
            AttributeType = (RealAttributeType)XmlIO.ImportInt32Attribute(element, "AttributeType");
			EffectType efType = (EffectType)XmlIO.ImportInt32Attribute(element, "EffectType");
		    EffectData = EffectDataFactory.Create(efType);
		    // The effect data reads its attributes from the same element that holds Weight,
		    // AttributeType and EffectType.
		    EffectData.ReadXml(element);
        }

        public void WriteXml(XmlDocument doc, XmlElement element)
        {
            XmlIO.ExportAttribute(doc, element, "Weight", Weight);
            XmlIO.ExportAttribute(doc, element, "AttributeType", (int)AttributeType);
            // The effect data's attributes are written onto the same element as Weight and
            // AttributeType.
            EffectData.WriteXml(doc, element);
        }
        #endregion
    }
}
