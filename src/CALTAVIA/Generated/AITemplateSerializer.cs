/*
 * Writes a full AI template after one presence flag: the blackboard data list, then the AI
 * descriptor with its normal and special sub state machines, then id and text.
 */
using System.IO;
using UnityEngine;
namespace CALTAVIA.Generated
{
	public class AITemplateSerializer : IConfigSerializer
	{
		#region IConfigSerializer Impl

		public ConfigFieldInfo[] Fields { get{ return null; } } // not implement

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Metadata.AITemplate)o);
		}

		#endregion

		public static Metadata.AITemplate Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			var d = new Metadata.AITemplate();
			d.blackBoardDatas = ListBlackBoardDataSerializer.Read(o);
			d.descriptor = AIDescriptorSerializer.Read(o);
			// The id comes after the nested descriptor, so a reader cannot reach it without first
			// walking the whole descriptor tree.
			d.id = o.ReadInt32();
			d.text = StringSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, Metadata.AITemplate d)
		{
			o.Write(d!=null);
			if(d==null) return;
			ListBlackBoardDataSerializer.Write(o,d.blackBoardDatas);
			AIDescriptorSerializer.Write(o,d.descriptor);
			o.Write(d.id);
			StringSerializer.Write(o,d.text);
		}
	}
}
