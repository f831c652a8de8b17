/*
 * Stores camera pose and lens settings: Euler angles, far clip, field of view, near clip, position
 * and scale, in name order rather than grouped by meaning.
 */
using System.IO;
using Anim.Config;
using UnityEngine;
namespace CALTAVIA.Generated
{
	public class AnimCameraPropertySerializer : IConfigSerializer
	{
		#region IConfigSerializer Impl

		public ConfigFieldInfo[] Fields { get{ return null; } } // not implement

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Anim.Config.AnimCameraProperty)o);
		}

		#endregion

		public static Anim.Config.AnimCameraProperty Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			var d = new Anim.Config.AnimCameraProperty();
			// The three vectors go through Vector3Serializer, while the clip planes and field of
			// view are single floats, so a non-null record is the flag, three vectors and 12 bytes
			// of floats.
			d.euler_angles = Vector3Serializer.Read(o);
			d.farClipPlane = o.ReadSingle();
			d.fieldOfView = o.ReadSingle();
			d.nearClipPlane = o.ReadSingle();
			d.position = Vector3Serializer.Read(o);
			d.scale = Vector3Serializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, Anim.Config.AnimCameraProperty d)
		{
			o.Write(d!=null);
			if(d==null) return;
			Vector3Serializer.Write(o,d.euler_angles);
			o.Write(d.farClipPlane);
			o.Write(d.fieldOfView);
			o.Write(d.nearClipPlane);
			Vector3Serializer.Write(o,d.position);
			Vector3Serializer.Write(o,d.scale);
		}
	}
}
