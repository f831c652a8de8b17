/*
 * Serializes a SceneDataTemplate as a presence byte followed by thirteen fields in a fixed order.
 * Primitive fields go straight to BinaryReader and BinaryWriter. The strings, boundary,
 * decorations array, lightRenders list and skyTransfrom are each handed to their own serializer.
 * Read and Write list the fields in the same sequence, and that sequence is the only thing tying
 * each byte to its field.
 */
using System.Collections.Generic;
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class SceneDataTemplateSerializer : IConfigSerializer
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
			Write(writer, (SceneDataTemplate)o);
		}

		public static SceneDataTemplate Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			SceneDataTemplate d = new SceneDataTemplate();

			d.audioSceneName = StringSerializer.Read(o); // string
			// boundary uses SceneBoundarySerializer from this same set, so it starts with its own
			// presence flag, and a null boundary costs one byte.
			d.boundary = SceneBoundarySerializer.Read(o); // SceneBoundary
			d.bundle = StringSerializer.Read(o); // string
			d.cameraCullingModeEnable = o.ReadBoolean(); // bool
			d.decorations = ArraySceneDecorationSerializer.Read(o); // SceneDecoration[]
			d.id = o.ReadInt32(); // int
			d.lightRenders = ListLightRenderMetadataSerializer.Read(o); // List<LightRenderMetadata>
			d.mini_map = o.ReadInt32(); // int
			// Five strings share StringSerializer: audioSceneName, bundle, navimesh, skyBundle and
			// text. Their relative order is all that separates them, so moving one in Read alone
			// would hand its value to a neighbour.
			d.navimesh = StringSerializer.Read(o); // string
			d.skyBundle = StringSerializer.Read(o); // string
			d.skyTransfrom = TransformsMetaSerializer.Read(o); // TransformsMeta
			d.staticBatching = o.ReadBoolean(); // bool
			// text is read last. Any field added after it must also be added after it in Write.
			d.text = StringSerializer.Read(o); // string

			return d;
		}

		public static void Write(BinaryWriter o, SceneDataTemplate d)
		{
			o.Write(d != null);
			if (d == null) return;

			StringSerializer.Write(o, d.audioSceneName); // string
			SceneBoundarySerializer.Write(o, d.boundary); // SceneBoundary
			StringSerializer.Write(o, d.bundle); // string
			o.Write(d.cameraCullingModeEnable); // bool
			ArraySceneDecorationSerializer.Write(o, d.decorations); // SceneDecoration[]
			o.Write(d.id); // int
			ListLightRenderMetadataSerializer.Write(o, d.lightRenders); // List<LightRenderMetadata>
			o.Write(d.mini_map); // int
			StringSerializer.Write(o, d.navimesh); // string
			StringSerializer.Write(o, d.skyBundle); // string
			TransformsMetaSerializer.Write(o, d.skyTransfrom); // TransformsMeta
			o.Write(d.staticBatching); // bool
			StringSerializer.Write(o, d.text); // string
		}
	}
}
