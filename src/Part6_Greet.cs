using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using ASM2011_demo.greetPart;


namespace ASM2011_demo
{
    /// <summary>
    /// The greetings: squares drift across the screen while the greeting lines are written one
    /// after another in the middle.
    /// </summary>
    class Part6_Greet:Part
    {
        SpriteFont segoe;
        Texture2D white;
        List<Particle> particles;
        /// <summary>
        /// A fixed seed, like the other scenes, so the particles move the same way on every run.
        /// </summary>
        System.Random rnd = new System.Random(3567);
        string[] greetings = { "Greetings to", "everyone at the party", "all who make demos", "all who watch them", "the coders", "the musicians", "the modelers", "friends near and far", "see you next year" };
        double lineTime = 5;
        double elapsed = 0;

        public Part6_Greet()
        {

        }
        public override void Initialize()
        {
            particles = new List<Particle>();
            for (int i = 0; i < 60; i++)
            {
                Particle particle = new Particle();
                particle.pos = new Vector2(rnd.Next(480), rnd.Next(800));
                particle.scale = 2 + rnd.NextDouble() * 10;
                particle.speed = 40 + rnd.NextDouble() * 120;
                NewTarget(particle);
                particles.Add(particle);
            }
        }

        public override void LoadContent()
        {
            segoe = Content.Load<SpriteFont>("segoe");
            white = new Texture2D(GraphicsDevice, 1, 1);
            white.SetData(new Color[] { Color.White });
        }

        public override void UnloadContent()
        {
            white.Dispose();
        }
        public override void Update(GameTime gameTime)
        {
            float seconds = (float)gameTime.ElapsedGameTime.TotalSeconds;
            elapsed += seconds;
            foreach (Particle particle in particles)
            {
                Vector2 target = new Vector2(particle.targetX, particle.targetY);
                float distance = Vector2.Distance(particle.pos, target);
                float step = (float)particle.speed * seconds;
                // A particle that reaches its target is given a new one, so it keeps moving.
                if (distance <= step)
                {
                    particle.pos = target;
                    NewTarget(particle);
                }
                else
                {
                    particle.pos += (target - particle.pos) * (step / distance);
                }
                int size = (int)(particle.scale * 4);
                particle.targetRectangle = new Rectangle((int)particle.pos.X - size / 2, (int)particle.pos.Y - size / 2, size, size);
            }
        }
        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            GraphicsDevice.BlendState = BlendState.Opaque;
            GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;

            // Each line stays lineTime seconds of this scene, brightening as it is written, and
            // the list starts over after the last line.
            int line = (int)(elapsed / lineTime) % greetings.Length;
            int bright = (int)(255 * Math.Min(1, (elapsed % lineTime) * 2));
            Vector2 size = segoe.MeasureString(greetings[line]);

            SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);
            foreach (Particle particle in particles)
            {
                SpriteBatch.Draw(white, particle.targetRectangle, new Color(60, 60, 90));
            }
            SpriteBatch.DrawString(segoe, greetings[line], new Vector2(240, 400) - size / 2, new Color(bright, bright, bright));
            SpriteBatch.End();
        }

        private void NewTarget(Particle particle)
        {
            particle.targetX = rnd.Next(480);
            particle.targetY = rnd.Next(800);
        }
    }
}
