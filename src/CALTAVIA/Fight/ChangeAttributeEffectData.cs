/*
 * Describes an attribute change on the receiver, defined by Key, Absolute and Value. Its data
 * lives in a ChangeAttributeEffectFightData object that is exposed as ExtraFightData.
 * ProcessEffect builds an Effect from this data through EffectFactory, attaches the receiver's
 * GFX/SFX and starts it on the receiver's effect processor. The binary and XML methods save and
 * load the three values after the base fields.
 */
using System.IO;
using System.Xml;
using Unique.Xml;

namespace CALTAVIA.Fight
{
    public class ChangeAttributeEffectData : FxEffectData // 改变属性
    {
        /// <summary>
        /// This object is created in the constructor. Key, Absolute and Value only forward to it,
        /// so those properties and the serializers rely on it being set.
        /// </summary>
        private readonly ChangeAttributeEffectFightData extraFightData;
        public override EffectExtraFightData ExtraFightData { get { return extraFightData; } }

        public RealAttributeType Key { get { return extraFightData.Key; } set { extraFightData.Key = value; } }
        public bool Absolute { get { return extraFightData.Absolute; } set { extraFightData.Absolute = value; } }
        public float Value { get { return extraFightData.Value; } set { extraFightData.Value = value; } }

        public ChangeAttributeEffectData()
            : base(EffectType.ChangeAttribute)
        {
            extraFightData = new ChangeAttributeEffectFightData();
        }
        
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            var effectProcessor = receiver.GetEffectProcessor();

            // An immediate configuration, or a receiver without an effect processor, yields false.
            // The attribute change is applied only through a started Effect.
            if (effectProcessor != null && !IsImmediately)
            {
                Effect effect = EffectFactory.Create(this, skill, caster, receiver) as Effect;
                effect.EffectGFX = receiver.PlayGFXSFX(GFXPath, GFXTime, GFXTimeToDisapper, GFXAttachBone, SFXPath);
                effectProcessor.StartEffect(effect);
                return true;
            }

            return false;
        }

        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);

            // Key is stored as its Int32 value, which matches the cast in WriteBinary and the XML
            // Key attribute.
            Key = (RealAttributeType)reader.ReadInt32();
            Absolute = reader.ReadBoolean();
            Value = reader.ReadSingle();
        }

        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);

            writer.Write((int)Key);
            writer.Write(Absolute);
            writer.Write(Value);
        }

        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);

            Key = (RealAttributeType)XmlIO.ImportInt32Attribute(element, "Key");
            Absolute = XmlIO.ImportBooleanAttribute(element, "Absolute");
            Value = XmlIO.ImportSingleAttribute(element, "Value", 0f);
        }

        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);

            XmlIO.ExportAttribute(doc, element, "Key", (int)Key);
            XmlIO.ExportAttribute(doc, element, "Absolute", Absolute);
            XmlIO.ExportAttribute(doc, element, "Value", Value);
        }

    }
}
