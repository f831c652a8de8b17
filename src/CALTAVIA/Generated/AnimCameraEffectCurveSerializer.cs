/*
 * Serializes a camera effect animation curve behind a presence flag: the curve-type enum, a custom
 * curve number, a disabled flag and an array of camera-effect keyframes.
 */
using System.IO;
using Anim.Config;
using UnityEngine;
namespace CALTAVIA.Generated
{
	public class AnimCameraEffectCurveSerializer : IConfigSerializer
	{
		#region IConfigSerializer Impl

		public ConfigFieldInfo[] Fields { get{ return null; } } // not implement

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Anim.Config.AnimCameraEffectCurve)o);
		}

		#endregion

		public static Anim.Config.AnimCameraEffectCurve Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			var d = new Anim.Config.AnimCameraEffectCurve();
			// curveType is an enum stored as Int32, while customCurveType is a plain Int32 kept
			// beside it; both are written even when the curve is disabled.
			d.curveType = (CurveType)o.ReadInt32();
			d.customCurveType = o.ReadInt32();
			d.disabled = o.ReadBoolean();
			d.keyframes = ArrayAnimKeyFrame_CameraEffectParam_Serializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, Anim.Config.AnimCameraEffectCurve d)
		{
			o.Write(d!=null);
			if(d==null) return;
			o.Write((int)d.curveType);
			o.Write(d.customCurveType);
			o.Write(d.disabled);
			ArrayAnimKeyFrame_CameraEffectParam_Serializer.Write(o,d.keyframes);
		}
	}
}
