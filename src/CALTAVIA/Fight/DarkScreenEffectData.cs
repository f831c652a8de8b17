/*
 * A darkening screen effect that only ever uses the caster. It runs only when the graphics setting
 * for skill post effects is on, the caster passes the dark_screen check and the data is not
 * immediate. It then replaces any running effect of this type on the caster's processor and plays
 * the caster's GFX. ShowMe is serialized after the base fields.
 */
using System.Xml;
using System.IO;
using CALTAVIA.Fight;
using Unique.Xml;
using Client;
using Client.Character;
using Unique;

namespace CALTAVIA.Fight
{
    public class DarkScreenEffectData : FxEffectData
    {
        #region field
        public bool ShowMe = false;
        #endregion

		public DarkScreenEffectData()
		: base(EffectType.DarkScreen)
		{
		}
		
		#region func
		/// <summary>
		/// Overrides the base hook to return true for this effect type.
		/// </summary>
		public override bool OnlyUseCaster()
		{
			return true;
		}
		
		public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
		{
			// With the graphics switch off, the effect returns false and plays nothing.
			if(Singleton<DataRun>.Instance.graphics.skillPostEffectSwitchOn == false)
				return false; 
			
			if (!IsEffectEffective(caster, Config.skilleffectconst.dark_screen))
			{
				return false;
			}
			// The explicit cast requires the caster to also implement ISkillReceiver; otherwise it
			// throws InvalidCastException.
			EffectProcessor ep = ((ISkillReceiver)caster).GetEffectProcessor();
			if(null != ep)
			{
				if( IsImmediately == false)
				{
					ep.DisperseEffects(EffectType);
					// The effect is created with a null receiver because only the caster takes
					// part.
					Effect effect = (EffectFactory.Create(this, skill, caster, null) as Effect);
					effect.EffectGFX = caster.PlayGFXSFX(GFXPath, GFXTime, GFXTimeToDisapper, GFXAttachBone, SFXPath);
					ep.StartEffect(effect);
					return true;
				}
			}
			return false;
		}
		#endregion


		#region binary
        public override void ReadBinary(System.IO.BinaryReader reader)
        {
			base.ReadBinary(reader);
            ShowMe = reader.ReadBoolean();
        }

        public override void WriteBinary(System.IO.BinaryWriter writer)
        {
			base.WriteBinary(writer);
            writer.Write(ShowMe);
        }
		#endregion
		
        #region xml
		public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);
            ShowMe = XmlIO.ImportBooleanAttribute(element, "ShowMe");
        }

		public override void WriteXml(XmlDocument doc, XmlElement element)
        {
			base.WriteXml(doc, element);
			XmlIO.ExportAttribute(doc, element, "ShowMe", ShowMe);
        }
		#endregion
    }
}
