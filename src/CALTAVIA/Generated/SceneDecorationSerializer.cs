/*
 * Serializes a SceneDecoration as a presence byte, the batching bool, bundle through
 * StringSerializer, and transform through TransformsMetaSerializer.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class SceneDecorationSerializer : IConfigSerializer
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
			Write(writer, (SceneDecoration)o);
		}

		public static SceneDecoration Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			SceneDecoration d = new SceneDecoration();

			// batching is one byte read before bundle. transform's position then depends on how
			// many bytes StringSerializer uses for bundle.
			d.batching = o.ReadBoolean(); // bool
			d.bundle = StringSerializer.Read(o); // string
			d.transform = TransformsMetaSerializer.Read(o); // TransformsMeta

			return d;
		}

		public static void Write(BinaryWriter o, SceneDecoration d)
		{
			o.Write(d != null);
			if (d == null) return;

			o.Write(d.batching); // bool
			StringSerializer.Write(o, d.bundle); // string
			TransformsMetaSerializer.Write(o, d.transform); // TransformsMeta
		}
	}
}
