/*
 * Reads and writes TransformsMeta as three consecutive vectors, position, rotation and scale, each
 * through FFVector3Serializer.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class TransformsMetaSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (TransformsMeta)o);
		}
		public static TransformsMeta Read (BinaryReader o) {
			// Object-initializer assignments run in written order, so the reads consume position,
			// rotation and scale just as Write emits them. No presence flag precedes them.
			return new TransformsMeta{
				position = FFVector3Serializer.Read (o), 
				rotation = FFVector3Serializer.Read (o), 
				scale = FFVector3Serializer.Read (o), 
			};
		}
		public static void Write (BinaryWriter o, TransformsMeta d) {
			FFVector3Serializer.Write (o, d.position);
			FFVector3Serializer.Write (o, d.rotation);
			FFVector3Serializer.Write (o, d.scale);
		}
	}
}
