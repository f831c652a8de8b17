/*
 * Handles Metadata.CameraAreaUnitMetadata.ExtraData, the nested block that
 * CameraAreaUnitMetadataSerializer writes inside each camera area: a presence flag, smoothTime as
 * a Single, then startPoint through FFVector3Serializer.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class CameraAreaUnitMetadata_ExtraDataSerializer : IConfigSerializer
	{
		public static Metadata.CameraAreaUnitMetadata.ExtraData Read(BinaryReader o)
		{
			// When the flag is false, only one byte was used, and the enclosing reader goes on
			// with its next field.
			if(!o.ReadBoolean())
				return null;
			var d = new Metadata.CameraAreaUnitMetadata.ExtraData();
			d.smoothTime = o.ReadSingle();
			d.startPoint = FFVector3Serializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.CameraAreaUnitMetadata.ExtraData d)
		{
			o.Write(d != null);
			if(d == null)
				return;
			o.Write(d.smoothTime);
			FFVector3Serializer.Write(o, d.startPoint);
		}
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read (reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, System.Object o)
		{
			Write (writer, (Metadata.CameraAreaUnitMetadata.ExtraData)o);
		}
	}
}
