using CALTAVIA;
using CALTAVIA.Generated;
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfShareLuHanAnimSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfShareLuHanAnim d)
		{
			#if !UNITY_EDITOR && UNITY_IOS
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.anim_id_female);
			o.Write (d.anim_id_male);
			o.Write (d.id);
			o.Write (d.min_impression);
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
			 Write (writer, (ConfShareLuHanAnim)o);
		}
		
		public static ConfShareLuHanAnim Read(BinaryReader o)
		{
			bool __v = o.ReadBoolean ();
			if (!__v) return null;
			var d = new ConfShareLuHanAnim();
			d.anim_id_female = o.ReadInt32();
			d.anim_id_male = o.ReadInt32();
			d.id = o.ReadInt32();
			d.min_impression = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfShareLuHanAnim d)
		{
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.anim_id_female);
			o.Write (d.anim_id_male);
			o.Write (d.id);
			o.Write (d.min_impression);
		}
	}
}
