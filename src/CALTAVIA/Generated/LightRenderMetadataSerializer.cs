/*
 * Converts a LightRenderMetadata to and from a binary stream as a presence flag followed by
 * twenty-one fields in a fixed order that follows their names alphabetically. Colors go through
 * FFColorSerializer, Euler angles through FFVector3Serializer and text through StringSerializer.
 * Intensities, fog density and fog distances are 32-bit floats. The format carries no field names,
 * so Read and Write must list the fields in the same order or values load into the wrong fields.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class LightRenderMetadataSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (LightRenderMetadata)o);
		}

		public static LightRenderMetadata Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new LightRenderMetadata();
			d.CameraBackgroundColor = FFColorSerializer.Read(o);
			d.CharacterLightColor = FFColorSerializer.Read(o);
			d.CharacterLightEularAngles = FFVector3Serializer.Read(o);
			// Each light's intensity float comes after its color and angles, so every light group
			// reads as color, vector, float.
			d.CharacterLightIntensity = o.ReadSingle();
			d.DynamicObjectLightColor = FFColorSerializer.Read(o);
			d.DynamicObjectLightEularAngles = FFVector3Serializer.Read(o);
			d.DynamicObjectLightIntensity = o.ReadSingle();
			d.EquatorColor = FFColorSerializer.Read(o);
			d.Fog = o.ReadBoolean();
			d.FogColor = FFColorSerializer.Read(o);
			d.FogDensity = o.ReadSingle();
			// The fog mode is stored as its underlying 32-bit integer, and Read casts whatever
			// integer it finds straight back to UnityFogMode.
			d.FogModeID = (UnityFogMode)o.ReadInt32();
			d.GroundColor = FFColorSerializer.Read(o);
			d.Lightmap = StringSerializer.Read(o);
			// LinearFogEnd precedes LinearFogStart in the stream because of the name order, and
			// Write keeps the same pairing.
			d.LinearFogEnd = o.ReadSingle();
			d.LinearFogStart = o.ReadSingle();
			d.SkyColor = FFColorSerializer.Read(o);
			d.Text = StringSerializer.Read(o);
			d.WaterLightColor = FFColorSerializer.Read(o);
			d.WaterLightEularAngles = FFVector3Serializer.Read(o);
			d.WaterLightIntensity = o.ReadSingle();
			return d;
		}

		public static void Write(BinaryWriter o, LightRenderMetadata d)
		{
			// A null metadata object is encoded as a single false flag, and no fields follow it.
			o.Write(d != null);
			if (d == null) return;
			FFColorSerializer.Write(o, d.CameraBackgroundColor);
			FFColorSerializer.Write(o, d.CharacterLightColor);
			FFVector3Serializer.Write(o, d.CharacterLightEularAngles);
			o.Write(d.CharacterLightIntensity);
			FFColorSerializer.Write(o, d.DynamicObjectLightColor);
			FFVector3Serializer.Write(o, d.DynamicObjectLightEularAngles);
			o.Write(d.DynamicObjectLightIntensity);
			FFColorSerializer.Write(o, d.EquatorColor);
			o.Write(d.Fog);
			FFColorSerializer.Write(o, d.FogColor);
			o.Write(d.FogDensity);
			// The cast writes the enum as four bytes, which matches the ReadInt32 on the reading
			// side.
			o.Write((int)d.FogModeID);
			FFColorSerializer.Write(o, d.GroundColor);
			StringSerializer.Write(o, d.Lightmap);
			o.Write(d.LinearFogEnd);
			o.Write(d.LinearFogStart);
			FFColorSerializer.Write(o, d.SkyColor);
			StringSerializer.Write(o, d.Text);
			FFColorSerializer.Write(o, d.WaterLightColor);
			FFVector3Serializer.Write(o, d.WaterLightEularAngles);
			o.Write(d.WaterLightIntensity);
		}
	}
}
