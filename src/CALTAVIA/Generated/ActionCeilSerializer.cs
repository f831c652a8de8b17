/*
 * Stores a key/value pair as a presence flag, the Int32 key, then the string value through
 * StringSerializer.
 */
using System.IO;
using UnityEngine;
namespace CALTAVIA.Generated
{
	public class ActionCeilSerializer : IConfigSerializer
	{
		#region IConfigSerializer Impl

		public ConfigFieldInfo[] Fields { get{ return null; } } // not implement

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ActionCeil)o);
		}

		#endregion

		public static ActionCeil Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			var d = new ActionCeil();
			// Five bytes come before the string in a non-null entry: one for the flag and four for
			// the key.
			d.key = o.ReadInt32();
			d.value = StringSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ActionCeil d)
		{
			o.Write(d!=null);
			if(d==null) return;
			o.Write(d.key);
			StringSerializer.Write(o,d.value);
		}
	}
}
