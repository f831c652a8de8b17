/*
 * Converts a ConfRangeLossParam entry nested in ConfExploreDefenceLoss: presence flag, an
 * interval_difference range, then loss_param as a four-byte Single.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfExploreDefenceLoss_ConfRangeLossParamSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfExploreDefenceLoss.ConfRangeLossParam)o);
		}
		
		public static ConfExploreDefenceLoss.ConfRangeLossParam Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfExploreDefenceLoss.ConfRangeLossParam d = new ConfExploreDefenceLoss.ConfRangeLossParam();
			// The range comes first here, so the position of loss_param depends on how many bytes
			// RangeSerializer reads.
			d.interval_difference = RangeSerializer.Read(o);
			d.loss_param = o.ReadSingle();
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfExploreDefenceLoss.ConfRangeLossParam d)
		{
			o.Write(d != null);
			// Returning right after the false flag keeps Write in step with Read's early null
			// return.
			if (d == null) return;
			RangeSerializer.Write(o, d.interval_difference);
			o.Write(d.loss_param);
		}
	}
}
