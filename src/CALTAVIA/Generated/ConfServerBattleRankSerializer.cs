using CALTAVIA;
using CALTAVIA.Generated;
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfServerBattleRankSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfServerBattleRank d)
		{
			#if !UNITY_EDITOR && UNITY_IOS
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.durability);
			o.Write (d.id);
			ArrayConfBonusSerializer.LuaWrite(o, d.lose_awards);
			o.Write (d.min_rank);
			ArrayConfBonusSerializer.LuaWrite(o, d.win_awards);
			#endif
		}
	}
}
