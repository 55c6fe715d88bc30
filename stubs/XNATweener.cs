// Stand-in for the XNATweener library, which no package registry serves. It holds only what
// Part7_Death calls: a Tweener that eases one value over game time, and two easing functions.
using Microsoft.Xna.Framework;

namespace XNATweener
{
    /// <summary>
    /// An easing: the value at time elapsed, going from start by change over duration.
    /// </summary>
    delegate float TweeningFunction(float time, float start, float change, float duration);

    class Tweener
    {
        private float from;
        private float change;
        private float duration;
        private float elapsed = 0;
        private TweeningFunction tweeningFunction;

        public Tweener(float from, float to, float duration, TweeningFunction tweeningFunction)
        {
            this.from = from;
            this.change = to - from;
            this.duration = duration;
            this.tweeningFunction = tweeningFunction;
        }

        /// <summary>
        /// Eases from "from" to "to" over duration seconds of Update, then holds "to".
        /// </summary>
        public float Position
        {
            get
            {
                if (elapsed >= duration)
                    return from + change;
                return tweeningFunction(elapsed, from, change, duration);
            }
        }

        public void Update(GameTime gameTime)
        {
            elapsed += (float)gameTime.ElapsedGameTime.TotalSeconds;
        }
    }

    static class Cubic
    {
        public static float EaseOut(float time, float start, float change, float duration)
        {
            float t = time / duration - 1;
            return change * (t * t * t + 1) + start;
        }
    }

    static class Quintic
    {
        public static float EaseOut(float time, float start, float change, float duration)
        {
            float t = time / duration - 1;
            return change * (t * t * t * t * t + 1) + start;
        }
    }
}
