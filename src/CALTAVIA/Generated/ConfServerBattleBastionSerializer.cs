using CALTAVIA;
using CALTAVIA.Generated;
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfServerBattleBastionSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfServerBattleBastion d)
		{
			#if !UNITY_EDITOR && UNITY_IOS
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.base_durability_damage);
			o.Write (d.id);
			o.Write (d.min_rank);
			StringSerializer.LuaWrite(o, d.name);
			o.Write (d.quality);
			o.Write (d.win_durability_damage);
			#endif
		}
		
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read (reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			 Write (writer, (ConfServerBattleBastion)o);
		}
		
		public static ConfServerBattleBastion Read(BinaryReader o)
		{
			bool __v = o.ReadBoolean ();
			if (!__v) return null;
			var d = new ConfServerBattleBastion();
			d.base_durability_damage = o.ReadInt32();
			d.id = o.ReadInt32();
			d.min_rank = o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.quality = o.ReadInt32();
			d.win_durability_damage = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfServerBattleBastion d)
		{
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.base_durability_damage);
			o.Write (d.id);
			o.Write (d.min_rank);
			StringSerializer.Write(o, d.name);
			o.Write (d.quality);
			o.Write (d.win_durability_damage);
		}
	}
}
