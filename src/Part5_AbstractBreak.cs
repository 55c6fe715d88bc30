/*
 * Shows a plain black frame: Draw clears to black and resets the device states, and every other
 * hook does nothing.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace ASM2011_demo
{
    class Part5_AbstractBreak:Part
    {
        public Part5_AbstractBreak()
            {

            }
            public override void Initialize()
            {
            }

            public override void LoadContent()
            {
                
            }

            public override void UnloadContent()
            {
            }
            public override void Update(GameTime gameTime)
            {
                
            }
            public override void Draw(GameTime gameTime)
            {
                // Besides clearing, Draw sets opaque blending, default depth testing and a
                // wrapping sampler, the same states the other scenes set before drawing meshes.
                GraphicsDevice.Clear(Color.Black);
                
                GraphicsDevice.BlendState = BlendState.Opaque;
                GraphicsDevice.DepthStencilState = DepthStencilState.Default;
                GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;
            }
        }

    
}
