/*
 * Serializes a round feature after the presence flag as two vectors, round and roundLocal,
 * followed by an Int32 span.
 */
using System.IO;
using Anim.Config;
using UnityEngine;
namespace CALTAVIA.Generated
{
	public class AnimCurveRoundFeatureSerializer : IConfigSerializer
	{
		#region IConfigSerializer Impl

		public ConfigFieldInfo[] Fields { get{ return null; } } // not implement

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Anim.Config.AnimCurveRoundFeature)o);
		}

		#endregion

		public static Anim.Config.AnimCurveRoundFeature Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			var d = new Anim.Config.AnimCurveRoundFeature();
			// round and roundLocal share a serializer and a type, so only their order tells them
			// apart in the stream; swapping these lines would exchange them without any error.
			d.round = Vector3Serializer.Read(o);
			d.roundLocal = Vector3Serializer.Read(o);
			d.span = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, Anim.Config.AnimCurveRoundFeature d)
		{
			o.Write(d!=null);
			if(d==null) return;
			Vector3Serializer.Write(o,d.round);
			Vector3Serializer.Write(o,d.roundLocal);
			o.Write(d.span);
		}
	}
}
