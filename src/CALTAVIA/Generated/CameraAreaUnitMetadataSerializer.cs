/*
 * Reads and writes Metadata.CameraAreaUnitMetadata, a sixteen-field record that nests other
 * serializers: extraData through CameraAreaUnitMetadata_ExtraDataSerializer, poses through
 * ListCameraPoseSerializer, shape through Poli_ShapeMetadataSerializer, and the orientation,
 * position and scale vectors through FFVector3Serializer. Scalars are written inline, and type is
 * stored as the Int32 of its StageUnitMetadataType enum. Each nested call reads or writes its own
 * bytes in the middle of this record, so any change to a nested format shifts every field after
 * it.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class CameraAreaUnitMetadataSerializer : IConfigSerializer
	{
		public static Metadata.CameraAreaUnitMetadata Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new Metadata.CameraAreaUnitMetadata();
			d.cameraAreaUnitTemplateID = o.ReadInt32();
			d.cameraCutPlaneDistance = o.ReadSingle();
			d.checkSceneCollision = o.ReadBoolean();
			// The ExtraData serializer writes its own presence flag, so a null extraData occupies
			// one byte and reading carries on with group.
			d.extraData = CameraAreaUnitMetadata_ExtraDataSerializer.Read(o);
			d.group = o.ReadInt32();
			d.id = o.ReadInt32();
			d.mask = o.ReadInt32();
			d.orientation = FFVector3Serializer.Read(o);
			d.overrideCameraCutPlane = o.ReadBoolean();
			d.poses = ListCameraPoseSerializer.Read(o);
			d.position = FFVector3Serializer.Read(o);
			d.priority = o.ReadInt32();
			d.scale = FFVector3Serializer.Read(o);
			d.shape = Poli_ShapeMetadataSerializer.Read(o);
			d.state = o.ReadInt32();
			// Cast from Int32 without a range check; an unknown number survives as an unnamed enum
			// value.
			d.type = (Metadata.StageUnitMetadataType)o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.CameraAreaUnitMetadata d)
		{
			o.Write(d != null);
			if(d == null)
				return;
			o.Write(d.cameraAreaUnitTemplateID);
			o.Write(d.cameraCutPlaneDistance);
			o.Write(d.checkSceneCollision);
			CameraAreaUnitMetadata_ExtraDataSerializer.Write(o, d.extraData);
			o.Write(d.group);
			o.Write(d.id);
			o.Write(d.mask);
			FFVector3Serializer.Write(o, d.orientation);
			o.Write(d.overrideCameraCutPlane);
			ListCameraPoseSerializer.Write(o, d.poses);
			FFVector3Serializer.Write(o, d.position);
			o.Write(d.priority);
			FFVector3Serializer.Write(o, d.scale);
			Poli_ShapeMetadataSerializer.Write(o, d.shape);
			o.Write(d.state);
			o.Write((int)d.type);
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
			Write (writer, (Metadata.CameraAreaUnitMetadata)o);
		}
	}
}
