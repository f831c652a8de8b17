/*
 * Reads and writes a position feature of an animation curve as a presence flag, a Vector3 position
 * and an Int32 span.
 */
using System.IO;
using Anim.Config;
using UnityEngine;
namespace CALTAVIA.Generated
{
	public class AnimCurveFemalePositionFeatureSerializer : IConfigSerializer
	{
		#region IConfigSerializer Impl

		public ConfigFieldInfo[] Fields { get{ return null; } } // not implement

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Anim.Config.AnimCurveFemalePositionFeature)o);
		}

		#endregion

		public static Anim.Config.AnimCurveFemalePositionFeature Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			var d = new Anim.Config.AnimCurveFemalePositionFeature();
			d.position = Vector3Serializer.Read(o);
			// span follows the vector, so Vector3Serializer must consume exactly what it wrote for
			// this value to land on the right four bytes.
			d.span = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, Anim.Config.AnimCurveFemalePositionFeature d)
		{
			o.Write(d!=null);
			if(d==null) return;
			Vector3Serializer.Write(o,d.position);
			o.Write(d.span);
		}
	}
}
