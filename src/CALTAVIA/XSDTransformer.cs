using CALTAVIA;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace CALTAVIA
{
    public class XSDTransformer
    {
        private const string ns = "http://www.w3.org/2001/XMLSchema";
        private XmlDocument mDoc;
        private string mRootName;
        private XmlNamespaceManager mNSManager;
        private Type mType;

        /// <summary>
        /// Loads the generated schema and binds the xs prefix, which every XPath query below uses.
        /// </summary>
        public XSDTransformer(string source, string rootName, Type type)
        {
            mRootName = rootName;
            mDoc = new XmlDocument();
            mDoc.Load(source);
            mNSManager = new XmlNamespaceManager(mDoc.NameTable);
            mNSManager.AddNamespace("xs", ns);
            mType = type;
        }

        // Flatten derived types into their base type's elements
        private void ProcessAbstractType()
        {
            // complexType
            XmlElement complexType;

            // Top-level complex types are indexed by their name attribute, so a duplicate name
            // would throw here.
            var complexTypeDic = new Dictionary<string, XmlElement>();
            var nodeList = mDoc.SelectNodes("/xs:schema/xs:complexType", mNSManager);
            for (int i = 0; i < nodeList.Count; i++)
            {
                complexType = nodeList.Item(i) as XmlElement;
                complexTypeDic.Add(complexType.GetAttribute("name"), complexType);
            }

            // complexContent
            bool hasReplace = true;
            nodeList = mDoc.SelectNodes("/xs:schema/xs:complexType", mNSManager);
            // Each pass flattens only types whose base type has no extension of its own. Once a
            // base is flattened, the types derived from it qualify on the next pass. A chain C:B:A
            // therefore resolves over two passes. The loop ends once a pass replaces nothing,
            // since a flattened type no longer starts with complexContent.
            while (hasReplace)
            {
                hasReplace = false;
                for (int i = 0; i < nodeList.Count; i++)
                {
                    complexType = nodeList.Item(i) as XmlElement;
                    if (complexType.FirstChild == null || complexType.FirstChild.Name != "xs:complexContent")
                        continue;

                    // 需要重新组织complexContent的XML
                    var extension = complexType.SelectSingleNode("xs:complexContent/xs:extension", mNSManager) as XmlElement;
                    if (extension == null)
                        continue;

                    var baseType = extension.GetAttribute("base");
                    if (complexTypeDic.ContainsKey(baseType))
                    {
                        // 当前处理逻辑只处理一层继承
                        if (complexTypeDic[baseType].SelectSingleNode("xs:complexContent/xs:extension", mNSManager) != null)
                            continue;

                        var sequence = mDoc.CreateElement("xs", "sequence", ns);
                        // The sequence takes the place of complexContent, which removes the
                        // extension from the document.
                        complexType.ReplaceChild(sequence, complexType.FirstChild);

                        // 整合一个complexContent节点的所有子节点放到sequence
                        var list = extension.SelectNodes("*/xs:element", mNSManager);
                        // The derived type's own elements are moved here in reverse document
                        // order. SequenceToAll turns sequences with several elements into xs:all,
                        // where order does not matter.
                        for (int j = list.Count - 1; j >= 0; j--)
                        {
                            var element = list.Item(j);
                            if (element == null)
                                continue;

                            if (element.ParentNode != null)
                                element.ParentNode.RemoveChild(element);
                            sequence.AppendChild(element);
                        }

                        // 整合base的所有节点继续放到sequence
                        list = complexTypeDic[baseType].SelectNodes("*/xs:element", mNSManager);
                        // The base type's elements are copied as clones, so the base type keeps
                        // its own elements for other derived types.
                        for (int j = 0; j < list.Count; j++)
                        {
                            var element = list.Item(j);
                            if (element == null)
                                continue;
                            sequence.AppendChild(element.CloneNode(true));
                        }

                        hasReplace = true;
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites each top-level complex type's sequence. A sequence with two or more elements
        /// becomes xs:all, and every element whose maxOccurs is "1" gets minOccurs "1". In both the
        /// multi-element and single-element cases, inline anonymous complex types are stripped from
        /// the elements. An empty sequence is left alone.
        /// </summary>
        private void SequenceToAll()
        {
            var list = mDoc.SelectNodes("/xs:schema/xs:complexType/xs:sequence", mNSManager);
            for (int i = 0; i < list.Count; i++)
            {
                var sequence = list.Item(i);
                if (sequence.ChildNodes.Count > 1)
                {
                    var all = mDoc.CreateElement("xs", "all", ns);
                    // Iterating backwards lets elements be removed from the sequence while
                    // looping. As a result, they are appended to xs:all in reverse order.
                    for (int j = sequence.ChildNodes.Count - 1; j >= 0; j--)
                    {
                        var element = sequence.ChildNodes[j] as XmlElement;
                        if (element.GetAttribute("maxOccurs") == "1")
                            element.SetAttribute("minOccurs", "1"); //modify to all([1,1]) for g2java
                        if (element.FirstChild != null && element.FirstChild.Name == "xs:complexType")
                            element.RemoveChild(element.FirstChild);
                        sequence.RemoveChild(element);
                        all.AppendChild(element);
                    }

                    if (sequence.ParentNode != null)
                    {
                        sequence.ParentNode.ReplaceChild(all, sequence);
                    }
                }
                else if (sequence.ChildNodes.Count == 1)
                {
                    var element = sequence.ChildNodes[0] as XmlElement;
                    if (element.FirstChild != null && element.FirstChild.Name == "xs:complexType")
                        element.RemoveChild(element.FirstChild);
                }
            }
        }

        /// <summary>
        /// Turns a single-type schema into a list schema. For example, root element Hero of type
        /// Hero, with mRootName "heroes", becomes root element heroes of a new type heroes. That
        /// type holds a sequence of zero or more Hero elements of type Hero. Only the first
        /// top-level xs:element is used.
        /// </summary>
        private void SetListNodes()
        {
            var element = mDoc.SelectSingleNode("/xs:schema/xs:element", mNSManager) as XmlElement;
            var name = element.GetAttribute("name");
            var type = element.GetAttribute("type");
            element.SetAttribute("name", mRootName);
            element.SetAttribute("type", mRootName);

            element = mDoc.CreateElement("xs", "complexType", ns);
            element.SetAttribute("name", mRootName);
            var parent = mDoc.SelectSingleNode("/xs:schema", mNSManager) as XmlElement;
            parent.AppendChild(element);

            var sequence = mDoc.CreateElement("xs", "sequence", ns);
            element.AppendChild(sequence);

            var newElement = mDoc.CreateElement("xs", "element", ns);
            newElement.SetAttribute("minOccurs", "0");
            newElement.SetAttribute("maxOccurs", "unbounded");
            newElement.SetAttribute("name", name);
            newElement.SetAttribute("type", type);
            sequence.AppendChild(newElement);
        }

        private List<string> GetOptionalFields(Type type)
        {
            var optionalFields = new List<string>();

            var xmlTypeAttr = TypeUtil.GetAttribute<XmlTypeAttribute>(type);
            // An XmlType name overrides the type name, so the fragment matches the complexType
            // name the serializer wrote.
            var xmlTypeName = xmlTypeAttr != null ? xmlTypeAttr.TypeName : type.Name;
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.IsInitOnly) continue;

                if (field.IsDefined(typeof(OptionalAttribute), true))
                {
                    optionalFields.Add("/xs:complexType[@name='" + xmlTypeName + "']/*/xs:element[@name='" + field.Name + "']");
                }

                if (TypeUtil.IsArray(field.FieldType))
                {
                    var valueType = field.FieldType.GetElementType();
                    if (valueType.Namespace != null && (valueType.Namespace.StartsWith("CALTAVIA") || valueType.Namespace.StartsWith("Metadata")) &&
                        valueType != type)
                    {
                        optionalFields.AddRange(GetOptionalFields(valueType));
                    }
                }
                else if (field.FieldType.IsCollection())
                {
                    var valueType = field.FieldType.GetCollectionValueType();
                    if (valueType.Namespace != null && (valueType.Namespace.StartsWith("CALTAVIA") || valueType.Namespace.StartsWith("Metadata")) &&
                        valueType != type)
                        optionalFields.AddRange(GetOptionalFields(valueType));
                }
                else if ((TypeUtil.IsClass(field.FieldType) || TypeUtil.IsValueType(field.FieldType)) && field.FieldType.Namespace != null &&
                    (field.FieldType.Namespace.StartsWith("CALTAVIA") || field.FieldType.Namespace.StartsWith("Metadata")) &&
                       field.FieldType != type)
                {
                    optionalFields.AddRange(GetOptionalFields(field.FieldType));
                }
            }

            return optionalFields;
        }

        /// <summary>
        /// Runs last in TransformXSD, so an optional field's minOccurs "0" replaces the "1" set by
        /// SequenceToAll. Only elements that already carry a minOccurs attribute are changed.
        /// </summary>
        private void ProcessOptionalElements()
        {
            var xpathList = GetOptionalFields(mType);
            foreach (var xpath in xpathList)
            {
                var nodeList = mDoc.SelectNodes("/xs:schema" + xpath, mNSManager);
                for (int i = 0; i < nodeList.Count; i += 1)
                {
                    var element = nodeList.Item(i) as XmlElement;
                    if (element != null && element.HasAttribute("minOccurs"))
                        element.SetAttribute("minOccurs", "0");
                }
            }
        }

        /// <summary>
        /// The order matters. ProcessAbstractType creates the sequences that SequenceToAll
        /// converts. SetListNodes adds its single-element wrapper sequence afterwards, so that
        /// sequence is never turned into xs:all.
        /// </summary>
        public void TransformXSD(string dist, bool isList)
        {
            ProcessAbstractType();
            SequenceToAll();
            if (isList)
                SetListNodes();
            ProcessOptionalElements();

            mDoc.Save(dist);
        }
    }
}
