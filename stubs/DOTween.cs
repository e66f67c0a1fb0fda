// Stand-in for DOTween (an outside library), written from its caller in src/: Material.DOFade fades the alpha over frames,
// with its loops and callbacks.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear }
	public enum LoopType { Yoyo }

	public class Tweener : MonoBehaviour
	{
		internal Material material;
		internal float from, to, duration;
		float t;
		int loops = 1;
		Action onStart, onUpdate, onComplete;

		public Tweener SetLoops(int loops, LoopType loopType) { this.loops = loops; return this; }
		/// <summary>
		/// The ease is ignored here, so the fade is always linear, unlike DOTween.
		/// </summary>
		public Tweener SetEase(Ease ease) => this;
		public Tweener OnStart(Action action) { onStart = action; return this; }
		public Tweener OnUpdate(Action action) { onUpdate = action; return this; }
		public Tweener OnComplete(Action action) { onComplete = action; return this; }

		void Start() => onStart?.Invoke();
		void Update()
		{
			t += Time.deltaTime / duration;
			// A loops count of -1, endless in DOTween, ends here on the first frame.
			bool done = t >= loops;
			int loop = done ? loops - 1 : (int)t;
			float f = done ? 1 : t - loop;
			var color = material.color;
			color.a = from + (to - from) * (loop % 2 == 0 ? f : 1 - f);
			material.color = color;
			onUpdate?.Invoke();
			if (!done) return;
			onComplete?.Invoke();
			Destroy(gameObject);
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOFade(this Material material, float endValue, float duration)
		{
			var tween = new GameObject("[DOTween]").AddComponent<Tweener>();
			tween.material = material;
			tween.from = material.color.a;
			tween.to = endValue;
			tween.duration = duration;
			return tween;
		}
	}
}
