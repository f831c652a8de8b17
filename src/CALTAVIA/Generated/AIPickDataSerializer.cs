/*
 * Reads and writes a pick-data record as a presence flag, the isSelf boolean and an array of pick
 * items, and Read must consume them in exactly the order Write emits them.
 */
using System.IO;
using UnityEngine;
namespace CALTAVIA.Generated
{
	public class AIPickDataSerializer : IConfigSerializer
	{
		#region IConfigSerializer Impl

		public ConfigFieldInfo[] Fields { get{ return null; } } // not implement

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Metadata.AIPickData)o);
		}

		#endregion

		public static Metadata.AIPickData Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			var d = new Metadata.AIPickData();
			// Each boolean takes one byte, so a non-null record starts with two single-byte values
			// before the array.
			d.isSelf = o.ReadBoolean();
			d.pickItems = ArrayAIPickItemSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, Metadata.AIPickData d)
		{
			o.Write(d!=null);
			if(d==null) return;
			o.Write(d.isSelf);
			ArrayAIPickItemSerializer.Write(o,d.pickItems);
		}
	}
}
