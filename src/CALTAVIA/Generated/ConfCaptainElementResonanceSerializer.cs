/*
 * Serializes a ConfCaptainElementResonance as a presence flag, an Int32 id and an array of
 * ResonanceItem entries. The array is passed to its own array serializer on the same stream.
 */
using System.IO;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfCaptainElementResonanceSerializer  :  IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfCaptainElementResonance)o);
		}		public static ConfCaptainElementResonance Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null; ConfCaptainElementResonance a = new ConfCaptainElementResonance();
			a.id = o.ReadInt32();
			a.resonances = ArrayConfCaptainElementResonance_ResonanceItemSerializer.Read(o);
			return a;
		}		public static void Write(BinaryWriter o, ConfCaptainElementResonance d)
		{
			o.Write(d != null);
			if (d == null) return;
			// The id is written before the array, the order in which Read consumes them.
			o.Write(d.id);
			ArrayConfCaptainElementResonance_ResonanceItemSerializer.Write(o, d.resonances);
		}
	}
}
