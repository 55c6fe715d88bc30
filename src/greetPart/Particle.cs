/*
 * Plain mutable data for one particle: position, target point and rectangle, scale and speed.
 */
using Microsoft.Xna.Framework;

namespace ASM2011_demo.greetPart
{
    class Particle
    {
        public Vector2 pos = new Vector2(0, 0);
        public Rectangle targetRectangle = new Rectangle();
        public double scale;
        public float targetX;
        public float targetY;
        public double speed;
    }
}
