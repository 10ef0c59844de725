// Stand-in for the HOTween tweening library: a small working replacement that tweens a Vector3 property
// frame by frame, with the one ease and loop type the game uses.
using System.Collections;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween {

	public enum EaseType { EaseInOutBounce }

	public enum LoopType { Yoyo }

	public class TweenParms {
		internal string property;
		internal Vector3 value;
		internal bool relative;
		internal int loops = 1;
		internal LoopType loopType;

		public TweenParms Prop(string propertyName, object endValue, bool isRelative) {
			property = propertyName;
			value = (Vector3)endValue;
			relative = isRelative;
			return this;
		}

		/// <summary>EaseInOutBounce is the only ease here.</summary>
		public TweenParms Ease(EaseType easeType) => this;

		public TweenParms Loops(int count, LoopType type) {
			loops = count;
			loopType = type;
			return this;
		}
	}

	public static class HOTween {
		public static void To(object target, float duration, TweenParms parms) {
			((Component)target).gameObject.AddComponent<Tween>().StartCoroutine(Run(target, duration, parms));
		}

		/// <summary>Each loop plays the tween once; a Yoyo loop after an odd one plays it backward.</summary>
		static IEnumerator Run(object target, float duration, TweenParms parms) {
			PropertyInfo property = target.GetType().GetProperty(parms.property);
			Vector3 from = (Vector3)property.GetValue(target);
			Vector3 change = parms.relative ? parms.value : parms.value - from;
			float start = Time.time;
			while (true) {
				float elapsed = Time.time - start;
				bool done = elapsed >= duration * parms.loops;
				int loop = done ? parms.loops - 1 : (int)(elapsed / duration);
				float f = done ? 1 : elapsed / duration - loop;
				if (parms.loopType == LoopType.Yoyo && loop % 2 == 1) f = 1 - f;
				property.SetValue(target, from + change * EaseInOutBounce(f));
				if (done) yield break;
				yield return null;
			}
		}

		static float EaseInOutBounce(float t) => t < 0.5f ? (1 - BounceOut(1 - 2 * t)) / 2 : (1 + BounceOut(2 * t - 1)) / 2;

		static float BounceOut(float t) {
			if (t < 1 / 2.75f) return 7.5625f * t * t;
			if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
			if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
			return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
		}
	}

	class Tween : MonoBehaviour { }
}
