/*
 * Handles a speed feature as a presence flag, an Int32 span, then a float curve for speed through
 * AnimFloatCurveSerializer.
 */
using System.IO;
using Anim.Config;
using UnityEngine;
namespace CALTAVIA.Generated
{
	public class AnimCurveSpeedFeatureSerializer : IConfigSerializer
	{
		#region IConfigSerializer Impl

		public ConfigFieldInfo[] Fields { get{ return null; } } // not implement

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Anim.Config.AnimCurveSpeedFeature)o);
		}

		#endregion

		public static Anim.Config.AnimCurveSpeedFeature Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			var d = new Anim.Config.AnimCurveSpeedFeature();
			// Unlike the position and round features, span comes first here, ahead of the nested
			// curve, so these feature layouts are not interchangeable.
			d.span = o.ReadInt32();
			d.speed = AnimFloatCurveSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, Anim.Config.AnimCurveSpeedFeature d)
		{
			o.Write(d!=null);
			if(d==null) return;
			o.Write(d.span);
			AnimFloatCurveSerializer.Write(o,d.speed);
		}
	}
}
