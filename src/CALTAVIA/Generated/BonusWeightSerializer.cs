/*
 * Writes a BonusWeight as a presence flag, then its bonus through ConfBonusSerializer.LuaWrite,
 * then its weight.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class BonusWeightSerializer
	{
		public static void LuaWrite(BinaryWriter o, BonusWeight d)
		{
			o.Write(d != null);
			if(d == null)
				return;
			ConfBonusSerializer.LuaWrite(o, d.bonus);
			o.Write(d.weight);
		}
	}
}
