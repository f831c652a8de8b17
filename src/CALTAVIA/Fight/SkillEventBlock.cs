/*
 * Models a skill event: it fires when an incoming effect passes its optional effect filter and
 * every one of its conditions, and it then names an effect list to look up. Trigger keeps a
 * private fire count, so with WatchOnce set the block fires only once until Rebuild resets the
 * count. Clone gives each copy its own condition objects. The block round-trips through a binary
 * stream and an XML element by paired read and write methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Unique.Xml;

namespace CALTAVIA.Fight
{
	public class SkillEventBlock : ICloneable
	{
		public int Id;

		public string Name;

		/// <summary>
		/// Zero or less lets any effect, or none, pass the filter; a positive value must equal the
		/// incoming effect's Id.
		/// </summary>
		public int WatchEffectDataId;

		public bool WatchOnce = true;

		public List<SkillEventCondition> SkillEventConditions = new List<SkillEventCondition>();

		public int EffectDataListId;

		/// <summary>
		/// Counts successful triggers; only consulted while WatchOnce is true.
		/// </summary>
		private int WatchCount;

		public void Rebuild()
		{
			this.WatchCount = 0;
		}

		public int GetId()
		{
			return this.Id;
		}

		public string GetName()
		{
			return this.Name;
		}

		public bool Trigger(SkillEventConditionType skillEventConditionType, ISkillCaster caster, ISkillReceiver receiver, EffectData data)
		{
			// With WatchOnce set, a block that has already fired rejects every call: after one
			// success the count is 1, so calls return false until Rebuild sets it back to 0.
			if (!(!this.WatchOnce || this.WatchCount <= 0))
			{
				return false;
			}
			if (this.WatchEffectDataId <= 0 || (data != null && data.Id == this.WatchEffectDataId))
			{
				// Every condition must pass; an empty list passes, so the block then fires on the
				// effect filter alone.
				for (int i = 0; i < this.SkillEventConditions.Count; i++)
				{
					if (!this.SkillEventConditions[i].Check(skillEventConditionType, caster, receiver, data))
					{
						return false;
					}
				}
				this.WatchCount++;
				return true;
			}
			return false;
		}

		public List<EffectData> GetEffectDatas()
		{
			return EffectDataManager.Instance.GetEffectList(this.EffectDataListId);
		}

		/// <summary>
		/// Orders by Id, giving a negative, zero or positive result in the shape List&lt;T&gt;.Sort
		/// expects for ascending order.
		/// </summary>
		public static int Compare(SkillEventBlock x, SkillEventBlock y)
		{
			return x.Id - y.Id;
		}

		public object Clone()
		{
			// The memberwise copy carries over WatchCount and the other scalar fields, but the
			// list is replaced so the clone's conditions are separate objects.
			SkillEventBlock skillEventBlock = (SkillEventBlock)base.MemberwiseClone();
			skillEventBlock.SkillEventConditions = new List<SkillEventCondition>();
			for (int i = 0; i < this.SkillEventConditions.Count; i++)
			{
				skillEventBlock.SkillEventConditions.Add((SkillEventCondition)this.SkillEventConditions[i].Clone());
			}
			return skillEventBlock;
		}

		public void ReadBinary(BinaryReader reader)
		{
			this.Id = reader.ReadInt32();
			this.Name = reader.ReadString();
			this.WatchEffectDataId = reader.ReadInt32();
			this.WatchOnce = reader.ReadBoolean();
			// Number of conditions that follow; each is built from its type by the factory, a type
			// it returns null for is not added, and new conditions are appended to the existing
			// list.
			int num = reader.ReadInt32();
			for (int i = 0; i < num; i++)
			{
				SkillEventConditionType type = (SkillEventConditionType)reader.ReadInt32();
				SkillEventCondition skillEventCondition = SkillEventConditionFactory.Create(type);
				if (skillEventCondition != null)
				{
					skillEventCondition.ReadBinary(reader);
					this.SkillEventConditions.Add(skillEventCondition);
				}
			}
			this.EffectDataListId = reader.ReadInt32();
		}

		public void WriteBinary(BinaryWriter writer)
		{
			writer.Write(this.Id);
			writer.Write(this.Name);
			writer.Write(this.WatchEffectDataId);
			writer.Write(this.WatchOnce);
			writer.Write(this.SkillEventConditions.Count);
			for (int i = 0; i < this.SkillEventConditions.Count; i++)
			{
				this.SkillEventConditions[i].WriteBinary(writer);
			}
			writer.Write(this.EffectDataListId);
		}

		public void ReadXml(XmlElement element)
		{
			this.Id = XmlIO.ImportInt32Attribute(element, "Id");
			this.Name = XmlIO.ImportStringAttribute(element, "Name");
			this.WatchEffectDataId = XmlIO.ImportInt32Attribute(element, "WatchEffectDataId");
			this.WatchOnce = XmlIO.ImportBooleanAttribute(element, "WatchOnce");
			// Only child elements named SkillEventCondition become conditions; their
			// SkillEventConditionType attribute chooses the class through the factory.
			foreach (XmlNode xmlNode in element.ChildNodes)
			{
				if (xmlNode.Name == "SkillEventCondition")
				{
					XmlElement xmlElement = xmlNode as XmlElement;
					if (xmlElement != null)
					{
						SkillEventConditionType type = (SkillEventConditionType)XmlIO.ImportInt32Attribute(xmlElement, "SkillEventConditionType");
						SkillEventCondition skillEventCondition = SkillEventConditionFactory.Create(type);
						if (skillEventCondition != null)
						{
							skillEventCondition.ReadXml(xmlElement);
							this.SkillEventConditions.Add(skillEventCondition);
						}
					}
				}
			}
			this.EffectDataListId = XmlIO.ImportInt32Attribute(element, "EffectDataListId");
		}

		public void WriteXml(XmlDocument doc, XmlElement element)
		{
			XmlIO.ExportAttribute(doc, element, "Id", this.Id);
			XmlIO.ExportAttribute(doc, element, "Name", this.Name, false);
			XmlIO.ExportAttribute(doc, element, "WatchEffectDataId", this.WatchEffectDataId);
			XmlIO.ExportAttribute(doc, element, "WatchOnce", this.WatchOnce);
			// Each condition gets its own child element with the name ReadXml looks for.
			foreach (SkillEventCondition current in this.SkillEventConditions)
			{
				XmlElement xmlElement = doc.CreateElement("SkillEventCondition");
				current.WriteXml(doc, xmlElement);
				element.AppendChild(xmlElement);
			}
			XmlIO.ExportAttribute(doc, element, "EffectDataListId", this.EffectDataListId);
		}
	}
}
