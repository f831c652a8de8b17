/*
 * Reads and writes a ConfBuffType as a presence flag, its Int32 id and then an array of overlie
 * entries handled by ArrayOverlieSerializer. Read and Write keep these three parts in the same
 * order.
 */
using System.IO;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfBuffTypeSerializer  :  IConfigSerializer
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
			Write(writer, (ConfBuffType)o);
		}		public static ConfBuffType Read(BinaryReader o)
		{
			// A false flag returns null after consuming only that byte.
			if (!o.ReadBoolean()) return null; ConfBuffType a = new ConfBuffType();
			a.id = o.ReadInt32();
			a.overlies = ArrayOverlieSerializer.Read(o);
			return a;
		}		public static void Write(BinaryWriter o, ConfBuffType d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.id);
			ArrayOverlieSerializer.Write(o, d.overlies);
		}
	}
}
