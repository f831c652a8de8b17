/*
 * Serializes Metadata.ConfSettingConst, a record made entirely of nested settings objects: eight
 * go through SettingDataSerializer and the resolution goes through ResolutionDataSerializer. Each
 * nested call handles its own part of the stream, so this class only fixes their order, which Read
 * and Write must share.
 */
using CALTAVIA;
using CALTAVIA.Generated;
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfSettingConstSerializer : IConfigSerializer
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
			return Read (reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			 Write (writer, (Metadata.ConfSettingConst)o);
		}
		
		public static Metadata.ConfSettingConst Read(BinaryReader o)
		{
			bool __v = o.ReadBoolean ();
			if (!__v) return null;
			var d = new Metadata.ConfSettingConst();
			d.cityChangePresentCount = SettingDataSerializer.Read(o);
			d.cityPlayerCount_Android = SettingDataSerializer.Read(o);
			d.cityPlayerCount_iOS = SettingDataSerializer.Read(o);
			d.maxFps = SettingDataSerializer.Read(o);
			d.msaa = SettingDataSerializer.Read(o);
			d.particleQuality = SettingDataSerializer.Read(o);
			d.postProcessorQuality = SettingDataSerializer.Read(o);
			// The resolution sits between postProcessorQuality and shadowQuality in this sequence.
			// Because it uses a different serializer, moving it on one side only would make the
			// stream be parsed with the wrong serializer at that point.
			d.resolution = ResolutionDataSerializer.Read(o);
			d.shadowQuality = SettingDataSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.ConfSettingConst d)
		{
			o.Write (d != null);
			if (d == null) return;
			SettingDataSerializer.Write(o, d.cityChangePresentCount);
			SettingDataSerializer.Write(o, d.cityPlayerCount_Android);
			SettingDataSerializer.Write(o, d.cityPlayerCount_iOS);
			SettingDataSerializer.Write(o, d.maxFps);
			SettingDataSerializer.Write(o, d.msaa);
			SettingDataSerializer.Write(o, d.particleQuality);
			SettingDataSerializer.Write(o, d.postProcessorQuality);
			ResolutionDataSerializer.Write(o, d.resolution);
			SettingDataSerializer.Write(o, d.shadowQuality);
		}
	}
}
