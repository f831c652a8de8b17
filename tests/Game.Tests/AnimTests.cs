/*
 * Runs the animation code under xUnit. Two facts evaluate key-frame curves directly, and two play
 * templates through AnimController while EngineLoop.RunFrames advances engine frames. Host is one
 * DispatchProxy class that serves as both IAnimAPI and IAnimResourceFactory. Its static template,
 * api and shown fields are state the playing tests set before AnimController.Play and read
 * afterwards. Each playing test gives AnimManager.Instance a fresh Host factory before it plays.
 * The Engine collection keeps these facts from running in parallel with other tests that share
 * that engine loop.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Anim;
using Anim.Config;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The animation system: key-frame curves evaluated by the game's Bezier evaluators,
    // and a template played by AnimController on its StoryBoard over engine frames.
    [Collection("Engine")]
    public class AnimTests
    {
        /// <summary>
        /// Wraps the keys in a CurveAlpha float curve; called with no keys it gives the empty curve
        /// the last assertion evaluates.
        /// </summary>
        static AnimFloatCurve Curve(params AnimKeyFrame<float>[] keys)
        {
            return new AnimFloatCurve { curveType = CurveType.CurveAlpha, keyframes = keys };
        }

        [Fact]
        public void FloatCurveInterpolatesBetweenKeysHoldsStepsAndClamps()
        {
            var e = FloatBezierEvaluator.Evaluator;
            // Hermite blend of 0 and 10 halfway through a 2 s segment, plus the out tangent's share
            // (4 per second * 2 s * 0.125).
            var curve = Curve(new AnimKeyFrame<float> { time = 0, value = 0, outTangent = 4, tween = true },
                new AnimKeyFrame<float> { time = 2, value = 10 });
            // At the midpoint both value weights are 0.5, so 0 and 10 give 5, and the out-tangent
            // term adds 1 for 6; the second key's in tangent is left at 0, so its term adds
            // nothing.
            Assert.Equal(6f, e.Evaluate(null, curve, 1f, false, -1f), 3);
            // Times before the first key clamp to its value and times after the last key clamp to
            // 10.
            Assert.Equal(0f, e.Evaluate(null, curve, -1f, false, -1f));
            Assert.Equal(10f, e.Evaluate(null, curve, 5f, false, -1f));
            // A key without tween holds its value until the next key.
            var step = Curve(new AnimKeyFrame<float> { time = 0, value = 3 }, new AnimKeyFrame<float> { time = 2, value = 10 });
            // At 1.9 s, just short of the next key at 2 s, the untweened key still gives 3.
            Assert.Equal(3f, e.Evaluate(null, step, 1.9f, false, -1f));
            // With no keys the curve yields the last argument passed to Evaluate, here -1.
            Assert.Equal(-1f, e.Evaluate(null, Curve(), 1f, false, -1f));
        }

        [Fact]
        public void CameraEffectCurveInterpolatesEachFieldOfTheEffect()
        {
            var curve = new AnimCameraEffectCurve
            {
                curveType = CurveType.CurveDepthOfField,
                keyframes = new[]
                {
                    new AnimKeyFrame<CameraEffectParam> { time = 0, tween = true, value = new DepthOfFieldEffect { aperture = 1, focalDistance = 10 } },
                    new AnimKeyFrame<CameraEffectParam> { time = 1, value = new DepthOfFieldEffect { aperture = 3, focalDistance = 20 } },
                }
            };
            // Each field of the effect is blended on its own: with no tangents the midpoint
            // weights are 0.5 each, so aperture 1 to 3 gives 2 and focal distance 10 to 20 gives
            // 15. The new DepthOfFieldEffect passed last is the value used when the curve has no
            // keys.
            var result = (DepthOfFieldEffect)CameraEffectParamEvaluator.Evaluator.Evaluate(null, curve, 0.5f, false, new DepthOfFieldEffect());
            Assert.Equal(2f, result.aperture, 3);
            Assert.Equal(15f, result.focalDistance, 3);
        }

        // The host's services, answering as a quiet host does: every animation may play, the
        // clock runs, everything else is a no-op.
        public class Host : DispatchProxy
        {
            /// <summary>
            /// Static because DispatchProxy.Create builds the proxy itself and takes no arguments,
            /// so the tests hand it data through these fields; they keep their values from one test
            /// to the next.
            /// </summary>
            public static AnimTemplate template;
            public static IAnimAPI api;
            public static readonly List<string> shown = new List<string>();

            protected override object Invoke(MethodInfo method, object[] args)
            {
                switch (method.Name)
                {
                    case "get_API": return api;
                    // The second argument is cleared, and a template comes back only when its id
                    // equals the first argument, so any other id gives null, as Play(1234)
                    // expects.
                    case "GetAnimTemplateWithId": args[1] = null; return template != null && template.id == (int)args[0] ? template : null;
                    case "CanPlayAnim": case "IsTicking": return true;
                    case "ShowUI": shown.Add((string)args[0]); return null;
                }
                // Every other member gets its return type's default: a zeroed value for value
                // types (false, 0) and null for reference types and void.
                return method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
            }
        }

        /// <summary>
        /// Builds one play-control event of the given type and parameter at the given time on the
        /// timeline.
        /// </summary>
        static TimelinePlayControlEvent Control(float time, AnimPlayControlEventType evt, TimelineEventParam param)
        {
            return new TimelinePlayControlEvent { time = time, evt = evt, param = param };
        }

        [Fact]
        public void TemplatePlaysFiresEventsLoopsOnCountableGotoAndFinishes()
        {
            Host.api = DispatchProxy.Create<IAnimAPI, Host>();
            AnimManager.Instance.SetFactory(DispatchProxy.Create<IAnimResourceFactory, Host>(), true);
            // Template 9001 lasts 1 s at 30 frames per second: a label "a" at 0.1 s, a message at
            // 0.3 s and a goto back to "a" at 0.6 s limited to two jumps.
            Host.template = new AnimTemplate
            {
                id = 9001, time_span = 1f, frame_rate = 30,
                units = new[]
                {
                    new AnimUnit
                    {
                        guid = "pc", type = AnimUnitType.AnimUnitPlayControl,
                        events = new TimelineEventMetadata[]
                        {
                            Control(0.1f, AnimPlayControlEventType.PlayControlEventLabel, new GotoPlayParam { label = "a" }),
                            Control(0.3f, AnimPlayControlEventType.PlayControlEventSendMessage, new MessageParam { message = "hello" }),
                            Control(0.6f, AnimPlayControlEventType.PlayControlEventCountableGoto, new GotoPlayParam { label = "a", testCount = 2 }),
                        }
                    }
                }
            };
            var messages = new List<string>();
            int finished = 0;
            // The finish callback counts finishes; the message handler records each message and
            // lets playback go on with AnimReaction.None.
            AnimController controller = AnimController.Play(9001, null, 0f, null, () => finished++,
                (c, m) => { messages.Add(m); return AnimReaction.None; });
            Assert.NotNull(controller);
            Assert.Single(AnimManager.Instance.GetPlayingControllers(9001));
            // Twenty frames are enough for playback to have passed the label event at 0.1 s, so
            // the controller reports itself inside "a".
            EngineLoop.RunFrames(20);
            Assert.True(controller.IsInLabel("a"));
            EngineLoop.RunFrames(100);
            // Played once, then sent back to the label twice.
            Assert.Equal(new[] { "hello", "hello", "hello" }, messages);
            // Once the goto's count is spent it is passed over, playback runs to the 1 s end, and
            // the finish callback fires exactly once.
            Assert.Equal(1, finished);
            Assert.True(controller.Finished);
            // The finished controller is no longer among the manager's playing controllers for
            // 9001.
            Assert.Empty(AnimManager.Instance.GetPlayingControllers(9001));
            // The factory has no template with id 1234, so Play returns null.
            Assert.Null(AnimController.Play(1234));
        }

        // The shipped rename animation 441 as GameRoleRenameState plays it: it opens the name window
        // and holds before "renamed" (a skip there goes back to "beforerename"); resumed once the
        // name is taken, it reaches "renamed" (a skip there stops it) and ends.
        [Fact]
        public void RenameAnimation_OpensTheNameWindowAndHolds_ThenReachesRenamedAndEndsOnceResumed()
        {
            // Climbs from the test's output directory until it finds a folder holding
            // gamedata/StreamingAssets; the test needs that gamedata folder above where it runs.
            string dir = AppContext.BaseDirectory;
            while (!System.IO.Directory.Exists(System.IO.Path.Combine(dir, "gamedata", "StreamingAssets")))
                dir = System.IO.Path.GetDirectoryName(dir);
            // Reads the shipped animations.xml as an array of AnimTemplate under its "animations"
            // root element.
            var rows = (AnimTemplate[])CALTAVIA.XMLUtil.Read(System.IO.Path.Combine(dir, "gamedata", "com.lorderex.ff",
                "config_override", "common", "config", "animations.xml"), typeof(AnimTemplate[]), "animations");
            Host.api = DispatchProxy.Create<IAnimAPI, Host>();
            AnimManager.Instance.SetFactory(DispatchProxy.Create<IAnimResourceFactory, Host>(), true);
            // Host serves row 441 to the manager, so Play(441) gets the shipped template.
            Host.template = Array.Find(rows, t => t.id == 441);
            Host.shown.Clear();
            int finished = 0;
            AnimController controller = AnimController.Play(441, null, 0f, null, () => finished++);
            // After 300 frames the name window has been asked for exactly once, through ShowUI
            // with "CmdCreateRoleName", and playback is held in "beforerename" without finishing.
            EngineLoop.RunFrames(300);
            Assert.Equal(new[] { "CmdCreateRoleName" }, Host.shown);
            Assert.True(controller.IsInLabel("beforerename"));
            Assert.Equal(0, finished);
            // Resuming stands for the name being taken; within 20 frames playback reaches
            // "renamed", and within 100 more it finishes once.
            controller.Resume();
            EngineLoop.RunFrames(20);
            Assert.True(controller.IsInLabel("renamed"));
            Assert.Equal(0, finished);
            EngineLoop.RunFrames(100);
            Assert.Equal(1, finished);
        }
    }
}
