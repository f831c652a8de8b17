/*
 * Writes and reads Metadata.SettingValue arrays as a presence byte, an Int32 length and the
 * elements in index order via SettingValueSerializer. The interface methods only cast and
 * delegate, so the static pair defines the format.
 */
using System.IO;
using Anim;
using Anim.Config;
using CALTAVIA;
using CALTAVIA.Generated;
using LANRAREL;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ArraySettingValueSerializer : IConfigSerializer
	{
		/// <summary>
		/// Returns null, so this array serializer exposes no named fields.
		/// </summary>
		public ConfigFieldInfo[] Fields
		{
			get { return null; }
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Metadata.SettingValue[])o);
		}



		public static Metadata.SettingValue[] Read(BinaryReader o)
		{			
			if (!o.ReadBoolean()) return null;

			Metadata.SettingValue[] a = null;

			int __array_length = o.ReadInt32();
			// A negative stored count makes array creation throw OverflowException before any
			// element is read.
			a = new Metadata.SettingValue[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				a[i] = SettingValueSerializer.Read(o);
			}
			return a;
		}

		public static void Write(BinaryWriter o, Metadata.SettingValue[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				SettingValueSerializer.Write(o, d[i]);
			}
		}
	}
}
