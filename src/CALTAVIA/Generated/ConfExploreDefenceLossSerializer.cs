/*
 * Reads and writes a ConfExploreDefenceLoss record: presence flag, id, an array of range-loss
 * parameters, then the player_money_amount range.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfExploreDefenceLossSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfExploreDefenceLoss)o);
		}
		
		public static ConfExploreDefenceLoss Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfExploreDefenceLoss d = new ConfExploreDefenceLoss();
			d.id = o.ReadInt32();
			// The losses array is handled by its own array serializer, and the range that follows
			// is read from wherever that serializer leaves the stream.
			d.losses = ArrayConfExploreDefenceLoss_ConfRangeLossParamSerializer.Read(o);
			d.player_money_amount = RangeSerializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfExploreDefenceLoss d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.id);
			ArrayConfExploreDefenceLoss_ConfRangeLossParamSerializer.Write(o, d.losses);
			RangeSerializer.Write(o, d.player_money_amount);
		}
	}
}
