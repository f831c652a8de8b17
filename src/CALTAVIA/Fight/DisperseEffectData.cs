/*
 * Strips effects and buffs from a receiver. It removes every running effect whose type is listed,
 * buffs matching the listed ids and types, and buffs in BuffCategories, then plays the GFX. The
 * three lists and the category are serialized after the base fields in a fixed order.
 */
using System.IO;
using System.Xml;
using CALTAVIA.Fight;
using Unique;
using Unique.Collections;
using Unique.Xml;
using System.Collections.Generic;

namespace CALTAVIA.Fight
{
    public class DisperseEffectData : FxEffectData
    {
        #region field
        /// <summary>
        /// ReadBinary and ReadXml append to these lists without clearing them.
        /// </summary>
        public List<EffectType> EffectTypes = new List<EffectType>();
        public List<int> BuffIds = new List<int>();
        public List<int> BuffTypes = new List<int>();
        /// <summary>
        /// Stored and serialized as an int32 cast to BuffCategory; it defaults to 0.
        /// </summary>
        public BuffCategory BuffCategories = 0;// 效果类型（是正面的、是负面的等等）
        private int _createBuffId = 0;
        private int _createBuffType = 0;
        #endregion
        #region construct
        public DisperseEffectData()
		: base(EffectType.Disperse)
        {
        }
		#endregion
		
		#region func
        /// <summary>
        /// Calls GetEffectProcessor without checking the receiver, so the receiver must be
        /// non-null. It returns true even when neither processor exists and nothing is removed.
        /// </summary>
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
			EffectProcessor ep = receiver.GetEffectProcessor();
			if(null != ep)
			{
				ep.DisperseEffects(EffectTypes);
			}
			BuffProcessor bp = receiver.GetBuffProcessor();
			if(null != bp)
			{
            	// Buffs are removed in two passes: first by the id and type lists, then by
            	// category.
            	bp.DisperseBuffs(BuffIds, BuffTypes);
            	bp.DisperseBuffs(BuffCategories);
			}
			// The GFX plays whether or not anything was removed.
			receiver.PlayGFXSFX(GFXPath, GFXTime, GFXTimeToDisapper, GFXAttachBone, SFXPath);
            
			return true;
        }
		#endregion
		
		#region binary
        public override void ReadBinary(System.IO.BinaryReader reader)
        {
			base.ReadBinary(reader);
			// Each list is count-prefixed, and effect types are stored as int32 values cast back
			// to EffectType without range checking.
			int count = reader.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                EffectTypes.Add((EffectType)reader.ReadInt32());
            }
			count = reader.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                BuffIds.Add(reader.ReadInt32());
            }
			count = reader.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                BuffTypes.Add(reader.ReadInt32());
            }
			// Read last to match the last value WriteBinary writes.
			BuffCategories = (BuffCategory)reader.ReadInt32();
        }

        public override void WriteBinary(System.IO.BinaryWriter writer)
        {
			base.WriteBinary(writer);
          	writer.Write(EffectTypes.Count);
            foreach (EffectType et in EffectTypes)
            {
                writer.Write((int)et);
            }
         	writer.Write(BuffIds.Count);
            for (int i = 0; i < BuffIds.Count; ++i)
            {
                writer.Write(BuffIds[i]);
            }
          	writer.Write(BuffTypes.Count);
            for (int i = 0; i < BuffTypes.Count; ++i)
            {
                writer.Write(BuffTypes[i]);
            }
			writer.Write((int)BuffCategories);
        }
		#endregion
		
		#region xml
		public override void ReadXml(XmlElement element)
		{
            base.ReadXml(element);
            
			XmlElement effectTypesNode = element["EffectTypes"];
			if (null != effectTypesNode)
			{
				foreach (XmlNode node in effectTypesNode.ChildNodes)
				{
					if (node.Name == "EffectType")
					{
						// Effect types are written in XML as integers; text that is not numeric
						// makes Int32.Parse throw.
						EffectTypes.Add((EffectType)System.Int32.Parse((node as XmlElement).InnerText));
					}
				}
			}

			XmlElement buffIdsNode = element["BuffIds"];
			if (null != buffIdsNode)
			{
				foreach (XmlNode node in buffIdsNode.ChildNodes)
				{
					if (node.Name == "BuffId")
					{
						BuffIds.Add(System.Int32.Parse((node as XmlElement).InnerText));
					}
				}
			}

			XmlElement buffTypesNode = element["BuffTypes"];
			if (null != buffTypesNode)
			{
				foreach (XmlNode node in buffTypesNode.ChildNodes)
				{
					if (node.Name == "BuffType")
					{
						BuffTypes.Add(System.Int32.Parse((node as XmlElement).InnerText));
					}
				}
			}
			// Read as an int attribute and cast to BuffCategory.
			BuffCategories = (BuffCategory)XmlIO.ImportInt32Attribute(element, "BuffCategories");
		}

		public override void WriteXml(XmlDocument doc, XmlElement element)
		{
			base.WriteXml(doc, element);
			
			// All three container elements are appended even when their lists are empty.
			XmlElement effectTypesNode = doc.CreateElement("EffectTypes");
			foreach (EffectType value in EffectTypes)
			{
				XmlIO.ExportAttribute(doc, effectTypesNode, "EffectType", (int)value);
			}
			element.AppendChild(effectTypesNode);

			XmlElement buffIdsNode = doc.CreateElement("BuffIds");
			foreach (int value in BuffIds)
			{
				XmlIO.ExportAttribute(doc, buffIdsNode, "BuffId", value);
			}
			element.AppendChild(buffIdsNode);

			XmlElement buffTypesNode = doc.CreateElement("BuffTypes");
			foreach (int value in BuffTypes)
			{
				XmlIO.ExportAttribute(doc, buffTypesNode, "BuffType", value);
			}
			element.AppendChild(buffTypesNode);
			XmlIO.ExportAttribute(doc, element, "BuffCategories", (int)BuffCategories);
		}
		#endregion
    }
}
