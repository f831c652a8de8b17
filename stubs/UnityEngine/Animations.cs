// Stands in for the Unity engine: animation data and players. Curves evaluate for real; Animation and
// Animator keep their clips and state and advance their time; no pose is applied to a model.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public enum AnimationCullingType { AlwaysAnimate }

	public partial struct Keyframe
	{
		public Keyframe(float time, float value) : this(time, value, 0f, 0f) {}
		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}

		public float time { get; set; }
		public float value { get; set; }
		public float inTangent { get; set; }
		public float outTangent { get; set; }
	}

	[System.Serializable]
	public partial class AnimationCurve
	{
		List<Keyframe> keyList = new List<Keyframe>();

		public AnimationCurve() {}
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		public Keyframe[] keys
		{
			get { return keyList.ToArray(); }
			set { keyList = new List<Keyframe>(value ?? new Keyframe[0]); keyList.Sort((a, b) => a.time.CompareTo(b.time)); }
		}
		public int length { get { return keyList.Count; } }
		public Keyframe this[int index] { get { return keyList[index]; } }

		int AddKey(Keyframe key)
		{
			int i = keyList.FindIndex(k => k.time >= key.time);
			if (i >= 0 && keyList[i].time == key.time)
				return -1;
			if (i < 0)
				i = keyList.Count;
			keyList.Insert(i, key);
			return i;
		}

		public int MoveKey(int index, Keyframe key)
		{
			keyList.RemoveAt(index);
			return AddKey(key);
		}

		// Hermite interpolation between the keys around time, clamped at both ends.
		public float Evaluate(float time)
		{
			if (keyList.Count == 0)
				return 0f;
			if (time <= keyList[0].time)
				return keyList[0].value;
			Keyframe last = keyList[keyList.Count - 1];
			if (time >= last.time)
				return last.value;
			int i = 1;
			while (keyList[i].time < time)
				i++;
			Keyframe a = keyList[i - 1], b = keyList[i];
			float dt = b.time - a.time;
			float t = (time - a.time) / dt;
			float t2 = t * t, t3 = t2 * t;
			return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * a.outTangent * dt + (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * b.inTangent * dt;
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float tangent = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
		}
		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
		}
	}

	public sealed partial class AnimationClip : Object
	{
		// the clip's length in seconds; a bundle line sets it (the engine derives it from the clip's keys)
		public float length;

		/// <summary>
		/// Empty: the GameObject is left as it is, whereas Unity sets its animated properties to
		/// the clip's values at that time.
		/// </summary>
		public void SampleAnimation(GameObject go, float time) {}
	}

	public partial class AnimationState
	{
		internal AnimationState(AnimationClip clip, string name)
		{
			this.clip = clip;
			this.name = name;
		}

		public AnimationClip clip { get; private set; }
		public string name { get; set; }
		public bool enabled { get; set; }
		public float time { get; set; }
		public float speed { get; set; } = 1f;
		public float weight { get; set; }
		public int layer { get; set; }
		public float length { get { return clip == null ? 0f : clip.length; } }
		public float normalizedTime { get { return length == 0f ? 0f : time / length; } set { time = value * length; } }
	}

	// Legacy animation player: plays its clips by name, advancing their time each frame.
	public partial class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		public AnimationClip clip;
		public bool playAutomatically { get; set; } = true;
		public AnimationCullingType cullingType { get; set; }
		public bool isPlaying { get { return states.Exists(s => s.enabled); } }

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			RemoveClip(newName);
			states.Add(new AnimationState(clip, newName));
		}
		public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }

		public bool Play() { return clip != null && Play(clip.name); }
		/// <summary>
		/// mode is ignored, so even StopAll only stops the states on the default clip's layer.
		/// </summary>
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState s = this[animation];
			if (s == null)
				return false;
			foreach (AnimationState o in states)
				if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer))
					o.enabled = false;
			s.enabled = true;
			s.time = 0f;
			s.weight = 1f;
			return true;
		}
		/// <summary>
		/// No fade: the state starts at full weight at once, where Unity blends it in over
		/// fadeLength.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
		public void Stop()
		{
			foreach (AnimationState s in states)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}
		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}
		/// <summary>
		/// Empty, whereas Unity applies the playing states' current pose to the object.
		/// </summary>
		public void Sample() {}

		internal override void EngineUpdate()
		{
			foreach (AnimationState s in states)
			{
				if (!s.enabled)
					continue;
				s.time += Time.deltaTime * s.speed;
				// There is no wrap mode, so every state stops once its time reaches the clip's
				// length, even where Unity would keep a looping clip playing.
				if (s.time >= s.length)
					s.enabled = false;
			}
		}

		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }
	}

	public partial struct AnimatorStateInfo
	{
		internal int hash;
		internal float time;
		internal float duration;

		public int shortNameHash { get { return hash; } }
		public float normalizedTime { get { return duration > 0f ? time / duration : 0f; } }
		public float length { get { return duration; } }
		public bool IsName(string name) { return Animator.StringToHash(name) == hash; }
	}

	// Animator: keeps its parameters and the state it was told to play, whose time advances with the frames.
	public partial class Animator : Behaviour
	{
		readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
		AnimatorStateInfo current;

		public float speed { get; set; } = 1f;

		public static int StringToHash(string name)
		{
			unchecked
			{
				int h = (int)2166136261;
				foreach (char c in name)
					h = (h ^ c) * 16777619;
				return h;
			}
		}

		public void Play(string stateName) { Play(StringToHash(stateName), -1, 0f); }
		public void Play(string stateName, int layer) { Play(StringToHash(stateName), layer, 0f); }
		public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), layer, normalizedTime); }
		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			current.hash = stateNameHash;
			current.time = Mathf.Max(normalizedTime, 0f) * current.duration;
		}
		/// <summary>
		/// Switches state at once, without Unity's blend over transitionDuration.
		/// </summary>
		public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
		public void CrossFade(int stateNameHash, float transitionDuration) { Play(stateNameHash, -1, 0f); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return current; }
		// A state change is immediate here, so no transition is ever under way.
		public bool IsInTransition(int layerIndex) { return false; }

		public void SetBool(string name, bool value) { parameters[StringToHash(name)] = value; }
		public void SetBool(int id, bool value) { parameters[id] = value; }
		public void SetFloat(string name, float value) { parameters[StringToHash(name)] = value; }
		public void SetFloat(int id, float value) { parameters[id] = value; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(StringToHash(name), out v) ? (float)v : 0f; }
		/// <summary>
		/// The trigger stays true until ResetTrigger. In Unity, a transition that uses the trigger
		/// clears it.
		/// </summary>
		public void SetTrigger(string name) { parameters[StringToHash(name)] = true; }
		public void ResetTrigger(string name) { parameters[StringToHash(name)] = false; }
		public void SetTrigger(int id) { parameters[id] = true; }

		internal override void EngineUpdate() { current.time += Time.deltaTime * speed; }
	}

}

namespace UnityEngine.Experimental.Director
{
	// The engine's playable director component; the Lua wrappers name it, nothing plays.
	public class DirectorPlayer : Behaviour
	{
	}
}
