/*
 * Serializes Metadata.SceneDecoration arrays with a leading presence flag and Int32 count, and
 * leaves each element's bytes to SceneDecorationSerializer in index order. This layer stores no
 * per-element size, so writer and reader must agree on the order.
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
	public class ArraySceneDecorationSerializer : IConfigSerializer
	{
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
			Write(writer, (Metadata.SceneDecoration[])o);
		}



		public static Metadata.SceneDecoration[] Read(BinaryReader o)
		{			
			if (!o.ReadBoolean()) return null;

			Metadata.SceneDecoration[] a = null;

			int __array_length = o.ReadInt32();
			a = new Metadata.SceneDecoration[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				a[i] = SceneDecorationSerializer.Read(o);
			}
			return a;
		}

		public static void Write(BinaryWriter o, Metadata.SceneDecoration[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				// Each element goes to SceneDecorationSerializer as is, including null entries,
				// and that serializer decides what is written for them.
				SceneDecorationSerializer.Write(o, d[i]);
			}
		}
	}
}
