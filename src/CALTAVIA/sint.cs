/*
 * Holds int and float values in a transformed form. sint stores an int XORed with
 * sconfig.SINT_KEY, and sfloat stores a float divided by 4. The implicit conversions apply and
 * undo the transform, so code that converts through them sees the plain value. Comparison,
 * hashing, ToString and XML writing all convert back first. XML reading parses the plain text and
 * stores it through the same conversion.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class sconfig
    {
        public static Int32 SINT_KEY = 0x9854FF;
    }

    public struct sint : IComparable<sint>, IEquatable<sint>, IEqualityComparer<sint>, IXmlSerializable
    {
        public int val;

        /// <summary>
        /// Stores v unchanged. Only the implicit conversion from int applies the XOR, so new
        /// sint(5) and (sint)5 hold different values.
        /// </summary>
        public sint(int v)
        {
            val = v;
        }

        public sint(sint v)
        {
            val = v.val;
        }
        /// <summary> 重写相等判断 </summary>
        public override bool Equals(System.Object obj)
        {
            return ((int)this).Equals(obj);
        }
        /// <summary> equals判断回调函数 </summary>
        public bool Equals(sint other)
        {
            // Compares stored values; XOR with one key is one-to-one, so this matches comparing
            // the plain ints.
            return val == other.val;
        }
        /// <summary>  生成Hash码 </summary>
        public override int GetHashCode()
        {
            return ((int)this).GetHashCode();
        }
        /// <summary> 重写字符串输出 </summary>
        public override string ToString()
        {
            return ((int)this).ToString();
        }
        /// <summary> 相等运算符 </summary>
        public static bool operator ==(sint id1, sint id2)
        {
            return id1.Equals(id1, id2);
        }
        /// <summary> 不等运算符 </summary>
        public static bool operator !=(sint id1, sint id2)
        {
            return !id1.Equals(id1, id2);
        }
        /// <summary> Compare比较方法 </summary>
        public int CompareTo(sint other)
        {
            int v1 = (int)this;
            int v2 = (int)other;
            return v1.CompareTo(v2);
        }
        /// <summary> equals判断回调函数 </summary>
        public bool Equals(sint x, sint y)
        {
            return x.Equals(y);
        }
        /// <summary> Hash码生成回调 </summary>
        public int GetHashCode(sint obj)
        {
            return obj.GetHashCode();
        }

        public static implicit operator sint(int v)
        {
            // Encoding and decoding use the same XOR, so (int)(sint)x returns x for every int x.
            return new sint(v ^ sconfig.SINT_KEY);
        }

        public static implicit operator int(sint v)
        {
            return v.val ^ sconfig.SINT_KEY;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            // An empty element is consumed without changing the current value.
            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (!isEmpty)
            {
                string data = reader.ReadContentAsString();
                try
                {
                    if (null != data)
                        this = (sint)int.Parse(data);
                }
                catch (OverflowException e)
                {
                    Console.Out.WriteLine(reader.Name + e.Message);
                }

                reader.ReadEndElement();
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteValue((int)this);
        }
    }

    public struct sfloat : IComparable<sfloat>, IEquatable<sfloat>, IEqualityComparer<sfloat>, IXmlSerializable
    {
        public float val;

        /// <summary>
        /// Stores v unchanged; only the implicit conversion from float divides by 4. For example,
        /// (sfloat)10f holds 2.5f, and converting back gives 10f.
        /// </summary>
        public sfloat(float v)
        {
            val = v;
        }

        public sfloat(sfloat v)
        {
            val = v.val;
        }
        /// <summary> 重写相等判断 </summary>
        public override bool Equals(System.Object obj)
        {
            return ((float)this).Equals(obj);
        }
        /// <summary> equals判断回调函数 </summary>
        public bool Equals(sfloat other)
        {
            // Compares the stored halves directly; the conversion scales both sides by the same
            // factor, so this matches comparing the plain floats.
            return val == other.val;
        }
        /// <summary>  生成Hash码 </summary>
        public override int GetHashCode()
        {
            return ((float)this).GetHashCode();
        }
        /// <summary> 重写字符串输出 </summary>
        public override string ToString()
        {
            return ((float)this).ToString();
        }
        /// <summary> 相等运算符 </summary>
        public static bool operator ==(sfloat id1, sfloat id2)
        {
            return id1.Equals(id1, id2);
        }
        /// <summary> 不等运算符 </summary>
        public static bool operator !=(sfloat id1, sfloat id2)
        {
            return !id1.Equals(id1, id2);
        }
        /// <summary> Compare比较方法 </summary>
        public int CompareTo(sfloat other)
        {
            float v1 = (float)this;
            float v2 = (float)other;
            return v1.CompareTo(v2);
        }
        /// <summary> equals判断回调函数 </summary>
        public bool Equals(sfloat x, sfloat y)
        {
            return x.Equals(y);
        }
        /// <summary> Hash码生成回调 </summary>
        public int GetHashCode(sfloat obj)
        {
            return obj.GetHashCode();
        }

        public static implicit operator sfloat(float v)
        {
            // Dividing by 4 then multiplying by 4 changes only the exponent, so normal values
            // round-trip exactly.
            return new sfloat(v / 4.0f);
        }

        public static implicit operator float(sfloat v)
        {
            return v.val * 4.0f;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (!isEmpty)
            {
                string data = reader.ReadContentAsString();
                try
                {
                    if(null != data)
                        this = (sfloat)XmlConvert.ToSingle(data);
                }
                catch (OverflowException e)
                {
                    Console.Out.WriteLine(reader.Name + e.Message);
                }

                reader.ReadEndElement();
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteValue((float)this);
        }
    }
}
