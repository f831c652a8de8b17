/*
 * Stores ConfShopConst.ShopType arrays as a presence flag, an Int32 count, then each value's Int32
 * number. LuaWrite and Write have identical bodies, so Read accepts the bytes from either.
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
	public class ArrayShopTypeSerializer : IConfigSerializer
	{
		/// <summary>
		/// Passing null writes only false, while an empty array writes true and 0, which Read turns
		/// back into an empty array rather than null.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfShopConst.ShopType[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				o.Write((int)d[i]);
			}
		}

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
			Write(writer, (ConfShopConst.ShopType[])o);
		}



		public static ConfShopConst.ShopType[] Read(BinaryReader o)
		{			
			if (!o.ReadBoolean()) return null;

			ConfShopConst.ShopType[] a = null;

			int __array_length = o.ReadInt32();
			a = new ConfShopConst.ShopType[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				// The stored number is cast without validation, so values with no named member
				// pass through.
				a[i] = (ConfShopConst.ShopType)o.ReadInt32();
			}
			return a;
		}

		public static void Write(BinaryWriter o, ConfShopConst.ShopType[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				o.Write((int)d[i]);
			}
		}
	}
}
