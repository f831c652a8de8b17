/*
 * Converts a TargetStateDescriptor to binary and back. It writes a presence flag, then
 * complexConditionData and conditions through their nested serializers, then targetStateType as a
 * four-byte integer.
 */
using System;
namespace CALTAVIA.Generated {
	public class TargetStateDescriptorSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.TargetStateDescriptor)o);}
		public static Metadata.TargetStateDescriptor Read(System.IO.BinaryReader o) {
			if(!o.ReadBoolean()) return null;
			Metadata.TargetStateDescriptor v = new Metadata.TargetStateDescriptor();
			// Both nested serializers read inline from the same stream. targetStateType can be
			// read correctly only after each of them has consumed exactly its own bytes.
			v.complexConditionData = ComplexConditionDataSerializer.Read(o);
			v.conditions = ListPoli_ConditionDescriptorSerializer.Read(o);
			v.targetStateType = (System.Int32)o.ReadInt32();
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Metadata.TargetStateDescriptor d) {
			o.Write(d != null);
			if(d == null) return;
			ComplexConditionDataSerializer.Write(o, d.complexConditionData);
			ListPoli_ConditionDescriptorSerializer.Write(o, d.conditions);
			o.Write(d.targetStateType);
		}
	}
}
