using CALTAVIA;
using CALTAVIA.Generated;
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfShareTaskSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfShareTask d)
		{
			#if !UNITY_EDITOR && UNITY_IOS
			o.Write (d != null);
			if (d == null) return;
			StringSerializer.LuaWrite(o, d.locale);
			o.Write (d.order);
			StringSerializer.LuaWrite(o, d.spritebg);
			o.Write (d.taskid);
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
			 Write (writer, (ConfShareTask)o);
		}
		
		public static ConfShareTask Read(BinaryReader o)
		{
			bool __v = o.ReadBoolean ();
			if (!__v) return null;
			var d = new ConfShareTask();
			d.locale = StringSerializer.Read(o);
			d.order = o.ReadInt32();
			d.spritebg = StringSerializer.Read(o);
			d.taskid = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfShareTask d)
		{
			o.Write (d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.locale);
			o.Write (d.order);
			StringSerializer.Write(o, d.spritebg);
			o.Write (d.taskid);
		}
	}
}
