/*
 * Serializes Metadata.ConfCollisionConst, a record with a single nested boolean table, as a
 * presence flag followed by layer_collision.
 */
using System.IO;
using All = CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class ConfCollisionConstSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		/// <summary>
		/// The record type is qualified with Metadata, so the cast here and the signatures of Read
		/// and Write all refer to that nested type.
		/// </summary>
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (Metadata.ConfCollisionConst)o); }
		public static Metadata.ConfCollisionConst Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			Metadata.ConfCollisionConst d = new Metadata.ConfCollisionConst();
			// The whole nested table is handled by ListListBooleanSerializer, and no other field
			// follows it.
			d.layer_collision = ListListBooleanSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.ConfCollisionConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			ListListBooleanSerializer.Write(o, d.layer_collision);
		}
	}
}
