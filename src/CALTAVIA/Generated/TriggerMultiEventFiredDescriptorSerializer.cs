/*
 * Converts TriggerMultiEventFiredDescriptor to and from the stream: a presence flag, then
 * completeWhenError, events via ListEventDataSerializer, expectResult, id and op, in field-name
 * order. The static Read and Write do the work, and the interface members forward to them.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class TriggerMultiEventFiredDescriptorSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (TriggerMultiEventFiredDescriptor)o);
		}
		public static TriggerMultiEventFiredDescriptor Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			TriggerMultiEventFiredDescriptor d = new TriggerMultiEventFiredDescriptor();
			d.completeWhenError = o.ReadBoolean ();
			d.events = ListEventDataSerializer.Read (o);
			d.expectResult = o.ReadBoolean ();
			d.id = o.ReadInt32 ();
			// op is stored as its Int32 value, and reading casts it back with no check that the
			// number names a defined EventResultOp member.
			d.op = (EventResultOp)o.ReadInt32 ();
			return d;
		}
		public static void Write (BinaryWriter o, TriggerMultiEventFiredDescriptor d) {
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.completeWhenError);
			ListEventDataSerializer.Write (o, d.events);
			o.Write (d.expectResult);
			o.Write (d.id);
			o.Write ((int)d.op);
		}
	}
}
