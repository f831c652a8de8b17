/*
 * Writes a ConfLuckyBoardGridBonusChangeSituation record as a presence flag, the two change
 * parameters, changeType cast to Int32, and then id.
 */
using System;
using System.IO;
using CALTAVIA;
namespace CALTAVIA.Generated
{
	public class ConfLuckyBoardGridBonusChangeSituationSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfLuckyBoardGridBonusChangeSituation d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.changeParam1);
			o.Write(d.changeParam2);
			o.Write((Int32)d.changeType);
			o.Write(d.id);
		}
	}
}
