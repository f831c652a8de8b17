/*
 * Writes a ConfLuhanWhisper record as a presence flag, the bgvs string array, friendly, and the
 * sentences string array.
 */
using System.IO;
using CALTAVIA;
namespace CALTAVIA.Generated
{
	public class ConfLuhanWhisperSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfLuhanWhisper d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayStringSerializer.LuaWrite(o, d.bgvs);
			o.Write(d.friendly);
			ArrayStringSerializer.LuaWrite(o, d.sentences);
		}
	}
}
