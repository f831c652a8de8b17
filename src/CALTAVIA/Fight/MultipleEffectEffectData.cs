/*
 * Picks one sub-effect at random from a weighted list and runs it through SkillUtil.ProcessEffect
 * with the same skill, caster, receiver and watch flag. Each entry's weight comes from its
 * GetWeight with the caster, so the odds can differ from one caster to another. The list is filled
 * by ReadBinary or ReadXml and written back by WriteBinary or WriteXml. Both formats keep the list
 * order, and that order decides which entry owns which slice of the roll.
 */
#region using

using System.IO;
using System.Xml;

#endregion

namespace CALTAVIA.Fight
{
    public class MultipleEffectEffectData : EffectData
    {
        /// <summary>
        /// Candidate sub-effects in roll order: the roll walks them front to back, and the first
        /// entry whose running weight sum passes the roll wins.
        /// </summary>
        public System.Collections.Generic.List<MultipleEffectAndWeight> EffectDataAndWeights = new System.Collections.Generic.List<MultipleEffectAndWeight>();

        /// <summary>
        /// 构造函数。
        /// </summary>
        public MultipleEffectEffectData() : base(EffectType.MultipleEffect)
        {
        }

        public override bool UseParentReceiver()
        {
            return true;
        }

        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            // Sum of all weights. With an empty list, or weights that sum to zero or less, nothing
            // is chosen and the method returns false.
            double total = 0;
            for (int i = 0; i < EffectDataAndWeights.Count; i++)
            {
                total += EffectDataAndWeights[i].GetWeight(caster);
            }

            if (total > 0)
            {
                // Scales the roll to the total weight, then looks for the entry whose slice of the
                // running sum contains it. Example: weights 1 and 3 give a total of 4; a roll of
                // 2.0 is not below 1 but is below 4, so the second entry runs. GetWeight is called
                // again here, once for each entry visited.
                double random = Singleton<FightRandomMan>.Instance.RandomSingle() * total;
                double left = 0;

                EffectData chooseEffect = null;
                for (int i = 0, imax = EffectDataAndWeights.Count; i < imax; ++i)
                {
                    left += EffectDataAndWeights[i].GetWeight(caster);
                    if (random < left)
                    {
                        chooseEffect = EffectDataAndWeights[i].EffectData;
                        break;
                    }
                }

                // Stays null when the roll is not below any running sum, and the method then
                // returns false.
                if (chooseEffect != null)
                {
                    SkillUtil.ProcessEffect(skill, caster, receiver, chooseEffect, watch);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 读二进制数据。
        /// </summary>
        /// <param name="reader">二进制数据读入器。</param>
        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);
            // Layout after the base fields is an Int32 count, then each entry's own binary data.
            // Entries are appended to the existing list rather than replacing it.
            int num = reader.ReadInt32();
            for (int i = 0; i < num; ++i)
            {
                MultipleEffectAndWeight multipleEffectAndWeight = new MultipleEffectAndWeight();
                multipleEffectAndWeight.ReadBinary(reader);

                EffectDataAndWeights.Add(multipleEffectAndWeight);
            }
        }

        /// <summary>
        /// 写二进制数据。
        /// </summary>
        /// <param name="writer">二进制数据写入器。</param>
        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);
            writer.Write(EffectDataAndWeights.Count);
            for (int i = 0; i < EffectDataAndWeights.Count; ++i)
            {
                EffectDataAndWeights[i].WriteBinary(writer);
            }
        }

        /// <summary>
        /// 读XML数据。
        /// </summary>
        /// <param name="element">XML元素。</param>
        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);

            // A missing EffectDataAndWeights element leaves the list unchanged. Children with any
            // other name are skipped, and so are nodes with this name that are not elements.
            XmlElement effectDataAndWeights = element["EffectDataAndWeights"];
            if (effectDataAndWeights != null)
            {
                foreach (XmlNode node in effectDataAndWeights.ChildNodes)
                {
                    if (node.Name == "EffectDataAndWeight")
                    {
                        XmlElement ele = node as XmlElement;
                        if (ele != null)
                        {
                            MultipleEffectAndWeight mEffectData = new MultipleEffectAndWeight();
                            mEffectData.ReadXml(ele);

                            EffectDataAndWeights.Add(mEffectData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 写XML数据。
        /// </summary>
        /// <param name="doc">XML文档。</param>
        /// <param name="element">XML元素。</param>
        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);
            // The container element is written even when the list is empty, and ReadXml reads it
            // back as zero entries.
            XmlElement effectDataAndWeights = doc.CreateElement("EffectDataAndWeights");
            foreach (MultipleEffectAndWeight eff in EffectDataAndWeights)
            {
                XmlElement ele = doc.CreateElement("EffectDataAndWeight");
                eff.WriteXml(doc, ele);
                effectDataAndWeights.AppendChild(ele);
            }
            element.AppendChild(effectDataAndWeights);
        }
    }
}
