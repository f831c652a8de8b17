/*
 * Writes a ConfLuckyBoardGridChangeSituation record as a presence flag, animId, the two change
 * parameters, changeType as an Int32, id, talkId and the tip string; this class has no matching
 * Read.
 */
using System;
using System.IO;
using CALTAVIA;
namespace CALTAVIA.Generated
{
	public class ConfLuckyBoardGridChangeSituationSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfLuckyBoardGridChangeSituation d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.animId);
			o.Write(d.changeParam1);
			o.Write(d.changeParam2);
			o.Write((Int32)d.changeType);
			o.Write(d.id);
			o.Write(d.talkId);
			StringSerializer.LuaWrite(o, d.tip);
		}
	}
}
