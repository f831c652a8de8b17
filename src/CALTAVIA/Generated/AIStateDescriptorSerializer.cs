/*
 * Serializes one AI state behind a leading presence flag: its actor data list, in-fight flag,
 * template type, raw state type, target-state list and text, in name order. List and string
 * payloads go to their own serializers, which are called in the same sequence on both sides.
 */
using System.IO;
using UnityEngine;
namespace CALTAVIA.Generated
{
	public class AIStateDescriptorSerializer : IConfigSerializer
	{
		#region IConfigSerializer Impl

		public ConfigFieldInfo[] Fields { get{ return null; } } // not implement

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Metadata.AIStateDescriptor)o);
		}

		#endregion

		public static Metadata.AIStateDescriptor Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			var d = new Metadata.AIStateDescriptor();
			d.actorData = ListActorDataSerializer.Read(o);
			d.inFight = o.ReadBoolean();
			d.stateTemplateType = (Metadata.AIStateTemplateType)o.ReadInt32();
			// stateType is a plain Int32, unlike stateTemplateType, which is cast to and from an
			// enum.
			d.stateType = o.ReadInt32();
			d.targetStates = ListTargetStateDescriptorSerializer.Read(o);
			d.text = StringSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, Metadata.AIStateDescriptor d)
		{
			o.Write(d!=null);
			if(d==null) return;
			ListActorDataSerializer.Write(o,d.actorData);
			o.Write(d.inFight);
			o.Write((int)d.stateTemplateType);
			o.Write(d.stateType);
			ListTargetStateDescriptorSerializer.Write(o,d.targetStates);
			StringSerializer.Write(o,d.text);
		}
	}
}
