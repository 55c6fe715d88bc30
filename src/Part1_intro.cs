/*
 * Draws the opening scene: four copies of the "planes" model pulse in size and turn in front of a
 * slowly swaying camera. A black overlay fades in over the first frames and fades out again after
 * 35 seconds. Draw both advances the animation state (cameraArc, cameraRotation and the fade
 * counters) and renders it, so the motion speed is tied to the frame rate. LoadContent must run
 * before Draw, which uses the models and the black texture it creates.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;


namespace ASM2011_demo
{
    class Part1_intro:Part
    {
        Model currentModel;
        Model currentModel2;
        Model currentModel3;
        Model currentModel4;
        Texture2D testtexture;
        Texture2D black;
        /// <summary>
        /// Phase angles in radians, advanced by a fixed step on each Draw call; they drive the
        /// camera path, the mesh rotations and the scale pulses.
        /// </summary>
        float cameraArc = 0;
        float cameraRotation = 0;
        float cameraDistance = 10.0f;

        /// <summary>
        /// A fixed seed gives the same random sequence on every run.
        /// </summary>
        System.Random rnd = new System.Random(3567);
        int inCount = 0;
        int outCount = 0;

        public Part1_intro()
        {

        }
        public override void Initialize()
        {
        }

        public override void LoadContent()
        {

            // A 1x1 black texture, stretched over the screen in Draw as a translucent fade
            // overlay.
            black = new Texture2D(GraphicsDevice, 1, 1);
            black.SetData(new Color[] { Color.Black });
            // All four fields load the same asset. Each draw loop sets its effect matrices right
            // before its mesh.Draw, so the four placements work whether or not the loads return
            // one shared Model.
            currentModel = Content.Load<Model>("planes");
            currentModel2 = Content.Load<Model>("planes");
            currentModel3 = Content.Load<Model>("planes");
            currentModel4 = Content.Load<Model>("planes");
        }

        public override void UnloadContent()
        {
            // The models come from Content, so only the texture created in LoadContent is disposed
            // here.
            black.Dispose();
        }
        public override void Update(GameTime gameTime)
        {
            UpdateCamera(gameTime);

        }
        public override void Draw(GameTime gameTime)
        {
            // The fade overlay's SpriteBatch changes the blend, depth and sampler states, so they
            // are restored each frame before meshes are drawn with depth testing.
            GraphicsDevice.Clear(Color.Black);
            GraphicsDevice.BlendState = BlendState.Opaque;
            GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;


            if (rnd.NextDouble() < 0.02)
            {
            }
            if (rnd.NextDouble() < 0.02)
            {
            }
            cameraArc += 0.004f;
            cameraRotation += 0.001f;


            // Set up the view transform matrix for Normal 3D object
            Matrix viewTransformMatrix = Matrix.CreateLookAt(new Vector3((float)(Math.Sin(cameraArc * 1.3) * 10), (float)(Math.Sin(cameraRotation) * Math.Cos(cameraRotation * 0.3) * 10), 0), new Vector3(0, 0, -20), Vector3.Up);
            // A 90 degree field of view with a 1 to 100 clip range; the meshes sit 15 to 24 units
            // along -Z, toward the look target.
            Matrix projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver2, GraphicsDevice.Viewport.AspectRatio, 1.0f, 100.0f);
            //Draw Model
            float multiply = gameTime.TotalGameTime.TotalSeconds > 35 ? (float)(gameTime.TotalGameTime.TotalSeconds-34) : 1;
            // multiply is 1 until TotalGameTime, counted from game start rather than from this
            // scene, passes 35 seconds; it then grows by 1 per second, for example 3 at 37 s,
            // widening each scale pulse. Scale, rotation and translation apply in that order. With
            // the 0.4 amplitude, a multiply above 2.5 can make the scale negative: 5 * -1 * 0.4 +
            // 1 = -1, which mirrors the mesh.
            foreach (ModelMesh mesh in currentModel.Meshes)
            {
                foreach (BasicEffect currentEffect in mesh.Effects)
                {
                    currentEffect.World =
                        Matrix.CreateScale((float)(multiply*Math.Sin(cameraArc*1.4+7.5) * 0.4f+1)) * Matrix.CreateRotationY(cameraArc / 10.0f) * Matrix.CreateTranslation(new Vector3(-2, 0, -20));
                    
                    currentEffect.View = viewTransformMatrix;
                    currentEffect.Projection = projectionMatrix;
                    currentEffect.EnableDefaultLighting();
                    currentEffect.SpecularColor = new Vector3(0.25f); // a gray specular highlight  
                    currentEffect.SpecularPower = 16; // sharpexify specular highlight  
                    currentEffect.Texture = testtexture;
                }
                mesh.Draw();
            }
            //mesh 2
            
            foreach (ModelMesh mesh in currentModel2.Meshes)
            {
                foreach (BasicEffect currentEffect in mesh.Effects)
                {
                    // Here the 0.4 sits inside the sine, so the pulse amplitude is multiply
                    // itself: the scale swings between 0 and 2 while multiply is 1. Its phase
                    // moves slowly; at cameraArc 0, sin(0.2) is about 0.2, which gives a scale of
                    // 1.2.
                    currentEffect.World = Matrix.CreateScale((float)(Math.Sin((cameraArc*0.1+0.5) * 0.4f )*multiply+1)) * Matrix.CreateRotationY(cameraArc * 0.5f) * Matrix.CreateTranslation(new Vector3(1, 4, -20));
                    currentEffect.View = viewTransformMatrix;
                    currentEffect.Projection = projectionMatrix;
                    currentEffect.EnableDefaultLighting();
                    currentEffect.SpecularColor = new Vector3(0.25f); // a gray specular highlight  
                    currentEffect.SpecularPower = 16; // sharpexify specular highlight  
                    currentEffect.Texture = testtexture;
                }
                mesh.Draw();
            }
            
            //mesh 3
            foreach (ModelMesh mesh in currentModel3.Meshes)
            {
                foreach (BasicEffect currentEffect in mesh.Effects)
                {
                    currentEffect.World = Matrix.CreateScale((float)(multiply*Math.Sin(cameraArc*2.4+4.5) * 0.4f+1)) * Matrix.CreateRotationX(cameraArc * 0.01f) * Matrix.CreateTranslation(new Vector3(1, 7, -15));
                    currentEffect.View = viewTransformMatrix;
                    currentEffect.Projection = projectionMatrix;
                    currentEffect.EnableDefaultLighting();
                    currentEffect.SpecularColor = new Vector3(0.25f); // a gray specular highlight  
                    currentEffect.SpecularPower = 16; // sharpexify specular highlight  
                    currentEffect.Texture = testtexture;
                }
                mesh.Draw();
            }
            
            //mesh 4
            foreach (ModelMesh mesh in currentModel4.Meshes)
            {
                foreach (BasicEffect currentEffect in mesh.Effects)
                {
                    currentEffect.World = Matrix.CreateScale((float)(Math.Sin(cameraArc*0.4+1.5) * 0.4f*multiply+1)) * Matrix.CreateRotationZ(cameraArc) * Matrix.CreateTranslation(new Vector3(1, 7, -24));
                    currentEffect.View = viewTransformMatrix;
                    currentEffect.Projection = projectionMatrix;
                    currentEffect.EnableDefaultLighting();
                    currentEffect.SpecularColor = new Vector3(0.25f); // a gray specular highlight  
                    currentEffect.SpecularPower = 16; // sharpexify specular highlight  
                    currentEffect.Texture = testtexture;
                }
                mesh.Draw();
            }
            // inCount rises every frame, so the fade in lasts 254 frames; at inCount 100 the
            // overlay alpha is 155.
            inCount++;
            
            if (inCount < 255)
            {
                SpriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                // The overlay covers a fixed 480x840 rectangle from the top left, not the viewport
                // size.
                SpriteBatch.Draw(black, new Rectangle(0, 0, 480, 840), new Color(0, 0, 0, (255 - inCount)));
                SpriteBatch.End();
            }
            else if (multiply != 1)
            {
           
                // This runs only after the fade in and once multiply exceeds 1. Rising 2 per
                // frame, the alpha reaches 254 after 127 frames; from then on the overlay is fully
                // black.
                outCount += 2;
                if (outCount < 255)
                {
                    SpriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    SpriteBatch.Draw(black, new Rectangle(0, 0, 480, 840), new Color(0, 0, 0, (outCount)));
                    SpriteBatch.End();
                }
                else
                {
                    SpriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    SpriteBatch.Draw(black, new Rectangle(0, 0, 480, 840), new Color(0, 0, 0, 255));
                    SpriteBatch.End();
                }
            }
        }

        private void UpdateCamera(GameTime gameTime)
        {
            float timeDifference = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
        }
    }
}
