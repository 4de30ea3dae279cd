// Small working replacement of DOTween (not DOTween itself): only Transform.DOScale(Vector3, float)
// is called. It tweens localScale linearly from its value at the call to the target over the
// duration, in scaled time, stepped once a frame by the stand-in engine.
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener
    {
        readonly Transform target;
        readonly Vector3 from, to;
        readonly float duration;
        float elapsed;

        internal Tweener(Transform target, Vector3 to, float duration)
        {
            this.target = target;
            from = target.localScale;
            this.to = to;
            this.duration = duration;
            Engine.AddFrameTask(Step);
        }

        /// <summary>Returns false once the tween is over or its target is gone.</summary>
        bool Step()
        {
            if (target == null) return false;
            elapsed += Time.deltaTime;
            target.localScale = duration <= 0 ? to : Vector3.Lerp(from, to, elapsed / duration);
            return elapsed < duration;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, endValue, duration);
        }
    }
}

namespace DG.Tweening.Core { }
namespace DG.Tweening.Plugins { }
namespace DG.Tweening.Plugins.Options { }
