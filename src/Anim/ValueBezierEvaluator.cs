/*
 * Evaluates animation curves at a given time for float, Vector2, Vector3, Color and camera-effect
 * values. BezierEvaluator<T> finds the keys around the time, optionally remaps the time through a
 * speed feature, and hands the two keys, their tangents and a 0–1 ratio to an overridable
 * interpolation method. Float, Vector2 and Color subclasses use cubic Hermite blending with
 * tangents scaled by the key gap, while Vector3 uses a cubic Bezier and adds whole turns for
 * rotation curves. CameraEffectParamEvaluator evaluates one curve per descriptor of the effect and
 * writes each result back.
 */
using UnityEngine;
using System;
using Anim.Config;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
using Color = UnityEngine.Color;

namespace Anim
{
    public abstract class BezierEvaluator<T>
    {
        /// <summary>
        /// Used by the overloads that take no descriptor. Its desc stays null, so only arrays of
        /// AnimKeyFrame&lt;T&gt; yield non-default values through it.
        /// </summary>
        private static readonly KeyFrameGetter<T> defaultGetter = new KeyFrameGetter<T>();

        public T Evaluate(AnimResource res, AnimCurveMetadata curve, CustomParamDescriptor desc, float time, bool ignoreSpeed, T defaultValue)
        {
            bool tween;
            // Routes through the shared camera getter with desc installed, so T fields can be read
            // out of CameraEffectParam or CustomCurveKey keys.
            return DoEvaluate(res, curve, KeyFrameGetter<T>.CameraParamGetter(desc), time, ignoreSpeed, defaultValue, out tween);
        }

        public T Evaluate(AnimResource res, AnimCurveMetadata curve, KeyFrameGetter getter, float time, bool ignoreSpeed, T defaultValue)
        {
            bool tween;
            return DoEvaluate(res, curve, getter, time, ignoreSpeed, defaultValue, out tween);
        }

        public T Evaluate(AnimResource res, AnimCurveMetadata curve, float time, bool ignoreSpeed, T defaultValue)
        {
            bool tween;
            return DoEvaluate(res, curve, defaultGetter, time, ignoreSpeed, defaultValue, out tween);
        }

        public T Evaluate(AnimResource res, AnimCurveMetadata curve, float time, bool ignoreSpeed, T defaultValue, out bool tween, bool usePositionFeature = false)
        {
            return DoEvaluate(res, curve, defaultGetter, time, ignoreSpeed, defaultValue, out tween,usePositionFeature);
        }

        /// <summary>
        /// Walks the keys in order and stops at the first key whose time is not before the
        /// (possibly speed-remapped) time. With keys at 1 and 3 and time 2, key 0 is passed, key 1
        /// compares greater, and the result blends key 0 into key 1 with ratio (2-1)/(3-1) = 0.5
        /// and deltaTime 2. A null curve, a getter of another type or an empty key array returns
        /// defaultValue.
        /// </summary>
        protected virtual T DoEvaluate(AnimResource res, AnimCurveMetadata curve, KeyFrameGetter originGetter, float time, bool ignoreSpeed, T defaultValue, out bool tween, bool usePositionFeature = false)
        {
            Array keys = null;
            // tween is reported true only when the result comes from interpolating between two
            // keys.
            tween = false;
            if (curve == null)
                return defaultValue;
            if (curve is AnimCurveMetadata<T>)
                keys = (curve as AnimCurveMetadata<T>).keyframes;
            else if (curve is AnimCurveMetadata<CameraEffectParam>)
                keys = (curve as AnimCurveMetadata<CameraEffectParam>).keyframes;
            else if (curve is AnimCurveMetadata<CustomCurveKey>)
                keys = (curve as AnimCurveMetadata<CustomCurveKey>).keyframes;
            CurveType curveType = curve.curveType;
            KeyFrameGetter<T> getter = null;
            // A getter for another T cannot produce values of this type, so evaluation falls back
            // to defaultValue.
            if (originGetter is KeyFrameGetter<T>)
                getter = originGetter as KeyFrameGetter<T>;
            else
                return defaultValue;
            if (keys != null && keys.Length > 0)
            {
                // ignoreSpeed skips the remap. The speed remapping relies on this when it
                // evaluates its own float curve.
                float curveTime = ignoreSpeed ? time : this.SpeedCurveTime(keys, time);
                for (int i = 0; i < keys.Length; i++)
                {
                    float keyTime = this.KeyTime(keys, i);
                    T lastValue = i > 0 ? getter.KeyValue(res, curveType, keys, i - 1) : default(T);
                    T value = getter.KeyValue(res, curveType, keys, i);
                    // With the flag set, each neighbouring value is replaced by the female
                    // position feature of its key when one is present.
                    if (usePositionFeature)
                    {
                        if (i > 0)
                            lastValue = this.FemalePosition(this.KeyFeatures(keys, i - 1), lastValue);
                        value = this.FemalePosition(this.KeyFeatures(keys,i),value);
                    }
                    int compareResult = curveTime.CompareTo(keyTime);
                    if (compareResult == 0)
                        return value;
                    else if (compareResult < 0)
                    {
                        // A time before the first key holds the first key's value.
                        if (i == 0)
                            return value;
                        else
                        {
                            // When the previous key is not marked tween, its value holds until
                            // this key, giving a step instead of a blend.
                            if (!this.KeyTween(keys, i - 1))
                                return lastValue;
                            tween = true;
                            float time2 = this.KeyTime(keys, i - 1);
                            // Rotation curves also pass the previous key's round and roundLocal
                            // feature values so the interpolation can add whole turns.
                            if (curveType == CurveType.CurveRotation)
                            {

                                T round = default(T);
                                T roundLocal = default(T);
                                round = RoundValue(this.KeyFeatures(keys, i-1), false);
                                roundLocal = RoundValue(this.KeyFeatures(keys, i - 1), true);
                                return BezierLerpWithRound(curveType, keyTime - time2, lastValue, value,
                                    getter.Tangent(keys, i - 1, true), getter.Tangent(keys, i, false), (curveTime - time2) / (keyTime - time2),
                                    round,roundLocal);
                            }
                            else
                            {
                                // Uses the previous key's out tangent and this key's in tangent.
                                // The ratio is where curveTime falls inside the segment, in 0..1.
                                return this.BezierLerp(curveType, keyTime - time2, lastValue, value,
                                    getter.Tangent(keys, i - 1, true), getter.Tangent(keys, i, false), (curveTime - time2) / (keyTime - time2));
                            }
                        }
                    }
                }
                // Reached when curveTime is after every key, so the last key's value is held.
                return usePositionFeature ? this.FemalePosition(this.KeyFeatures(keys, keys.Length - 1), getter.KeyValue(res, curveType, keys, keys.Length - 1)) : getter.KeyValue(res, curveType, keys, keys.Length - 1);
            }
            else
                return defaultValue;
        }

        /// <summary>
        /// KeyTime, KeyTween and KeyFeatures each read one field from whichever of the three key
        /// array types is present. Any other array gives 0, false or null.
        /// </summary>
        private float KeyTime(Array keys, int index)
        {
            if (keys is AnimKeyFrame<T>[])
                return (keys as AnimKeyFrame<T>[])[index].time;
            else if (keys is AnimKeyFrame<CameraEffectParam>[])
                return (keys as AnimKeyFrame<CameraEffectParam>[])[index].time;
            else if (keys is AnimKeyFrame<CustomCurveKey>[])
                return (keys as AnimKeyFrame<CustomCurveKey>[])[index].time;
            else
                return 0;
        }

        private bool KeyTween(Array keys, int index)
        {
            if (keys is AnimKeyFrame<T>[])
                return (keys as AnimKeyFrame<T>[])[index].tween;
            else if (keys is AnimKeyFrame<CameraEffectParam>[])
                return (keys as AnimKeyFrame<CameraEffectParam>[])[index].tween;
            else if (keys is AnimKeyFrame<CustomCurveKey>[])
                return (keys as AnimKeyFrame<CustomCurveKey>[])[index].tween;
            else
                return false;
        }

        private AnimCurveFeature[] KeyFeatures(Array keys,int index)
        {
            if (keys is AnimKeyFrame<T>[])
                return (keys as AnimKeyFrame<T>[])[index].features;
            else if (keys is AnimKeyFrame<CameraEffectParam>[])
                return (keys as AnimKeyFrame<CameraEffectParam>[])[index].features;
            else if (keys is AnimKeyFrame<CustomCurveKey>[])
                return (keys as AnimKeyFrame<CustomCurveKey>[])[index].features;
            else
                return null;
        }

        /// <summary>
        /// The base versions do no interpolation. BezierLerpWithRound returns default(T), and
        /// BezierLerp forwards to it with zero round values, so subclasses override one or the
        /// other.
        /// </summary>
        protected virtual T BezierLerpWithRound(CurveType curveType, float deltaTime, T leftValue, T rightValue, T outTangent, T inTangent, float ratio, T round, T roundLocal)
        {
            return default(T);
        }

        protected virtual T BezierLerp(CurveType curveType, float deltaTime, T leftValue, T rightValue, T outTangent, T inTangent, float ratio)
        {
            return BezierLerpWithRound(curveType,deltaTime,leftValue,rightValue,outTangent,inTangent,ratio,default(T),default(T));
        }

        protected virtual T RoundValue(AnimCurveFeature[] features, bool local)
        {
            return default(T);
        }

        /// <summary>
        /// By default the key value is kept; Vector3BezierEvaluator overrides this to read a
        /// position feature.
        /// </summary>
        protected virtual T FemalePosition(AnimCurveFeature[] features, T defaultValue)
        {
            return defaultValue;
        }

        /// <summary>
        /// Uses the last speed feature on a key strictly before time, then rescales time within
        /// that key's span. With a speed key at 2, a span ending at a key at 4 and time 3, the
        /// linear ratio is 0.5. If the speed curve maps 0.5 to 0.8, the result is 2 + 0.8·2 = 3.6.
        /// </summary>
        private float SpeedCurveTime(Array keys, float time)
        {
            int speedKeyIndex = -1;
            AnimCurveSpeedFeature speedFeature = null;
            for (int i = 0; i < keys.Length; i++)
            {
                int compareResult = time.CompareTo(this.KeyTime(keys, i));
                // Keys at or after time are not considered, so a speed feature on the key exactly
                // at time does not apply yet.
                if (compareResult <= 0)
                    break;
                AnimCurveSpeedFeature feature = this.GetSpeedFeature(this.KeyFeatures(keys, i));
                if (feature != null)
                {
                    speedKeyIndex = i;
                    speedFeature = feature;
                }
            }
            if (speedFeature != null && speedKeyIndex >= 0)
            {
                float front = this.KeyTime(keys, speedKeyIndex);
                // The span is capped at the last key. A span of 0 makes spanIndex equal
                // speedKeyIndex, and the remap is skipped.
                int spanIndex = Math.Min(speedFeature.span + speedKeyIndex, keys.Length - 1);
                float back = this.KeyTime(keys, spanIndex);
                if (front <= time && time <= back && speedKeyIndex != spanIndex)
                {
                    float result = (time - front) / (back - front);
                    // The speed curve is evaluated with ignoreSpeed true and the linear ratio as
                    // its default. It therefore cannot remap itself, and it returns the input when
                    // it is null or empty.
                    result = FloatBezierEvaluator.Evaluator.Evaluate(null, speedFeature.speed, result, true, result);
                    // Clamping keeps the remapped time inside the span even if the speed curve
                    // leaves 0..1.
                    return Mathf.Clamp(result * (back - front) + front, front, back);
                }
            }
            return time;
        }

        private AnimCurveSpeedFeature GetSpeedFeature(AnimCurveFeature[] features)
        {
            if (features != null)
            {
                for (int i = 0; i < features.Length; i++)
                {
                    if (features[i] is AnimCurveSpeedFeature)
                        return features[i] as AnimCurveSpeedFeature;
                }
            }
            return null;
        }
    }

    public class Vector3BezierEvaluator : BezierEvaluator<Config.Vector3>
    {
        protected override Config.Vector3 BezierLerpWithRound(CurveType curveType, float deltaTime, Config.Vector3 leftValue, Config.Vector3 rightValue, Config.Vector3 outTangent, Config.Vector3 inTangent, float ratio, Config.Vector3 round, Config.Vector3 roundLocal)
        {
            // The curve weights use the clamped t, while the local turns further down use the raw
            // ratio.
            float t = Mathf.Clamp01(ratio);
            if (curveType == CurveType.CurveRotation)
            {
                RotateDirectionModification(ref leftValue,ref rightValue,round);
            }
            Vector3 result = Vector3.zero;
            // Zero tangents give plain linear interpolation. The cubic form with those same
            // control points would ease in and out instead.
            if(Vector3Equals((Vector3)outTangent,Vector3.zero) && Vector3Equals((Vector3)inTangent,Vector3.zero))
			{
				result = Vector3.Lerp((Vector3)leftValue, (Vector3)rightValue, t);
			}
            else
            {
                Vector3 p0 = (Vector3)leftValue;
                Vector3 p1 = (Vector3)leftValue + (Vector3)outTangent;
                Vector3 p2 = (Vector3)rightValue - (Vector3)inTangent;
                Vector3 p3 = (Vector3)rightValue;
                float deltaT = 1 - t;
                // Cubic Bezier with control points left, left+outTangent, right-inTangent and
                // right. At t = 0.5 the weights are 0.125, 0.375, 0.375 and 0.125.
                result = p0 * Mathf.Pow(deltaT, 3) + p1 * 3 * t * deltaT * deltaT + p2 * 3 * t * t * deltaT + p3 * Mathf.Pow(t, 3);
            }
            if (curveType == CurveType.CurveRotation)
			{
				Quaternion rotation = Quaternion.Euler(result);
				// Extra turns about the interpolated rotation's own axes grow with ratio. For
				// example, roundLocal.y = 1 at ratio 0.5 adds 180° about the local up axis.
				Quaternion localRotationX = Quaternion.AngleAxis(ratio * roundLocal.x * 360, rotation * Vector3.right);
				Quaternion localRotationY = Quaternion.AngleAxis(ratio * roundLocal.y * 360, rotation * Vector3.up);
				Quaternion localRotationZ = Quaternion.AngleAxis(ratio * roundLocal.z * 360, rotation * Vector3.forward);
				result = (localRotationX * localRotationY * localRotationZ * rotation).eulerAngles;
			}
			return (Config.Vector3)result;
        }
        
        /// <summary>
        /// Rounds each round component to an integer turn count, then adjusts the matching pair of
        /// angles in place before interpolation.
        /// </summary>
        private void RotateDirectionModification(ref Config.Vector3 s,ref Config.Vector3 t,Config.Vector3 round)
        {
            RotateDirectionModificationOneAxis(ref s.x,ref t.x,Mathf.RoundToInt(round.x));
            RotateDirectionModificationOneAxis(ref s.y,ref t.y,Mathf.RoundToInt(round.y));
            RotateDirectionModificationOneAxis(ref s.z,ref t.z,Mathf.RoundToInt(round.z));
        }
        
        private void RotateDirectionModificationOneAxis(ref float s,ref float t,int round)
        {
            // With no turns requested, this takes the short way across 0/360. For s = 10 and t =
            // 350, s becomes 370, so the blend covers 20° instead of 340°.
            if (round == 0)
            {
                float sGreaterThan180 = s + 360;
                float tGreaterThan180 = t + 360;
                if (s >= 0 && s < 180 && t >= 180 && t < 360 &&
                    Mathf.Abs(s - t) > Mathf.Abs(sGreaterThan180 - t))
                {
                    s = sGreaterThan180;
                }
                else if (t >= 0 && t < 180 && s >= 180 && s < 360 &&
                    Mathf.Abs(s - t) > Mathf.Abs(s - tGreaterThan180))
                {
                    t = tGreaterThan180;
                }
            }
            else if (round > 0)
            {
                // Positive counts make the angle rise through the requested turns. s = 10, t = 20,
                // round = 1 leaves t at 20, and round = 2 gives 380. s = 30, t = 20, round = 1
                // gives 380 so the angle still increases.
                if (s <= t)
                    t = t + 360 * (round - 1);
                else
                    t = t + 360 * round;
            }
            else
            {
                // Negative counts mirror this downward. s = 20, t = 10, round = -1 keeps 10, while
                // round = -2 gives -350.
                if (s >= t)
                    t = t + 360 * (round + 1);
                else
                    t = t + 360 * round;
            }
        }

        public static readonly Vector3BezierEvaluator Evaluator = new Vector3BezierEvaluator();
        
        /// <summary>
        /// Compares each component within float.Epsilon, which in effect requires exact equality.
        /// </summary>
        private bool Vector3Equals(Vector3 a, Vector3 b)
        {
            return Mathf.Abs(a.x - b.x) < float.Epsilon && Mathf.Abs(a.y - b.y) < float.Epsilon && Mathf.Abs(a.z - b.z) < float.Epsilon;
        }

        /// <summary>
        /// Returns the first round feature's global or local turn counts, or zero when there is
        /// none.
        /// </summary>
        protected override Config.Vector3 RoundValue(AnimCurveFeature[] features, bool local)
        {
            if (features != null)
            {
                for (int i = 0; i < features.Length; i++)
                {
                    if (features[i] is AnimCurveRoundFeature)
                        return local ? (features[i] as AnimCurveRoundFeature).roundLocal : (features[i] as AnimCurveRoundFeature).round;
                }
            }
            return (Config.Vector3)Vector3.zero;
        }

        /// <summary>
        /// Uses Newton iteration, stepping by (length - target) / speed, to find the parameter
        /// whose arc length is fraction t of the whole curve. It stops after 100 iterations or when
        /// a step is below 0.01.
        /// </summary>
        private float EvenBezierRatio(float t,float timeSpan,Config.Vector3[] p)
        {
            float tRealLength = t * this.BezierLength(1, timeSpan, p);
            float t0 = t;
            float t1 = 0;
            for (int i = 0; i < 100; i++)
            {
                float l = this.BezierLength(t0, timeSpan, p);
                float speed = this.BezierSpeed(t0, p);
                t1 = t0 - (l - tRealLength) / speed;
                if (Mathf.Abs(t0 - t1) < 0.01f)
                {
                    break;
                }
                t0 = t1;
            }
            return t1;
        }

        /// <summary>
        /// Magnitude of the cubic Bezier's derivative at t; this is the integrand for the length.
        /// </summary>
        private float BezierSpeed(float t,Config.Vector3[] p)
        {
            float deltaT = 1 - t;
            return (-3 * (Vector3)p[0] * deltaT * deltaT + 3 * (Vector3)p[1] * deltaT * deltaT - 6 * (Vector3)p[1] * deltaT * t +
                6 * (Vector3)p[2] * deltaT * t - 3 * (Vector3)p[2] * t * t + 3 * (Vector3)p[3] * t * t).magnitude;
        }

        /// <summary>
        /// Applies composite Simpson's rule to the speed over 0..ratio, using about 30 intervals
        /// per unit of timeSpan rounded up to an even count. timeSpan 1 and ratio 0.5 give 15,
        /// raised to 16 intervals of width 0.03125. Fewer than one interval returns 0.
        /// </summary>
        private float BezierLength(float ratio, float timeSpan, Config.Vector3[] p)
        {
            int nc = Mathf.FloorToInt(timeSpan * 30 * ratio);
            if (nc % 2 == 1)
                nc += 1;
            if (nc == 0)
                return 0;
            int n = nc / 2;
            float sumOdd = 0;
            float sumEven = 0;
            float deltaX = ratio / nc;
            for (int i = 0; i < n; i++)
            {
                sumOdd += this.BezierSpeed((2 * i + 1) * deltaX, p);
            }
            for (int i = 1; i < n; i++)
            {
                sumEven += this.BezierSpeed(2 * i * deltaX, p);
            }
            return (this.BezierSpeed(0, p) + this.BezierSpeed(ratio, p) + 2 * sumEven + 4 * sumOdd) * deltaX / 3.0f;
        }

        /// <summary>
        /// Builds the same four control points as the Vector3 interpolation from two keys, and uses
        /// their time gap as timeSpan.
        /// </summary>
        public float BezierLength(float ratio, AnimKeyFrame<Config.Vector3> start, AnimKeyFrame<Config.Vector3> end)
        {
            return this.BezierLength(ratio, end.time - start.time,
                new Config.Vector3[] { start.value, (Config.Vector3)((Vector3)start.value + (Vector3)start.outTangent),
                    (Config.Vector3)((Vector3)end.value - (Vector3)end.inTangent), end.value});
        }

        /// <summary>
        /// Returns the first AnimCurveFemalePositionFeature's position, or the given value when
        /// there is none.
        /// </summary>
        protected override Config.Vector3 FemalePosition(AnimCurveFeature[] features, Config.Vector3 defaultValue)
        {
            if (features != null)
            {
                for (int i = 0; i < features.Length; i++)
                {
                    if (features[i] is AnimCurveFemalePositionFeature)
                    {
                        return (features[i] as AnimCurveFemalePositionFeature).position;
                    }
                }
            }
            return defaultValue;
        }
    }

    public abstract class SimpleBezierEvaluator<T> : BezierEvaluator<T>
    {
        /// <summary>
        /// Cubic Hermite basis giving the weights for start value, start tangent, end tangent and
        /// end value. At ratio 0.5 they are 0.5, 0.125, -0.125 and 0.5.
        /// </summary>
        protected void CalcuateParam(float ratio, out float p0param, out float p1param, out float p2param, out float p3param)
        {
            float ratioSquared = ratio * ratio;
            float ratioCubed = ratioSquared * ratio;
            p0param = 2 * ratioCubed - 3 * ratioSquared + 1;
            p1param = ratioCubed - 2 * ratioSquared + ratio;
            p2param = ratioCubed - ratioSquared;
            p3param = -2 * ratioCubed + 3 * ratioSquared;
        }
    }

    public class Vector2BezierEvaluator : SimpleBezierEvaluator<Config.Vector2>
    {
        protected override Config.Vector2 BezierLerp(CurveType curveType, float deltaTime, Config.Vector2 leftValue, Config.Vector2 rightValue, Config.Vector2 outTangent, Config.Vector2 inTangent, float ratio)
        {
            // Scaling by deltaTime puts the tangents on the same 0..1 ratio scale the Hermite
            // basis uses, so wider key gaps bend the curve more.
            Vector2 dOut = (Vector2)outTangent * deltaTime;
            Vector2 dIn = (Vector2)inTangent * deltaTime;
            float p0p, p1p, p2p, p3p;
            this.CalcuateParam(ratio, out p0p, out p1p, out p2p, out p3p);
            return (Config.Vector2)(p0p * (Vector2)leftValue + p1p * dOut + p2p * dIn + p3p * (Vector2)rightValue);
        }

        public static readonly Vector2BezierEvaluator Evaluator = new Vector2BezierEvaluator();
    }

    public class ColorBezierEvaluator : SimpleBezierEvaluator<Config.Color>
    {
        protected override Config.Color BezierLerp(CurveType curveType, float deltaTime, Config.Color leftValue, Config.Color rightValue, Config.Color outTangent, Config.Color inTangent, float ratio)
        {
            // Applies the same Hermite blend as the Vector2 evaluator to all four colour channels.
            Color dOut = (Color)outTangent * deltaTime;
            Color dIn = (Color)inTangent * deltaTime;
            float p0p, p1p, p2p, p3p;
            this.CalcuateParam(ratio, out p0p, out p1p, out p2p, out p3p);
            return (Config.Color)(p0p * (Color)leftValue + p1p * dOut + p2p * dIn + p3p * (Color)rightValue);
        }

        public static readonly ColorBezierEvaluator Evaluator = new ColorBezierEvaluator();
    }

    public class FloatBezierEvaluator : SimpleBezierEvaluator<float>
    {
        protected override float BezierLerp(CurveType curveType, float deltaTime, float leftValue, float rightValue, float outTangent, float inTangent, float ratio)
        {
            float dOut = outTangent * deltaTime;
            float dIn = inTangent * deltaTime;
            float p0p, p1p, p2p, p3p;
            this.CalcuateParam(ratio, out p0p, out p1p, out p2p, out p3p);
            return p0p * leftValue + p1p * dOut + p2p * dIn + p3p * rightValue;
        }

        public static readonly FloatBezierEvaluator Evaluator = new FloatBezierEvaluator();
    }

    public class CameraEffectParamEvaluator : BezierEvaluator<CameraEffectParam>
    {
        /// <summary>
        /// Modifies and returns defaultValue itself. For each calculated descriptor, the same curve
        /// is evaluated with the evaluator for the descriptor's type, using the field's current
        /// value as fallback, and the result is written back. Descriptors of other types keep their
        /// values, and tween is always reported false.
        /// </summary>
        protected override CameraEffectParam DoEvaluate(AnimResource res, AnimCurveMetadata curve, KeyFrameGetter originGetter, float time, bool ignoreSpeed, CameraEffectParam defaultValue, out bool tween, bool usePositionFeature = false)
        {
            for (int i = 0; i < defaultValue.CalculateDescriptors.Length; i++)
            {
                CustomParamDescriptor desc = defaultValue.CalculateDescriptors[i];
                if (desc is CustomParamDescriptor<float>)
                {
                    CustomParamDescriptor<float> floatDesc = desc as CustomParamDescriptor<float>;
                    floatDesc.SetValueToObject(defaultValue,FloatBezierEvaluator.Evaluator.Evaluate(res, curve, floatDesc, time, ignoreSpeed, floatDesc.GetValueFromObject(defaultValue)));
                }
                else if (desc is CustomParamDescriptor<Config.Vector2>)
                {
                    CustomParamDescriptor<Config.Vector2> vector2Desc = desc as CustomParamDescriptor<Config.Vector2>;
                    vector2Desc.SetValueToObject(defaultValue,Vector2BezierEvaluator.Evaluator.Evaluate(res, curve, vector2Desc, time, ignoreSpeed, vector2Desc.GetValueFromObject(defaultValue)));
                }
                else if (desc is CustomParamDescriptor<Config.Vector3>)
                {
                    CustomParamDescriptor<Config.Vector3> vector3Desc = desc as CustomParamDescriptor<Config.Vector3>;
                    vector3Desc.SetValueToObject(defaultValue,Vector3BezierEvaluator.Evaluator.Evaluate(res, curve, vector3Desc, time, ignoreSpeed,vector3Desc.GetValueFromObject(defaultValue)));
                }
                else if (desc is CustomParamDescriptor<Config.Color>)
                {
                    CustomParamDescriptor<Config.Color> colorDesc = desc as CustomParamDescriptor<Config.Color>;
                    colorDesc.SetValueToObject(defaultValue, ColorBezierEvaluator.Evaluator.Evaluate(res, curve, colorDesc, time, ignoreSpeed,colorDesc.GetValueFromObject(defaultValue)));
                }
            }
            tween = false;
            return defaultValue;
        }

		public static CameraEffectParamEvaluator Evaluator = new CameraEffectParamEvaluator();
    }
}
