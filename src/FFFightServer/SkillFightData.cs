/*
 * Stores one skill's effect fight data and converts it to and from XML. The skill ID is an
 * attribute, and each effect is a child element named EffectFightData that the effect writes and
 * reads itself.
 */
using Client;
using Unique;
using Unique.Xml;
using System.Xml;
using System.Collections.Generic;
using CALTAVIA.Fight;

namespace FFFightServer
{
    public class SkillFightData
    {
        public int ID;
        public List<EffectFightData> EffectDatas = new List<EffectFightData>();

        public virtual void WriteXml(System.Xml.XmlDocument doc, System.Xml.XmlElement element)
        {
            XmlIO.ExportAttribute(doc, element, "ID", ID);
            foreach (EffectFightData e in EffectDatas)
            {
                XmlElement eEle = doc.CreateElement("EffectFightData");
                e.WriteXml(doc, eEle);
                element.AppendChild(eEle);
            }
        }

        /// <summary>
        /// Children with other names are skipped. Effects are appended to the existing list without
        /// clearing it, so reading into a used instance adds to what it already holds.
        /// </summary>
        public virtual void ReadXml(XmlElement element)
        {
            ID = XmlIO.ImportInt32Attribute(element, "ID");
            foreach (XmlNode node in element.ChildNodes)
            {
                if (node.Name == "EffectFightData")
                {
                    EffectFightData datadata = new EffectFightData();
                    datadata.ReadXml(node as XmlElement);
                    EffectDatas.Add(datadata);
                }
            }
        }
    }
}
