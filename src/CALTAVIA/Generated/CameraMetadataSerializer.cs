/*
 * Serializes Metadata.CameraMetadata: after the presence flag come CameraDistance, the
 * CameraOffsetPosition vector through FFVector3Serializer, CameraOffsetRotation through
 * FFVector2Serializer, then far, fov and near as Singles. Read must follow the same order, because
 * position and rotation use different vector serializers and mixing them up would misalign the
 * stream.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class CameraMetadataSerializer : IConfigSerializer
	{
		public static Metadata.CameraMetadata Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new Metadata.CameraMetadata();
			d.CameraDistance = o.ReadSingle();
			d.CameraOffsetPosition = FFVector3Serializer.Read(o);
			d.CameraOffsetRotation = FFVector2Serializer.Read(o);
			d.far = o.ReadSingle();
			d.fov = o.ReadSingle();
			d.near = o.ReadSingle();
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.CameraMetadata d)
		{
			o.Write(d != null);
			if(d == null)
				return;
			o.Write(d.CameraDistance);
			FFVector3Serializer.Write(o, d.CameraOffsetPosition);
			FFVector2Serializer.Write(o, d.CameraOffsetRotation);
			// far, fov and near are three consecutive Singles, 12 bytes in all.
			o.Write(d.far);
			o.Write(d.fov);
			o.Write(d.near);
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
			Write (writer, (Metadata.CameraMetadata)o);
		}
	}
}
