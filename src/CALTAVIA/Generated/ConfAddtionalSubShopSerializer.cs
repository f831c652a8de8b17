/*
 * Stores an additional sub-shop mapping as a presence flag, its id, the main shop id and an Int32
 * array of sub shop ids.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfAddtionalSubShopSerializer : IConfigSerializer
{

	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}

	object IConfigSerializer.Read (BinaryReader reader)
	{
	    return Read (reader);
	}

	void IConfigSerializer.Write (BinaryWriter writer, object o)
	{
	   Write(writer, (ConfAddtionalSubShop)o);
	}

	public static ConfAddtionalSubShop Read(System.IO.BinaryReader o)
	{
		if(!o.ReadBoolean())
			return null;
			ConfAddtionalSubShop a = new ConfAddtionalSubShop();
			a.id = o.ReadInt32();
			a.main_shop_id = o.ReadInt32();
			// The id array comes last, after two four-byte integers, so it is the only part of
			// this record whose size depends on its contents.
			a.sub_addtional_shop_ids = ArrayInt32Serializer.Read(o);
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, ConfAddtionalSubShop d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		o.Write(d.id);
		o.Write(d.main_shop_id);
		ArrayInt32Serializer.Write(o, d.sub_addtional_shop_ids);
	}
}
}
