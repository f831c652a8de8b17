/*
 * Serializes a gift's batch stop condition as a presence flag followed by three four-byte
 * integers: key, the type enum as Int32, and value. Read returns null on a false flag and
 * otherwise reads the three values in the order Write emits them. LuaWrite writes exactly the same
 * bytes as Write.
 */
namespace CALTAVIA.Generated
{
	using System;
	using System.IO;

	public class ConfItemGift_BatchStopConditionSerializer : IConfigSerializer
	{
		public static void LuaWrite(System.IO.BinaryWriter o, ConfItemGift.BatchStopCondition d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			o.Write(d.key);
			o.Write((Int32)d.type);
			o.Write(d.value);
		}
		
		public ConfigFieldInfo[] Fields
		{
			get {return null;}
		}
		
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ConfItemGift.BatchStopCondition)o);
		}
		
		public static ConfItemGift.BatchStopCondition Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfItemGift.BatchStopCondition d =new ConfItemGift.BatchStopCondition();
			d.key = o.ReadInt32();
			// Any Int32 is accepted here as a BatchStopType, whether or not it names a member.
			d.type = (ConfItemGift.BatchStopType)o.ReadInt32();
			d.value = o.ReadInt32();
			return d;
		}
		
		public static void Write(System.IO.BinaryWriter o, ConfItemGift.BatchStopCondition d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			o.Write(d.key);
			o.Write((Int32)d.type);
			o.Write(d.value);
		}
	}
}
