/*
 * Renders a credits screen whose title and credit text fade in from black and back out. A counter
 * drives the fade and the title's growth, and it advances on each Draw call rather than in Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ASM2011_demo
{
    class Part8_creds : Part
    {
        public Part8_creds() : base() { }

        SpriteFont _segoe;
        Vector2 _titleLocation;
        Vector2 _credLoc;
        /// <summary>
        /// Advanced by 2 in every Draw call; it sets both the text brightness and the title scale.
        /// </summary>
        int count = 0;

        public override void Initialize() { }

        public override void LoadContent()
        {
            _segoe = Content.Load<SpriteFont>("segoe");
            _credLoc = new Vector2(0, 700);
            _titleLocation = new Vector2(244, 300);
        }

        public override void UnloadContent() { }

        public override void Update(GameTime gameTime) { }

        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            GraphicsDevice.BlendState = BlendState.Opaque;
            GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;

            // Brightness follows count up to 155. Once count passes 155, brightness becomes 310
            // minus the new count, so advancing count to 200 gives 110.
            int bright = count;
            count += 2;
            if (count > 155)
                bright = 310 - count;
            // Count keeps growing past 310, so this clamp holds the text at black.
            if (bright < 0)
                bright = 0;

            SpriteBatch.Begin();

            // Scale is 1 at the start and 2 at count 200, with origin (100,0) as the pivot.
            SpriteBatch.DrawString(_segoe, "  ClockWork\n  by Sample Crew", _titleLocation, new Color(bright, bright, bright),
                                   0, new Vector2(100, 0), 1 + (float)count / 200, SpriteEffects.None, 0);
            SpriteBatch.DrawString(_segoe, "Code: Nova, Quill\nModeling: Quill\nMusic: Tempo", _credLoc, new Color(bright, bright, bright));

            GraphicsDevice.BlendState = BlendState.Opaque;

            SpriteBatch.End();
        }
    }
}
