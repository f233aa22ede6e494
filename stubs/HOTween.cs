// Stand-in for HOTween (Holoville.HOTween), the tween engine: a small working replacement that tweens
// a public field or property (float, Vector3, Quaternion, Color) of its target by reflection. A
// component on a hidden object kept across scene loads updates the tweens each frame.
using System;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Holoville.HOTween.Core
{
	public delegate void TweenCallback();
}

namespace Holoville.HOTween.Plugins
{
	/// <summary>Tweens one axis of a Vector3, to the value or, relative, by it.</summary>
	public abstract class PlugVector3Axis
	{
		internal readonly bool y, relative;
		internal readonly float value;

		internal PlugVector3Axis(bool y, float value, bool relative) { this.y = y; this.value = value; this.relative = relative; }
	}

	public sealed class PlugVector3X : PlugVector3Axis
	{
		public PlugVector3X(float x, bool relative = false) : base(false, x, relative) { }
	}

	public sealed class PlugVector3Y : PlugVector3Axis
	{
		public PlugVector3Y(float y, bool relative = false) : base(true, y, relative) { }
	}
}

namespace Holoville.HOTween
{
	/// <summary>Update: scaled time; TimeScaleIndependentUpdate: unscaled.</summary>
	public enum UpdateType { Update, TimeScaleIndependentUpdate }

	public enum LoopType { Restart, YoyoInverse }

	public enum EaseType { Linear, EaseOutExpo, EaseOutBack, EaseInOutSine, EaseInBack }

	public sealed class TweenParms
	{
		internal readonly List<(string name, object end, bool relative)> props = new List<(string, object, bool)>();
		internal float delay;
		internal UpdateType updateType;
		internal int loops = 1;
		internal LoopType loopType;
		internal EaseType ease;
		internal TweenCallback onStart, onComplete;

		public TweenParms Prop(string propName, object endVal, bool isRelative = false)
		{
			props.Add((propName, endVal, isRelative));
			return this;
		}

		public TweenParms Delay(float delay) { this.delay = delay; return this; }
		public TweenParms UpdateType(UpdateType updateType) { this.updateType = updateType; return this; }

		/// <summary>-1 loops forever.</summary>
		public TweenParms Loops(int loops, LoopType loopType = LoopType.Restart) { this.loops = loops; this.loopType = loopType; return this; }

		public TweenParms Ease(EaseType easeType) { ease = easeType; return this; }
		public TweenParms OnStart(TweenCallback function) { onStart = function; return this; }
		public TweenParms OnComplete(TweenCallback function) { onComplete = function; return this; }
	}

	public static class HOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();
		static TweenRunner runner;

		public static void To(object target, float duration, TweenParms parms)
		{
			if (!runner)
			{
				GameObject hidden = new GameObject("HOTween");
				Object.DontDestroyOnLoad(hidden);
				runner = hidden.AddComponent<TweenRunner>();
				tweens.Clear();
			}
			tweens.Add(new Tween(target, duration, parms));
		}

		/// <summary>Stops the target's tweens, with no OnComplete.</summary>
		public static void Kill(object target) { tweens.RemoveAll(t => t.target == target); }

		internal static void Step()
		{
			foreach (Tween t in tweens.ToArray())
				if (tweens.Contains(t) && !t.Advance())
					tweens.Remove(t);
		}
	}

	sealed class TweenRunner : MonoBehaviour
	{
		void Update() { HOTween.Step(); }
	}

	sealed class Tween
	{
		internal readonly object target;
		readonly float duration;
		readonly TweenParms parms;
		readonly List<(MemberInfo member, object start, object end)> values = new List<(MemberInfo, object, object)>();
		float time;
		bool started;

		internal Tween(object target, float duration, TweenParms parms) { this.target = target; this.duration = duration; this.parms = parms; }

		/// <summary>False once it has ended: done, or its target destroyed.</summary>
		internal bool Advance()
		{
			if (target is Object && !(Object)target)
				return false;
			time += parms.updateType == UpdateType.Update ? Time.deltaTime : Time.unscaledDeltaTime;
			if (!started)
			{
				if (time < parms.delay)
					return true;
				started = true;
				time -= parms.delay;
				foreach ((string name, object end, bool relative) in parms.props)
					values.Add(Begin(name, end, relative));
				if (parms.onStart != null)
					parms.onStart();
			}
			float loops = duration > 0 ? time / duration : float.MaxValue;
			bool done = parms.loops >= 0 && loops >= parms.loops;
			float t = done ? 1 : Ease(loops % 1);
			if (!done && parms.loopType == LoopType.YoyoInverse && (int)loops % 2 == 1)
				t = 1 - t;
			foreach ((MemberInfo member, object start, object end) in values)
				Set(member, Lerp(start, end, t));
			if (done && parms.onComplete != null)
				parms.onComplete();
			return !done;
		}

		/// <summary>The start value is read when the tween starts; an int end value is taken as a float.</summary>
		(MemberInfo, object, object) Begin(string name, object end, bool relative)
		{
			MemberInfo member = (MemberInfo)target.GetType().GetProperty(name) ?? target.GetType().GetField(name);
			object start = member is PropertyInfo ? ((PropertyInfo)member).GetValue(target) : ((FieldInfo)member).GetValue(target);
			PlugVector3Axis plug = end as PlugVector3Axis;
			if (plug != null)
			{
				Vector3 v = (Vector3)start;
				float from = plug.y ? v.y : v.x, to = plug.value + (plug.relative || relative ? from : 0);
				if (plug.y) v.y = to; else v.x = to;
				end = v;
			}
			else if (start is float)
				end = Convert.ToSingle(end) + (relative ? (float)start : 0);
			else if (relative)
				end = (Vector3)start + (Vector3)end;
			return (member, start, end);
		}

		void Set(MemberInfo member, object value)
		{
			if (member is PropertyInfo)
				((PropertyInfo)member).SetValue(target, value);
			else
				((FieldInfo)member).SetValue(target, value);
		}

		static object Lerp(object a, object b, float t)
		{
			if (a is float)
				return (float)a + ((float)b - (float)a) * t;
			if (a is Vector3)
				return (Vector3)a + ((Vector3)b - (Vector3)a) * t;
			if (a is Color)
			{
				Color c = (Color)a, d = (Color)b;
				return new Color(c.r + (d.r - c.r) * t, c.g + (d.g - c.g) * t, c.b + (d.b - c.b) * t, c.a + (d.a - c.a) * t);
			}
			Quaternion p = (Quaternion)a, q = (Quaternion)b;
			Quaternion r = new Quaternion(p.x + (q.x - p.x) * t, p.y + (q.y - p.y) * t, p.z + (q.z - p.z) * t, p.w + (q.w - p.w) * t);
			float n = (float)Math.Sqrt(r.x * r.x + r.y * r.y + r.z * r.z + r.w * r.w);
			return new Quaternion(r.x / n, r.y / n, r.z / n, r.w / n);
		}

		float Ease(float t)
		{
			const float s = 1.70158f;
			switch (parms.ease)
			{
				case EaseType.EaseOutExpo: return 1 - (float)Math.Pow(2, -10 * t);
				case EaseType.EaseOutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
				case EaseType.EaseInOutSine: return (1 - (float)Math.Cos(Math.PI * t)) / 2;
				case EaseType.EaseInBack: return t * t * ((s + 1) * t - s);
				default: return t;
			}
		}
	}
}
