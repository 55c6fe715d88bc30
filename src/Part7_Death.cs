/*
 * Plays the closing scene: the "nauris-auki" model is seen from a camera that zooms in, tilts down
 * and sways. After 180 seconds of game time a black overlay fades over it. Update advances the two
 * tweens that drive the zoom and the tilt. Draw counts frames for the sway and the fade, then
 * renders each mesh with its bone transform. LoadContent must run before Draw.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using SkinnedModel;
using XNATweener;


namespace ASM2011_demo
{
    class Part7_Death:Part
    {
        private Model _deadBird;
        private AnimationPlayer animationPlayer;
        private Texture2D black;
        private int count = 0;
        /// <summary>
        /// Tweens the view's X offset from -240 to -10 with duration 15, and the look target's
        /// height from 70 to 0 with duration 9. Both ease out, so the motion slows near the end.
        /// </summary>
        private Tweener zoomTween = new Tweener(-240, -10, 15, Quintic.EaseOut);
        private Tweener turnTween = new Tweener(70, 0, 9, Cubic.EaseOut);
        private double fadeCount = 0;

        public Part7_Death()
            {

            }
            public override void Initialize()
            {
            }

            public override void LoadContent()
            {
                
                _deadBird = Content.Load<Model>("nauris-auki");
                black = new Texture2D(GraphicsDevice, 1, 1);
                black.SetData(new Color[] { Color.Black });
            }

            public override void UnloadContent()
            {
                black.Dispose();
            }
            public override void Update(GameTime gameTime)
            {
                zoomTween.Update(gameTime);
                turnTween.Update(gameTime);
                
            }
            public override void Draw(GameTime gameTime)
            {
                GraphicsDevice.Clear(Color.Black);


                GraphicsDevice.BlendState = BlendState.Opaque;
                GraphicsDevice.DepthStencilState = DepthStencilState.Default;
                GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;

                count++;
                // These apply left to right: a sway about X of 26 * sin(count / 40) degrees, a
                // full cycle every 2π * 40 ≈ 251 frames; a shift along X by the zoom tween; then a
                // view from the origin toward (-40, turn, 0). With the camera facing -X, the shift
                // from -240 to -10 brings the scene closer.
                Matrix viewMatrix = Matrix.CreateRotationX(MathHelper.ToRadians((float)(26 * Math.Sin(count / 40d)))) * Matrix.CreateTranslation(zoomTween.Position, 0, 0) * Matrix.CreateLookAt(new Vector3(0, 0, 0), new Vector3(-40, turnTween.Position, 0), Vector3.Up);
                // A 1000 unit far plane leaves room for the scene's starting distance of about 240
                // units.
                Matrix projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, GraphicsDevice.Viewport.AspectRatio, 1, 1000.0f);
                // The absolute bone transforms place each mesh through its parent bone; they are
                // used below as the world matrix.
                Matrix[] transforms = new Matrix[_deadBird.Bones.Count];
                _deadBird.CopyAbsoluteBoneTransformsTo(transforms);


                // Draw the model. A model can have multiple meshes, so loop.
                foreach (ModelMesh mesh in _deadBird.Meshes)
                {
                    // This is where the mesh orientation is set, as well as our camera and projection.
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.World = transforms[mesh.ParentBone.Index];
                        effect.View = viewMatrix;
                        effect.Projection = projectionMatrix;
                        effect.EnableDefaultLighting();
                        effect.SpecularColor = new Vector3(0.25f); // a gray specular highlight  
                        effect.SpecularPower = 16; // sharpexify specular highlight  
                    }

                    // Draw the mesh, using the effects set above.
                    mesh.Draw();
                }
                GraphicsDevice.BlendState = BlendState.Opaque;
                GraphicsDevice.DepthStencilState = DepthStencilState.Default;
                GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;
                // TotalGameTime counts from game start, not from this scene. fadeCount rises 2 per
                // frame with no cap, giving alpha 254 after 127 frames.
                if (gameTime.TotalGameTime.TotalSeconds > 180)
                {
                    SpriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    fadeCount += 2;
                    SpriteBatch.Draw(black, new Rectangle(0,0,480,840), new Color(0, 0, 0, ((int)fadeCount)));
                    SpriteBatch.End();
                }
                GraphicsDevice.BlendState = BlendState.Opaque;
                GraphicsDevice.DepthStencilState = DepthStencilState.Default;
                GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;
            }
        }

}
