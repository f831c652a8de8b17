/*
 * Stores CameraSettingParams as a presence flag, cameraFollowSmoothTime, the cameraPoses array
 * through ArrayCameraMetadataSerializer, and fovChangeSpeed. The array sits between the two
 * Singles, so fovChangeSpeed is read only after the whole array has been consumed.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class CameraSettingParamsSerializer : IConfigSerializer
	{
		public static CameraSettingParams Read(BinaryReader o)
		{
			// A false flag returns null and leaves the reader just past that one byte.
			if(!o.ReadBoolean())
				return null;
			var d = new CameraSettingParams();
			d.cameraFollowSmoothTime = o.ReadSingle();
			d.cameraPoses = ArrayCameraMetadataSerializer.Read(o);
			d.fovChangeSpeed = o.ReadSingle();
			return d;
		}
		public static void Write(BinaryWriter o, CameraSettingParams d)
		{
			o.Write(d != null);
			if(d == null)
				return;
			o.Write(d.cameraFollowSmoothTime);
			ArrayCameraMetadataSerializer.Write(o, d.cameraPoses);
			o.Write(d.fovChangeSpeed);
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
			Write (writer, (CameraSettingParams)o);
		}
	}
}
