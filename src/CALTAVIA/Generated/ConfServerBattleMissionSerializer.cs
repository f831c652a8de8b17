using CALTAVIA;
using CALTAVIA.Generated;
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfServerBattleMissionSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfServerBattleMission d)
		{
			#if !UNITY_EDITOR && UNITY_IOS
			o.Write (d != null);
			if (d == null) return;
			ArrayInt32Serializer.LuaWrite(o, d.arguments);
			ArrayConfBonusSerializer.LuaWrite(o, d.awards);
			StringSerializer.LuaWrite(o, d.desc);
			o.Write (d.id);
			o.Write ((int)d.type);
			#endif
		}
	}
}
