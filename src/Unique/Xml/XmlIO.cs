/*
 * Reads and writes typed values as child elements of an XML element, one child per key. Scalars go
 * in the child's inner text, while colors, vectors and quaternions go in R G B A or X Y Z W
 * attributes on the child. Each import reads the first direct child with that name and returns a
 * default when there is none. Each export appends a new child without checking, so writing a key
 * twice makes duplicates and import reads the first. Numbers are written with ToString and read
 * with Parse, both in the current culture's format.
 */
using CALTAVIA;
using UnityEngine;
using CALTAVIA.Unity;
using System.Xml;
using Client;

namespace Unique.Xml
{
    public static class XmlIO
    {
        /// <summary>
        /// 属性导入
        /// </summary>
        public static string ImportStringAttribute(XmlElement parent, string key)
        {
            // The indexer gives the first direct child element named key, or null.
            XmlElement element = parent[key];
            if (element != null)
            {
                // Text is returned as stored, without trimming.
                return element.InnerText;
            }
            return string.Empty;
        }
        public static bool ImportBooleanAttribute(XmlElement parent, string key)
        {
            XmlElement element = parent[key];
            if (element != null)
            {
                // bool.Parse ignores case, so the True and False written by the bool export read
                // back; any other text throws.
                return bool.Parse(element.InnerText);
            }
            return false;
        }
        public static int ImportInt32Attribute(XmlElement parent, string key)
        {
            XmlElement element = parent[key];
            if (element != null)
            {
                // Malformed or out-of-range text throws instead of falling back to 0.
                return int.Parse(element.InnerText);
            }
            return 0;
        }
        public static long ImportInt64Attribute(XmlElement parent, string key)
        {
            XmlElement element = parent[key];
            if (element != null)
            {
                return long.Parse(element.InnerText);
            }
            return 0;
        }
        /// <summary>
        /// The only import with a caller-chosen default, which applies only when the child is
        /// absent.
        /// </summary>
        public static float ImportSingleAttribute(XmlElement parent, string key, float defaultValue = 0)
        {
            XmlElement element = parent[key];
            if (element != null)
            {
                return float.Parse(element.InnerText);
            }
            return defaultValue;
        }
        public static FFColor ImportColorAttribute(XmlElement parent, string key)
        {
            // An absent child gives opaque white rather than zeros.
            FFColor value = FFColor.white;
            XmlElement element = parent[key];
            if (element != null)
            {
                // A missing attribute reads as an empty string, which float.Parse rejects, so all
                // four channels must be present.
                value.r = float.Parse(element.GetAttribute("R"));
                value.g = float.Parse(element.GetAttribute("G"));
                value.b = float.Parse(element.GetAttribute("B"));
                value.a = float.Parse(element.GetAttribute("A"));
            }
            return value;
        }

        public static FFVector2 ImportVector2Attribute(XmlElement parent, string key)
        {
            // An absent child gives zero.
            FFVector2 value = FFVector2.zero;
            XmlElement element = parent[key];
            if (element != null)
            {
                value.x = float.Parse(element.GetAttribute("X"));
                value.y = float.Parse(element.GetAttribute("Y"));
            }
            return value;
        }

        public static FFVector3 ImportVector3Attribute(XmlElement parent, string key)
        {
            FFVector3 value = FFVector3.zero;
            XmlElement element = parent[key];
            if (element != null)
            {
                value.x = float.Parse(element.GetAttribute("X"));
                value.y = float.Parse(element.GetAttribute("Y"));
                value.z = float.Parse(element.GetAttribute("Z"));
            }
            return value;
        }

        public static FFQuaternion ImportQuaternionAttribute(XmlElement parent, string key)
        {
            // An absent child gives identity; components are taken as stored, without normalizing.
            FFQuaternion value = FFQuaternion.identity;
            XmlElement element = parent[key];
            if (element != null)
            {
                value.x = float.Parse(element.GetAttribute("X"));
                value.y = float.Parse(element.GetAttribute("Y"));
                value.z = float.Parse(element.GetAttribute("Z"));
                value.w = float.Parse(element.GetAttribute("W"));
            }
            return value;
        }
        /// <summary>
        /// 属性导出
        /// </summary>
        public static void ExportAttribute(XmlDocument doc, XmlElement parent, string key, string value, bool i18n = false)
        {
            XmlElement element = doc.CreateElement(key);
            if (i18n)
            {
                // Only this string overload can add the i18n marker; the typed overloads never set
                // it.
                element.SetAttribute("i18n", "true");
            }
            element.InnerText = value;
            parent.AppendChild(element);
        }
        public static void ExportAttribute(XmlDocument doc, XmlElement parent, string key, bool value)
        {
            // Written as True or False.
            ExportAttribute(doc, parent, key, value.ToString());
        }
        public static void ExportAttribute(XmlDocument doc, XmlElement parent, string key, int value)
        {
            ExportAttribute(doc, parent, key, value.ToString());
        }
        public static void ExportAttribute(XmlDocument doc, XmlElement parent, string key, long value)
        {
            ExportAttribute(doc, parent, key, value.ToString());
        }
        public static void ExportAttribute(XmlDocument doc, XmlElement parent, string key, float value)
        {
            ExportAttribute(doc, parent, key, value.ToString());
        }
        public static void ExportAttribute(XmlDocument doc, XmlElement parent, string key, FFColor value)
        {
            XmlElement element = doc.CreateElement(key);
            // These attribute names match what ImportColorAttribute reads, so a written color
            // reads back.
            element.SetAttribute("R", value.r.ToString());
            element.SetAttribute("G", value.g.ToString());
            element.SetAttribute("B", value.b.ToString());
            element.SetAttribute("A", value.a.ToString());
            parent.AppendChild(element);
        }
        public static void ExportAttribute(XmlDocument doc, XmlElement parent, string key, FFVector2 value)
        {
            XmlElement element = doc.CreateElement(key);
            element.SetAttribute("X", value.x.ToString());
            element.SetAttribute("Y", value.y.ToString());
            parent.AppendChild(element);
        }
        public static void ExportAttribute(XmlDocument doc, XmlElement parent, string key, FFVector3 value)
        {
            // Same X Y Z layout that ImportVector3Attribute reads.
            XmlElement element = doc.CreateElement(key);
            element.SetAttribute("X", value.x.ToString());
            element.SetAttribute("Y", value.y.ToString());
            element.SetAttribute("Z", value.z.ToString());
            parent.AppendChild(element);
        }
        public static void ExportAttribute(XmlDocument doc, XmlElement parent, string key, FFQuaternion value)
        {
            XmlElement element = doc.CreateElement(key);
            // Same X Y Z W layout that ImportQuaternionAttribute reads.
            element.SetAttribute("X", value.x.ToString());
            element.SetAttribute("Y", value.y.ToString());
            element.SetAttribute("Z", value.z.ToString());
            element.SetAttribute("W", value.w.ToString());
            parent.AppendChild(element);
        }
    }
}
