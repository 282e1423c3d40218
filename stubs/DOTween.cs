// Small working replacement for the DOTween tween library (DG.Tweening), which no registry serves:
// only the shortcuts that src/ calls. As in DOTween, the tweens advance on the engine's frames through
// an updater object, ease OutQuad, end exactly on their end value and then call OnComplete; a tween
// whose target is destroyed is dropped.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Unlike a DOTween Tweener, which also offers SetEase, SetDelay, Kill and other settings, this
    /// one offers only OnComplete. Every tween here therefore eases OutQuad, starts at once and
    /// runs until its end or until its target is destroyed.
    /// </summary>
    public class Tweener
    {
        internal Object target;
        internal float duration;
        internal float elapsed;
        internal Action<float> apply;
        internal TweenCallback onComplete;

        /// <summary>
        /// In DOTween, OnComplete is an extension method on any Tween; in this stub it is a member
        /// of Tweener alone.
        /// </summary>
        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float from = target.localPosition.x;
            return DOTweenComponent.Add(target, duration, eased => target.localPosition = new Vector3(from + (endValue - from) * eased, target.localPosition.y, target.localPosition.z));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float from = target.localPosition.y;
            return DOTweenComponent.Add(target, duration, eased => target.localPosition = new Vector3(target.localPosition.x, from + (endValue - from) * eased, target.localPosition.z));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localScale;
            return DOTweenComponent.Add(target, duration, eased => target.localScale = from + (endValue - from) * eased);
        }

        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            Color from = target.color;
            return DOTweenComponent.Add(target, duration, eased => target.color = new Color(from.r + (endValue.r - from.r) * eased,
                from.g + (endValue.g - from.g) * eased, from.b + (endValue.b - from.b) * eased, from.a + (endValue.a - from.a) * eased));
        }
    }

    /// <summary>
    /// The updater object "[DOTween]", made with the first tween of a scene.
    /// </summary>
    public class DOTweenComponent : MonoBehaviour
    {
        private static DOTweenComponent updater;
        private static readonly List<Tweener> tweens = new List<Tweener>();

        internal static Tweener Add(Object target, float duration, Action<float> apply)
        {
            if (updater == null)
            {
                tweens.Clear();
                updater = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            }
            Tweener tween = new Tweener { target = target, duration = duration, apply = apply };
            tweens.Add(tween);
            return tween;
        }

        private void Update()
        {
            foreach (Tweener tween in tweens.ToList())
            {
                if (tween.target == null)
                {
                    tweens.Remove(tween);
                    continue;
                }
                tween.elapsed += Time.deltaTime;
                float t = Math.Min(tween.elapsed / tween.duration, 1);
                tween.apply(t * (2 - t));
                if (t == 1)
                {
                    tweens.Remove(tween);
                    Engine.Call(() => tween.onComplete?.Invoke());
                }
            }
        }
    }
}
