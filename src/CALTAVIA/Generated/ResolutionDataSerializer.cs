/*
 * Serializes a ResolutionData as a presence byte and four arrays. defaults, division_values and
 * qualitys go through ArrayInt32Serializer, then values goes through ArraySettingValueSerializer.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ResolutionDataSerializer : IConfigSerializer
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
			Write(writer, (ResolutionData)o);
		}

		public static ResolutionData Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			ResolutionData d = new ResolutionData();

			// The three int arrays share one serializer, so nothing on the wire tells them apart.
			// Only their position does, and Read must keep the same order as Write.
			d.defaults = ArrayInt32Serializer.Read(o); // int[]
			d.division_values = ArrayInt32Serializer.Read(o); // int[]
			d.qualitys = ArrayInt32Serializer.Read(o); // int[]
			d.values = ArraySettingValueSerializer.Read(o); // SettingValue[]

			return d;
		}

		public static void Write(BinaryWriter o, ResolutionData d)
		{
			o.Write(d != null);
			if (d == null) return;

			ArrayInt32Serializer.Write(o, d.defaults); // int[]
			ArrayInt32Serializer.Write(o, d.division_values); // int[]
			ArrayInt32Serializer.Write(o, d.qualitys); // int[]
			ArraySettingValueSerializer.Write(o, d.values); // SettingValue[]
		}
	}
}
