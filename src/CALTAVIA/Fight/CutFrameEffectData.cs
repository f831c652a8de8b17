/*
 * A cut-frame effect that runs on the caster's side. When the caster passes the cutframe check and
 * the data is not immediate, it looks up the caster's Character by id. It then replaces any
 * running effect of this type on that character's processor with a new one carrying the caster's
 * GFX. The two freeze flags are serialized after the base fields in both formats.
 */
using System.Xml;
using System.IO;
using CALTAVIA.Fight;
using Unique.Xml;
using Client;
using Client.Character;

namespace CALTAVIA.Fight
{
    public class CutFrameEffectData : FxEffectData
    {
        #region field
        public bool FreezeCaster = false;
        public bool FreezeReceiver = false;
        #endregion
		public CutFrameEffectData()
		: base(EffectType.CutFrame)
		{
		}

		#region func
		/// <summary>
		/// Overrides the base hook to return true for this effect type.
		/// </summary>
		public override bool UseParentReceiver()
		{
			return true;
		}
		
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            // Gated by the cutframe entry in Config.skilleffectconst; a caster that fails the
            // check gets no effect.
            if (!IsEffectEffective(caster, Config.skilleffectconst.cutframe))
            {
                return false;
            }
            
            // The Character is found by the caster's id instead of by casting the caster; that
            // character owns the processor and is passed to the factory as the caster.
            Character chr = Character.GetCharacter(caster.GetID());
            // Immediate data, or a caster with no Character, returns false and does nothing.
            if (null != chr && IsImmediately == false)
            {
				EffectProcessor effectProcessor = chr.GetEffectProcessor();
				effectProcessor.DisperseEffects(EffectType);
				Effect effect = (EffectFactory.Create(this, skill, chr, receiver) as Effect);
				effect.EffectGFX = caster.PlayGFXSFX(GFXPath, GFXTime, GFXTimeToDisapper, GFXAttachBone, SFXPath);
				effectProcessor.StartEffect(effect);
				return true;
            }
            return false;
        }
		#endregion

		#region binary
        /// <summary>
        /// Order: base fields, then FreezeCaster, then FreezeReceiver; WriteBinary writes them in
        /// the same order.
        /// </summary>
        public override void ReadBinary(System.IO.BinaryReader reader)
        {
			base.ReadBinary(reader);
            FreezeCaster = reader.ReadBoolean();
            FreezeReceiver = reader.ReadBoolean();
        }

        public override void WriteBinary(System.IO.BinaryWriter writer)
        {
			base.WriteBinary(writer);
            writer.Write(FreezeCaster);
            writer.Write(FreezeReceiver);
        }
		#endregion
		
        #region xml
		public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);
            FreezeCaster = XmlIO.ImportBooleanAttribute(element, "FreezeCaster");
            FreezeReceiver = XmlIO.ImportBooleanAttribute(element, "FreezeReceiver");
        }

		public override void WriteXml(XmlDocument doc, XmlElement element)
        {
			base.WriteXml(doc, element);
			XmlIO.ExportAttribute(doc, element, "FreezeCaster", FreezeCaster);
			XmlIO.ExportAttribute(doc, element, "FreezeReceiver", FreezeReceiver);
        }
        #endregion
    }
}
