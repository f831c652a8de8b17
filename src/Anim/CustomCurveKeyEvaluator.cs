/*
 * Evaluates a custom curve key at a given time by walking its parameter descriptors and handing
 * each float, Vector2, Vector3 or Color parameter to the matching typed bezier evaluator
 * singleton. Each result is stored back into defaultValue through the descriptor's setter, and
 * that same object is returned.
 */
using Anim.Config;

namespace Anim
{
    public class CustomCurveKeyEvaluator : BezierEvaluator<CustomCurveKey>
    {
        protected override CustomCurveKey DoEvaluate(AnimResource resource, AnimCurveMetadata curve, KeyFrameGetter originGetter, float time, bool ignoreSpeed, CustomCurveKey defaultValue, out bool tween, bool usePositionFeature = false)
        {
            for (int i = 0; i < defaultValue.Descriptors.Length; ++i)
            {
                CustomParamDescriptor descriptor = defaultValue.Descriptors[i];
                // Descriptors of any other value type match no branch, so those parameters keep
                // whatever defaultValue already holds.
                if (descriptor is CustomParamDescriptor<float>)
                {
                    CustomParamDescriptor<float> cd = descriptor as CustomParamDescriptor<float>;
                    // The parameter's current value read from defaultValue is passed in as the
                    // fallback for the typed evaluation, and the result replaces it.
                    cd.SetValueToObject(defaultValue, FloatBezierEvaluator.Evaluator.Evaluate(resource, curve, cd, time, ignoreSpeed, cd.GetValueFromObject(defaultValue)));
                }
                else if (descriptor is CustomParamDescriptor<Vector2>)
                {
                    CustomParamDescriptor<Vector2> cd = descriptor as CustomParamDescriptor<Vector2>;
                    cd.SetValueToObject(defaultValue, Vector2BezierEvaluator.Evaluator.Evaluate(resource, curve, cd, time, ignoreSpeed, cd.GetValueFromObject(defaultValue)));
                }
                else if (descriptor is CustomParamDescriptor<Vector3>)
                {
                    CustomParamDescriptor<Vector3> cd = descriptor as CustomParamDescriptor<Vector3>;
                    cd.SetValueToObject(defaultValue, Vector3BezierEvaluator.Evaluator.Evaluate(resource, curve, cd, time, ignoreSpeed, cd.GetValueFromObject(defaultValue)));
                }
                else if (descriptor is CustomParamDescriptor<Color>)
                {
                    CustomParamDescriptor<Color> cd = descriptor as CustomParamDescriptor<Color>;
                    cd.SetValueToObject(defaultValue, ColorBezierEvaluator.Evaluator.Evaluate(resource, curve, cd, time, ignoreSpeed, cd.GetValueFromObject(defaultValue)));
                }
            }

            // Set to false on every return, whatever the per-parameter evaluations did.
            tween = false;
            return defaultValue;
        }

        #region Singleton

        public static CustomCurveKeyEvaluator Evaluator = new CustomCurveKeyEvaluator();
        #endregion
    }


}
