using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;


namespace ASM2011_demo
{
    /// <summary>
    /// Spikes: thin rays from the centre of the screen whose angles and lengths change with game
    /// time.
    /// </summary>
    class Part4_spike:Part
    {
        Texture2D white;
        Vector2 center = new Vector2(240, 400);
        int spikeCount = 32;

        public Part4_spike()
        {

        }
        public override void Initialize()
        {
        }

        public override void LoadContent()
        {
            // A 1x1 white texture, stretched into each ray in Draw.
            white = new Texture2D(GraphicsDevice, 1, 1);
            white.SetData(new Color[] { Color.White });
        }

        public override void UnloadContent()
        {
            white.Dispose();
        }
        public override void Update(GameTime gameTime)
        {
        }
        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            GraphicsDevice.BlendState = BlendState.Opaque;
            GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;

            double seconds = gameTime.TotalGameTime.TotalSeconds;
            SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);
            for (int i = 0; i < spikeCount; i++)
            {
                // The whole star turns slowly, and every ray swings a little on its own.
                float angle = (float)(seconds * 0.4 + i * MathHelper.TwoPi / spikeCount + Math.Sin(seconds * 2 + i) * 0.1);
                // Each ray's length pulses at its own phase, between 60 and 460 pixels.
                float length = (float)(60 + 400 * Math.Abs(Math.Sin(seconds * 3 + i * 1.7)));
                int shade = 120 + (i % 4) * 45;
                // Origin (0, 0.5) pins the ray's start to the centre, and the scale stretches the
                // texel to length by 2 pixels.
                SpriteBatch.Draw(white, center, null, new Color(shade, shade, 255), angle, new Vector2(0, 0.5f), new Vector2(length, 2), SpriteEffects.None, 0);
            }
            SpriteBatch.End();
        }
    }
}
