/*
 * Writes a ConfLuckyBoardBonus record as a presence flag, the framePath string, quality and the
 * specialIcon string; this class has no reader.
 */
using System.IO;
using CALTAVIA;
namespace CALTAVIA.Generated
{
	public class ConfLuckyBoardBonusSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfLuckyBoardBonus d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.LuaWrite(o, d.framePath);
			o.Write(d.quality);
			StringSerializer.LuaWrite(o, d.specialIcon);
		}
	}
}
