/*
 * Holds a resizable byte buffer whose live bytes are buffer[0..count). Growth, copying, insertion
 * and erasure all go through reserve, which keeps bytes past count out of every copy. Text
 * conversions use a process-wide charset name that setDefaultCharset changes for all instances at
 * once. The wrap factories adopt the caller's array itself, without copying it. Comparison,
 * equality and hashing all look only at the live bytes, so two buffers with different capacities
 * but the same contents are equal.
 */
using System;
using System.Text;

namespace LANRAREL.Common
{
	/// <summary>
	/// A growable byte buffer: the bytes in use are buffer[0..count), capacity is buffer.Length.
	/// </summary>
	public class Octets : ICloneable, IComparable<Octets>
	{
		/// <summary>
		/// This is shared by every instance, and it is looked up by name on each conversion.
		/// </summary>
		private static string defaultCharset = "UTF-8";

		internal byte[] buffer;
		internal int count;

		public Octets()
		{
			buffer = new byte[0];
		}

		/// <summary>
		/// Allocates a capacity of size bytes while count stays 0, so the buffer starts empty.
		/// </summary>
		public Octets(int size)
		{
			buffer = new byte[size];
		}

		public Octets(byte[] data)
		{
			buffer = new byte[0];
			if (data != null)
				replace(data, 0, data.Length);
		}

		public Octets(Octets o)
		{
			buffer = new byte[0];
			replace(o);
		}

		/// <summary>
		/// The text in the default charset.
		/// </summary>
		public Octets(string s)
		{
			buffer = new byte[0];
			replace(Encoding.GetEncoding(defaultCharset).GetBytes(s));
		}

		/// <summary>
		/// A copy of size bytes from pos.
		/// </summary>
		public Octets(byte[] data, int pos, int size)
		{
			buffer = new byte[0];
			replace(data, pos, size);
		}

		public Octets(Octets o, int pos, int size)
		{
			buffer = new byte[0];
			replace(o, pos, size);
		}

		/// <summary>
		/// The array is adopted, not copied, so writes through either side show in both until a
		/// reserve replaces the array. Nothing checks that size is within data.Length.
		/// </summary>
		public static Octets wrap(byte[] data, int size)
		{
			Octets o = new Octets();
			o.buffer = data;
			o.count = size;
			return o;
		}

		public static Octets wrap(byte[] data)
		{
			return wrap(data, data.Length);
		}

		public static Octets wrap(string s, string charset)
		{
			return wrap(Encoding.GetEncoding(charset).GetBytes(s));
		}

		public static void setDefaultCharset(string charset)
		{
			defaultCharset = charset;
		}

		internal static Encoding DefaultEncoding
		{
			get { return Encoding.GetEncoding(defaultCharset); }
		}

		/// <summary>
		/// Capacity starts at max(16, current length) and doubles until it covers size. For
		/// example, length 0 and size 5 give 16, and length 16 and size 40 go 32, then 64. Only the
		/// first count bytes carry over, and capacity never shrinks.
		/// </summary>
		public Octets reserve(int size)
		{
			if (size > buffer.Length)
			{
				int cap = Math.Max(16, buffer.Length);
				while (cap < size)
					cap <<= 1;
				byte[] tmp = new byte[cap];
				Buffer.BlockCopy(buffer, 0, tmp, 0, count);
				buffer = tmp;
			}
			return this;
		}

		public Octets resize(int size)
		{
			reserve(size);
			// Growing zero-fills the new tail, because a reserved array can still hold stale bytes
			// past count from earlier use.
			if (size > count)
				Array.Clear(buffer, count, size - count);
			count = size;
			return this;
		}

		public int size()
		{
			return count;
		}

		public int capacity()
		{
			return buffer.Length;
		}

		public Octets clear()
		{
			count = 0;
			return this;
		}

		/// <summary>
		/// Exchanges storage and counts without copying any bytes.
		/// </summary>
		public Octets swap(Octets o)
		{
			byte[] b = buffer;
			int c = count;
			buffer = o.buffer;
			count = o.count;
			o.buffer = b;
			o.count = c;
			return this;
		}

		public Octets push_back(byte b)
		{
			reserve(count + 1);
			buffer[count++] = b;
			return this;
		}

		public Octets erase(int from, int to)
		{
			Buffer.BlockCopy(buffer, to, buffer, from, count - to);
			count -= to - from;
			return this;
		}

		public Octets insert(int from, byte[] data, int pos, int size)
		{
			reserve(count + size);
			// The tail is shifted up first, which opens a gap of size bytes at from before the new
			// data is copied into it.
			Buffer.BlockCopy(buffer, from, buffer, from + size, count - from);
			Buffer.BlockCopy(data, pos, buffer, from, size);
			count += size;
			return this;
		}

		public Octets insert(int from, Octets data, int pos, int size)
		{
			return insert(from, data.buffer, pos, size);
		}

		public Octets insert(int from, byte[] data)
		{
			return insert(from, data, 0, data.Length);
		}

		public Octets insert(int from, Octets data)
		{
			return insert(from, data.buffer, 0, data.count);
		}

		/// <summary>
		/// Overwrites from index 0 and sets count to size, dropping any previous contents.
		/// </summary>
		public Octets replace(byte[] data, int pos, int size)
		{
			reserve(size);
			Buffer.BlockCopy(data, pos, buffer, 0, size);
			count = size;
			return this;
		}

		public Octets replace(Octets data, int pos, int size)
		{
			return replace(data.buffer, pos, size);
		}

		public Octets replace(byte[] data)
		{
			return replace(data, 0, data.Length);
		}

		public Octets replace(Octets data)
		{
			return replace(data.buffer, 0, data.count);
		}

		public unsafe Octets replace(byte* data, int size)
		{
			reserve(size);
			for (int i = 0; i < size; i++)
				buffer[i] = data[i];
			count = size;
			return this;
		}

		public virtual object Clone()
		{
			return new Octets(this);
		}

		public int CompareTo(Octets o)
		{
			// This is a lexicographic comparison of unsigned bytes, and when one buffer is a
			// prefix of the other the shorter one is smaller. For example, [01 02] against [01 02
			// 03] gives 2 - 3 = -1, and [ff] against [01] gives 254.
			int n = Math.Min(count, o.count);
			for (int i = 0; i < n; i++)
			{
				if (buffer[i] != o.buffer[i])
					return buffer[i] - o.buffer[i];
			}
			return count - o.count;
		}

		public int CompareTo(object o)
		{
			return CompareTo((Octets)o);
		}

		public override bool Equals(object o)
		{
			return o is Octets && CompareTo((Octets)o) == 0;
		}

		public override int GetHashCode()
		{
			// Seeded with count, then h = h*31 + byte over the live bytes only. This matches
			// Equals, which also ignores capacity.
			int h = count;
			for (int i = 0; i < count; i++)
				h = h * 31 + buffer[i];
			return h;
		}

		public override string ToString()
		{
			return AppendTo(new StringBuilder()).ToString();
		}

		/// <summary>
		/// Writes the bytes as hex, e.g. [0a ff].
		/// </summary>
		public StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append('[');
			for (int i = 0; i < count; i++)
			{
				if (i != 0)
					sb.Append(' ');
				sb.Append(buffer[i].ToString("x2"));
			}
			return sb.Append(']');
		}

		public string dump()
		{
			return ToString();
		}

		/// <summary>
		/// Writes each argument's bytes (default charset) as hex, one a line.
		/// </summary>
		public static void main(string[] args)
		{
			foreach (string s in args)
				Console.WriteLine(new Octets(s).dump());
		}

		public byte[] getBytes()
		{
			return getBytes(0, count);
		}

		public byte[] getBytes(int pos, int size)
		{
			byte[] b = new byte[size];
			Buffer.BlockCopy(buffer, pos, b, 0, size);
			return b;
		}

		/// <summary>
		/// Returns the backing array itself, which may be longer than size(). Only the first size()
		/// bytes are meaningful.
		/// </summary>
		public byte[] array()
		{
			return buffer;
		}

		public byte getByte(int pos)
		{
			return buffer[pos];
		}

		public void setByte(int pos, byte b)
		{
			buffer[pos] = b;
		}

		public string getString()
		{
			return getString(0, count, defaultCharset);
		}

		public string getString(string charset)
		{
			return getString(0, count, charset);
		}

		public string getString(int pos, int size)
		{
			return getString(pos, size, defaultCharset);
		}

		public string getString(int pos, int size, string charset)
		{
			return Encoding.GetEncoding(charset).GetString(buffer, pos, size);
		}

		public string getUTF8String()
		{
			return getString(0, count, "UTF-8");
		}

		public Octets setString(string s)
		{
			return replace(DefaultEncoding.GetBytes(s));
		}
	}
}
