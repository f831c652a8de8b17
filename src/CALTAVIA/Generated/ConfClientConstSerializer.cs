/*
 * Serializes the ConfClientConst record as a presence flag followed by nine fields in name order:
 * int arrays and string arrays through their array serializers, interleaved with 4-byte float
 * timeouts.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfClientConstSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfClientConst)o); }
		public static ConfClientConst Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfClientConst d = new ConfClientConst();
			// Array fields are delegated to ArrayInt32Serializer and ArrayStringSerializer, so
			// their null and empty handling belongs to those helpers.
			d.errorInfoRetcodesWithoutFloatMessage = ArrayInt32Serializer.Read(o);
			d.logIgnoreMsgFormat = ArrayStringSerializer.Read(o);
			d.logOnceStartWith = ArrayStringSerializer.Read(o);
			// The order is case-sensitive, so loginAnswerTimeout comes after logOnceStartWith
			// because uppercase 'O' sorts before lowercase 'i'. Both sides must keep that
			// placement.
			d.loginAnswerTimeout = o.ReadSingle();
			d.protocolLogAlwaysDetailed = ArrayInt32Serializer.Read(o);
			d.protocolLogOnlyUnderVerbose = ArrayInt32Serializer.Read(o);
			d.reconnectTimeoutToPromote = o.ReadSingle();
			d.socketOpenTimeout = o.ReadSingle();
			d.taskAnswerTimeout = o.ReadSingle();
			return d;
		}
		public static void Write(BinaryWriter o, ConfClientConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayInt32Serializer.Write(o, d.errorInfoRetcodesWithoutFloatMessage);
			ArrayStringSerializer.Write(o, d.logIgnoreMsgFormat);
			ArrayStringSerializer.Write(o, d.logOnceStartWith);
			o.Write(d.loginAnswerTimeout);
			ArrayInt32Serializer.Write(o, d.protocolLogAlwaysDetailed);
			ArrayInt32Serializer.Write(o, d.protocolLogOnlyUnderVerbose);
			// The three timeouts after the int arrays are consecutive floats, 12 bytes in total.
			o.Write(d.reconnectTimeoutToPromote);
			o.Write(d.socketOpenTimeout);
			o.Write(d.taskAnswerTimeout);
		}
	}
}
