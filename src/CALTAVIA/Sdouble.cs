/*
 * Wraps a double in a struct that stores one quarter of the value. Implicit conversions go both
 * ways, and the struct provides equality, ordering, hashing and XML serialization. Equality
 * compares the stored fields directly. Hashing, ToString, comparison and XML output work on the
 * converted double.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
	public struct sdouble : IComparable<sdouble>, IEquatable<sdouble>, IEqualityComparer<sdouble>, IXmlSerializable 
	{
		public double val;

		public sdouble(double v) { val = v; }
		public sdouble(sdouble v) { val = v.val; }
		public override bool Equals(object obj)
		{
			// Non-sdouble objects are compared with the converted double; for example, a boxed
			// 10.0 equals an sdouble made from 10.0.
			return obj is sdouble ? Equals((sdouble)obj) : ((double)this).Equals(obj);
		}
		public bool Equals(sdouble other)
		{
			return val == other.val;
		}
		public override int GetHashCode()
		{
			return ((double)this).GetHashCode();
		}

		public override string ToString()
		{
			return ((double)this).ToString();
		}
		/// <summary>
		/// Both operators call the IEqualityComparer overload on the left operand, which just
		/// compares the stored values.
		/// </summary>
		public static bool operator ==(sdouble id1, sdouble id2)
		{
			return id1.Equals(id1, id2);
		}
		public static bool operator !=(sdouble id1, sdouble id2)
		{
			return !id1.Equals(id1, id2);
		}

		public int CompareTo(sdouble other)
		{
			double id1 = this;
			double id2 = other;
			return id1.CompareTo(id2);
		}

		public bool Equals(sdouble x, sdouble y)
		{
			return x.Equals(y);
		}

		public int GetHashCode(sdouble obj)
		{
			return obj.GetHashCode();
		}

		/// <summary>
		/// Conversion divides by 4 on the way in and multiplies by 4 on the way out; for example,
		/// 10.0 is stored as 2.5 and read back as 10.0.
		/// </summary>
		public static implicit operator sdouble(double v)
		{
			return new sdouble(v / 4d);
		}

		public static implicit operator double(sdouble v)
		{
			return v.val * 4d;
		}

		public XmlSchema GetSchema()
		{
			return null;

		}
		/// <summary>
		/// An empty element leaves the value unchanged. Otherwise the text is parsed with the
		/// invariant culture and stored through the implicit conversion. An OverflowException is
		/// printed to the console and also leaves the value unchanged. The end element is read only
		/// for non-empty elements.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{
			reader.MoveToContent();
			bool isEmptyElement = reader.IsEmptyElement;
			reader.ReadStartElement();

			if (!isEmptyElement)
			{
				string content = reader.ReadContentAsString();
				try
				{

					if (content != null)
						this = (sdouble)double.Parse(content, System.Globalization.CultureInfo.InvariantCulture);
				}
				catch (System.OverflowException e)
				{
					System.Console.Out.WriteLine(reader.Name + e.Message);
				}

				reader.ReadEndElement();
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			// Writes the converted double, so the XML holds the full value rather than the stored
			// quarter.
			writer.WriteValue((double)this);
		}
	}
}
