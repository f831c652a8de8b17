/*
 * Reads a keyframe's value and tangents as type T from key arrays whose element type is only known
 * at run time. Arrays of AnimKeyFrame<T> are read directly. Arrays of CameraEffectParam or
 * CustomCurveKey keys are converted through the descriptor held in desc, which extracts a T field
 * from the stored object. Evaluators use either a plain instance or the shared instance returned
 * by CameraParamGetter.
 */
using System;
using Anim.Config;

namespace Anim
{
	public abstract class KeyFrameGetter
	{
        protected KeyFrameGetter()
		{
		}

	}

	public class KeyFrameGetter<T> : KeyFrameGetter
	{
		/// <summary>
		/// There is one shared instance per T. CameraParamGetter overwrites its desc on every call,
		/// so a getter obtained earlier reads with whichever descriptor was set last.
		/// </summary>
		private static readonly KeyFrameGetter<T> cameraEffectGetter = new KeyFrameGetter<T>();
		
		public CustomParamDescriptor desc = null;

		public T KeyValue(AnimResource res, CurveType curveType, Array keys, int index)
		{
		    if (keys is AnimKeyFrame<T>[])
		        return (keys as AnimKeyFrame<T>[])[index].value;
			else if (keys is AnimKeyFrame<CameraEffectParam>[])
			{
				AnimKeyFrame<CameraEffectParam> frame = (keys as AnimKeyFrame<CameraEffectParam>[])[index];
			    // A camera-effect key flagged useDefault takes the camera's default effect for
			    // this curve type instead of its own value. This happens only when the resource is
			    // an AnimCamera and that default is a CameraEffectParam.
			    if (frame.value.useDefault && res is AnimCamera)
			    {
			        CameraEffectParam defaultCameraEffect = (res as AnimCamera).GetDefaultCameraEffectProperty(curveType) as CameraEffectParam;
			        if (defaultCameraEffect != null)
			            frame.value = defaultCameraEffect;
			    }
			    return KeyValue(frame);
			}
			else if (keys is AnimKeyFrame<CustomCurveKey>[])
				return KeyValue((keys as AnimKeyFrame<CustomCurveKey>[])[index]);
			else
				return default(T);
		}

		public T KeyValue(AnimKeyFrame<CameraEffectParam> key)
		{
		    // Without a matching typed descriptor, or with a null stored object, the result is
		    // default(T), for example 0 for float.
		    if (desc is CustomParamDescriptor<T> && key.value != null)
		        return (desc as CustomParamDescriptor<T>).GetValueFromObject(key.value);
		    else
		        return default(T);
		}

		public T KeyValue(AnimKeyFrame<CustomCurveKey> key)
		{
			if (desc is CustomParamDescriptor<T> && key.value != null)
				return (desc as CustomParamDescriptor<T>).GetValueFromObject(key.value);
			else
				return default(T);
		}

		/// <summary>
		/// Arrays of CustomCurveKey keys have no branch here and yield default(T) tangents.
		/// </summary>
		public T Tangent(Array keys, int index, bool outTangent)
		{
            if (keys is AnimKeyFrame<T>[])
                return outTangent ? (keys as AnimKeyFrame<T>[])[index].outTangent : (keys as AnimKeyFrame<T>[])[index].inTangent;
            else if (keys is AnimKeyFrame<CameraEffectParam>[])
                return Tangent((keys as AnimKeyFrame<CameraEffectParam>[])[index], outTangent);
            else
                return default(T);
		}

		public virtual T Tangent(AnimKeyFrame<CameraEffectParam> key, bool outTangent)
		{
			if (desc is CustomParamDescriptor<T>)
			{
				// Reads only the requested side; a null tangent object on that side gives
				// default(T).
				if( outTangent && key.outTangent != null )
					return (desc as CustomParamDescriptor<T>).GetValueFromObject(key.outTangent);
				else if( !outTangent && key.inTangent != null)
					return (desc as CustomParamDescriptor<T>).GetValueFromObject(key.inTangent);
			}
			return default(T);
		}


		public static KeyFrameGetter<T> CameraParamGetter(CustomParamDescriptor desc)
		{
			cameraEffectGetter.desc = desc;
			return cameraEffectGetter;
		}
	}
}
