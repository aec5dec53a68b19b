// Stand-in for DOTween (namespace DG.Tweening; no registry serves it): a small working tween engine for the
// calls the code makes. A tween moves its Transform over the frames with the ease asked for (ticked in Update,
// by Time.deltaTime, by a hidden DontDestroyOnLoad object) and calls OnComplete when it reaches its end.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// This stub has only Linear and OutQuad, unlike DOTween's full Ease list; OutQuad is the
    /// default, as in DOTween, and is computed here as p * (2 - p), so p 0.5 gives 0.75.
    /// </summary>
    public enum Ease { Linear, OutQuad }

    public class Tweener
    {
        readonly Transform target;
        readonly int kind, mask; // kind: 0 position, 1 localPosition, 2 localEulerAngles; mask: axes moved (x=1, y=2, z=4)
        readonly float duration;
        Vector3 from, to;
        float elapsed;
        bool started, playing = true, backwards, autoKill = true;
        internal bool killed;
        Ease ease = Ease.OutQuad;
        TweenCallback onComplete;

        internal Tweener(Transform t, int kind, Vector3 end, int mask, float duration)
        {
            target = t; this.kind = kind; to = end; this.mask = mask; this.duration = duration;
            DOTweenRunner.Add(this);
        }

        public Tweener SetEase(Ease e) { ease = e; return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }
        public Tweener SetAutoKill(bool autoKillOnCompletion) { autoKill = autoKillOnCompletion; return this; }
        public Tweener Play() { if (!AtEnd) playing = true; return this; }
        public Tweener Pause() { playing = false; return this; }
        public void PlayForward() { backwards = false; Play(); }
        public void PlayBackwards() { backwards = true; Play(); }

        bool AtEnd => backwards ? elapsed <= 0f : elapsed >= duration;

        Vector3 Get() => kind == 0 ? target.position : kind == 1 ? target.localPosition : target.localEulerAngles;

        float Lerp(float a, float b, float p) => kind == 2 ? a + (((b - a) % 360f + 540f) % 360f - 180f) * p : a + (b - a) * p;

        internal void Tick(float dt)
        {
            if (killed || !playing) return;
            if (target == null) { killed = true; return; }
            if (!started) { from = Get(); started = true; }
            elapsed = Mathf.Clamp(elapsed + (backwards ? -dt : dt), 0f, duration);
            float p = duration > 0f ? elapsed / duration : backwards ? 0f : 1f;
            if (ease == Ease.OutQuad) p = p * (2f - p);
            Vector3 v = Get();
            if ((mask & 1) != 0) v.x = Lerp(from.x, to.x, p);
            if ((mask & 2) != 0) v.y = Lerp(from.y, to.y, p);
            if ((mask & 4) != 0) v.z = Lerp(from.z, to.z, p);
            if (kind == 0) target.position = v; else if (kind == 1) target.localPosition = v; else target.localEulerAngles = v;
            if (!AtEnd) return;
            playing = false;
            if (backwards) return;
            if (autoKill) killed = true;
            if (onComplete != null) onComplete();
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// DOTween's DOMove-style shortcuts also take an optional snapping flag, and its
        /// DOLocalRotate takes a RotateMode; these take only the end value and duration, and
        /// rotation here always goes the shortest way round.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 end, float duration) => new Tweener(t, 0, end, 7, duration);
        public static Tweener DOMoveX(this Transform t, float end, float duration) => new Tweener(t, 0, new Vector3(end, 0f, 0f), 1, duration);
        public static Tweener DOLocalMove(this Transform t, Vector3 end, float duration) => new Tweener(t, 1, end, 7, duration);
        public static Tweener DOLocalMoveY(this Transform t, float end, float duration) => new Tweener(t, 1, new Vector3(0f, end, 0f), 2, duration);
        public static Tweener DOLocalMoveZ(this Transform t, float end, float duration) => new Tweener(t, 1, new Vector3(0f, 0f, end), 4, duration);
        public static Tweener DOLocalRotate(this Transform t, Vector3 end, float duration) => new Tweener(t, 2, end, 7, duration);
    }

    sealed class DOTweenRunner : MonoBehaviour
    {
        static DOTweenRunner instance;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener t)
        {
            if (instance == null || !instance.gameObject.scene.isLoaded)
            {
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<DOTweenRunner>();
            }
            instance.tweens.Add(t);
        }

        void Update()
        {
            foreach (Tweener t in tweens.ToArray()) t.Tick(Time.deltaTime);
            tweens.RemoveAll(t => t.killed);
        }
    }
}
