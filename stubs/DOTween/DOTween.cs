// Small working replacement for DOTween (a third-party tween library, not rebuilt): only the
// members the game's scripts call. Tweens run over time on the stand-in's frames, driven by a
// hidden MonoBehaviour kept across scene loads; the default ease is OutQuad.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only Fast exists here; DOTween's RotateMode also has FastBeyond360, WorldAxisAdd and
    /// LocalAxisAdd.
    /// </summary>
    public enum RotateMode { Fast }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal bool begun;
        internal Action begin;
        internal Action<float> apply;
        internal TweenCallback onComplete;
    }

    public class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    internal class TweenDriver : MonoBehaviour
    {
        static TweenDriver instance;
        readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween t)
        {
            if (!instance)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenDriver>();
            }
            instance.tweens.Add(t);
        }

        // A killed tween loses its target, so Update drops it without completing it.
        internal static int Kill(UnityEngine.Object target)
        {
            int n = 0;
            if (instance) foreach (Tween t in instance.tweens) if (t.target == target) { t.target = null; n++; }
            return n;
        }

        void Update()
        {
            foreach (Tween t in tweens.ToList())
            {
                if (!t.target) { tweens.Remove(t); continue; }
                try
                {
                    if (!t.begun) { t.begun = true; t.begin(); }
                    t.elapsed += Time.deltaTime;
                    float p = t.duration <= 0f ? 1f : Math.Min(1f, t.elapsed / t.duration);
                    t.apply(p >= 1f ? 1f : 1f - (1f - p) * (1f - p));
                    if (p < 1f) continue;
                    tweens.Remove(t);
                    t.onComplete?.Invoke();
                }
                catch (Exception e)
                {
                    tweens.Remove(t);
                    Debug.LogException(e);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener Make<T>(UnityEngine.Object target, float duration, Func<T> get, Action<T> set, Func<T, T> end, Func<T, T, float, T> lerp)
        {
            T from = default, to = default;
            var t = new Tweener { target = target, duration = duration };
            t.begin = () => { from = get(); to = end(from); };
            t.apply = e => set(e >= 1f ? to : lerp(from, to, e));
            TweenDriver.Add(t);
            return t;
        }

        static Vector3 LerpVector(Vector3 a, Vector3 b, float e) => Vector3.LerpUnclamped(a, b, e);
        static float LerpFloat(float a, float b, float e) => a + (b - a) * e;
        static Color LerpColor(Color a, Color b, float e) => new Color(LerpFloat(a.r, b.r, e), LerpFloat(a.g, b.g, e), LerpFloat(a.b, b.b, e), LerpFloat(a.a, b.a, e));

        /// <summary>
        /// snapping is ignored by every overload here, where DOTween rounds the tweened values to
        /// whole numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
            Make(t, duration, () => t.position, v => t.position = v, _ => endValue, LerpVector);
        public static Tweener DOMoveX(this Transform t, float endValue, float duration, bool snapping = false) =>
            Make(t, duration, () => t.position, v => t.position = new Vector3(v.x, t.position.y, t.position.z), s => new Vector3(endValue, s.y, s.z), LerpVector);
        public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false) =>
            Make(t, duration, () => t.position, v => t.position = new Vector3(t.position.x, v.y, t.position.z), s => new Vector3(s.x, endValue, s.z), LerpVector);
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
            Make(t, duration, () => t.localPosition, v => t.localPosition = v, _ => endValue, LerpVector);
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) =>
            Make(t, duration, () => t.localPosition, v => t.localPosition = new Vector3(v.x, t.localPosition.y, t.localPosition.z), s => new Vector3(endValue, s.y, s.z), LerpVector);
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) =>
            Make(t, duration, () => t.localPosition, v => t.localPosition = new Vector3(t.localPosition.x, v.y, t.localPosition.z), s => new Vector3(s.x, endValue, s.z), LerpVector);

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Rotate(t, duration, () => t.parent == null ? t.GetLocalEulerAngles(0) : t.eulerAngles, v => t.eulerAngles = v, endValue);
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Rotate(t, duration, () => t.GetLocalEulerAngles(0), v => t.localEulerAngles = v, endValue);

        // Fast turns the shortest way on each axis, then ends on the angles as given.
        static Tweener Rotate(Transform t, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 end)
        {
            Vector3 from = default, to = default;
            var tw = new Tweener { target = t, duration = duration };
            tw.begin = () =>
            {
                from = get();
                to = from + new Vector3(Delta(from.x, end.x), Delta(from.y, end.y), Delta(from.z, end.z));
            };
            tw.apply = e => set(e >= 1f ? end : LerpVector(from, to, e));
            TweenDriver.Add(tw);
            return tw;
        }

        static float Delta(float from, float to)
        {
            float d = Mathf.Repeat(to - from, 360f);
            return d > 180f ? d - 360f : d;
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) =>
            Make(t, duration, () => t.localScale, v => t.localScale = v, _ => endValue, LerpVector);
        public static Tweener DOScaleX(this Transform t, float endValue, float duration) =>
            Make(t, duration, () => t.localScale, v => t.localScale = new Vector3(v.x, t.localScale.y, t.localScale.z), s => new Vector3(endValue, s.y, s.z), LerpVector);
        public static Tweener DOScaleY(this Transform t, float endValue, float duration) =>
            Make(t, duration, () => t.localScale, v => t.localScale = new Vector3(t.localScale.x, v.y, t.localScale.z), s => new Vector3(s.x, endValue, s.z), LerpVector);

        static readonly System.Random random = new System.Random();

        static Tweener Shake(Transform t, float duration, Vector3 strength, bool fadeOut)
        {
            Vector3 start = default;
            var tw = new Tweener { target = t, duration = duration };
            tw.begin = () => start = t.localPosition;
            tw.apply = e =>
            {
                float k = e >= 1f ? 0f : fadeOut ? 1f - e : 1f;
                t.localPosition = start + Vector3.Scale(strength, new Vector3(Rand(), Rand(), Rand())) * k;
            };
            TweenDriver.Add(tw);
            return tw;
        }

        static float Rand() => (float)(random.NextDouble() * 2 - 1);

        /// <summary>
        /// vibrato and randomness are ignored: each frame draws a fresh random offset per axis
        /// within plus or minus strength, scaled down linearly when fadeOut, where DOTween shapes
        /// the shake from vibrato and randomness.
        /// </summary>
        public static Tweener DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true) =>
            Shake(t, duration, new Vector3(strength, strength, strength), fadeOut);
        public static Tweener DOShakePosition(this Camera c, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool fadeOut = true) =>
            Shake(c.transform, duration, strength, fadeOut);

        public static Tweener DOOrthoSize(this Camera c, float endValue, float duration) =>
            Make(c, duration, () => c.orthographicSize, v => c.orthographicSize = v, _ => endValue, LerpFloat);

        public static Tweener DOFade(this Graphic g, float endValue, float duration) =>
            Make(g, duration, () => g.color, v => g.color = v, s => new Color(s.r, s.g, s.b, endValue), LerpColor);
        public static Tweener DOColor(this Graphic g, Color endValue, float duration) =>
            Make(g, duration, () => g.color, v => g.color = v, _ => endValue, LerpColor);
        public static Tweener DOFade(this SpriteRenderer r, float endValue, float duration) =>
            Make(r, duration, () => r.color, v => r.color = v, s => new Color(s.r, s.g, s.b, endValue), LerpColor);
        public static Tweener DOColor(this SpriteRenderer r, Color endValue, float duration) =>
            Make(r, duration, () => r.color, v => r.color = v, _ => endValue, LerpColor);

        /// <summary>
        /// complete is ignored: the tween stops where it is and OnComplete never runs, where
        /// DOTween with complete true first jumps the tween to its end and calls OnComplete.
        /// </summary>
        public static int DOKill(this Component target, bool complete = false) => TweenDriver.Kill(target);

        public static Tweener DOText(this Text text, string endValue, float duration) =>
            Make(text, duration, () => 0f, v => text.text = endValue.Substring(0, (int)(endValue.Length * v)), _ => 1f, LerpFloat);
    }
}
