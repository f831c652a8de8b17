/*
 * Reads and writes Metadata.CameraPose as a presence flag followed by distance, far, followTarget,
 * fov, lookAtTarget, near, an orientation quaternion through FFQuaternionSerializer and a position
 * through FFVector3Serializer. Bools and Singles alternate, so the layout is not 4-byte aligned:
 * the scalar part is 4 + 4 + 1 + 4 + 1 + 4 = 18 bytes.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class CameraPoseSerializer : IConfigSerializer
	{
		public static Metadata.CameraPose Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new Metadata.CameraPose();
			d.distance = o.ReadSingle();
			d.far = o.ReadSingle();
			d.followTarget = o.ReadBoolean();
			d.fov = o.ReadSingle();
			d.lookAtTarget = o.ReadBoolean();
			d.near = o.ReadSingle();
			// The nested quaternion and vector follow directly after near, with no padding between
			// them.
			d.orientation = FFQuaternionSerializer.Read(o);
			d.position = FFVector3Serializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.CameraPose d)
		{
			o.Write(d != null);
			if(d == null)
				return;
			o.Write(d.distance);
			o.Write(d.far);
			o.Write(d.followTarget);
			o.Write(d.fov);
			o.Write(d.lookAtTarget);
			o.Write(d.near);
			FFQuaternionSerializer.Write(o, d.orientation);
			FFVector3Serializer.Write(o, d.position);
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
			Write (writer, (Metadata.CameraPose)o);
		}
	}
}
