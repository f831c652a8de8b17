/*
 * Reads and writes ConfLocalRollMsgItem records as a presence flag, then booleans and Int32
 * values, the locale string, and finally timeSpan stored as a 64-bit count. Read and Write keep
 * the same field order.
 */
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfLocalRollMsgItemSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfLocalRollMsgItem)o);
		}

		public static ConfLocalRollMsgItem Read(BinaryReader o)
		{
			bool present = o.ReadBoolean();
			if (!present) return null;
			ConfLocalRollMsgItem d = new ConfLocalRollMsgItem();
			d.chat_echo =  o.ReadBoolean();
			d.lifetime =  o.ReadInt32();
			d.locale =  StringSerializer.Read(o);
			d.param =  o.ReadInt32();
			d.priority =  o.ReadInt32();
			d.rollmsg_echo =  o.ReadBoolean();
			// The stored Int64 is multiplied by 10,000,000 to form the tick value passed in, so a
			// stored 30 becomes 300,000,000.
			d.timeSpan =  new SerializableTimeSpan(o.ReadInt64() * 10000000L);
			return d;
		}

		public static void Write(BinaryWriter o, ConfLocalRollMsgItem d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.chat_echo);
			o.Write(d.lifetime);
			StringSerializer.Write(o, d.locale);
			o.Write(d.param);
			o.Write(d.priority);
			o.Write(d.rollmsg_echo);
			// Integer division drops any remainder below 10,000,000 ticks; for example, 15,000,000
			// ticks is written as 1 and reads back as 10,000,000.
			o.Write(d.timeSpan.Ticks / 10000000L);
		}
	}
}
