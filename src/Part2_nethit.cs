/*
 * Draws a jittery scene: four copies of the "tyhmapalikka" model turn about different axes while
 * the camera hops around them. Each Draw call advances cameraArc and cameraRotation by a fixed
 * step plus random extra jumps, so the motion is tied to the frame rate, and then renders every
 * mesh with those angles. LoadContent must run before Draw, which needs the loaded models.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace ASM2011_demo
{
    class Part2_nethit:Part
    {
        Model currentModel;
        Model currentModel2;
        Model currentModel3;
        Model currentModel4;
        Texture2D testtexture;
        /// <summary>
        /// Angles in radians that set both the camera position and the mesh rotations.
        /// </summary>
        float cameraArc = 0;
        float cameraRotation = 0;
        float cameraDistance = 10.0f;
        /// <summary>
        /// The same fixed seed as the intro scene, so the pattern of camera jumps repeats on every
        /// run for the same sequence of frames.
        /// </summary>
        System.Random rnd = new System.Random(3567);

        public Part2_nethit()
        {

        }
        public override void Initialize()
        {
        }

        public override void LoadContent()
        {

           

            // All four fields load the same asset. Each loop sets its effect right before drawing,
            // so separate placements work either way.
            currentModel = Content.Load<Model>("tyhmapalikka");// TyhmaPalikka
            currentModel2 = Content.Load<Model>("tyhmapalikka");
            currentModel3 = Content.Load<Model>("tyhmapalikka");
            currentModel4 = Content.Load<Model>("tyhmapalikka");
        }

        public override void UnloadContent()
        {
        }
        public override void Update(GameTime gameTime)
        {
            UpdateCamera(gameTime);

        }
        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
       

            // Restores opaque blending, the depth test and a wrapping sampler for the 3D meshes,
            // in case earlier drawing left other states set.
            GraphicsDevice.BlendState = BlendState.Opaque;
            GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;
        
        
            // Each check has a 20 percent chance per frame of adding 1 radian on top of the steady
            // 0.4 and 0.1 steps, so the camera hops rather than glides; in a frame where this hit
            // happens, cameraArc moves by 1.4.
            if (rnd.NextDouble() < 0.2)
            {
                cameraArc += 1;
            }
            if (rnd.NextDouble() < 0.2)
            {
                cameraRotation += 1;
            }
            cameraArc += 0.4f;
            cameraRotation += 0.1f;
                
            
           // Set up the view transform matrix for Normal 3D object
            Matrix viewTransformMatrix = Matrix.CreateLookAt(new Vector3((float)(Math.Sin(cameraArc * 1.3) * 20), (float)(Math.Sin(cameraRotation) * Math.Cos(cameraRotation * 0.3) * 40), 0), new Vector3(0, 0, -20), Vector3.Up);
            // The camera ranges up to 20 units along X and 40 along Y while looking at (0, 0,
            // -20). The largest camera-to-mesh distance stays under about 60 units, inside the 100
            // unit far plane.
            Matrix projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver2, GraphicsDevice.Viewport.AspectRatio, 1.0f, 100.0f);
            //Draw Model
            foreach (ModelMesh mesh in currentModel.Meshes)
            {
                // The foreach casts each effect to SkinnedEffect, so the model must be built with
                // skinned effects or the loop throws InvalidCastException.
                foreach (SkinnedEffect currentEffect in mesh.Effects)
                {
                        // There is no scale term here; cameraArc / 10 turns this mesh 0.04 radians
                        // per frame from the steady step alone.
                        currentEffect.World =
                        Matrix.CreateRotationY(cameraArc / 10.0f) * Matrix.CreateTranslation(new Vector3(-7, 0, -20));
                    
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
                foreach (SkinnedEffect currentEffect in mesh.Effects)
                {
                    currentEffect.World = Matrix.CreateRotationY(cameraArc * 0.5f) * Matrix.CreateTranslation(new Vector3(1, 4, -20));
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
                foreach (SkinnedEffect currentEffect in mesh.Effects)
                {
                    currentEffect.World = Matrix.CreateRotationX(cameraArc * 0.01f) * Matrix.CreateTranslation(new Vector3(4, 7, -15));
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
                foreach (SkinnedEffect currentEffect in mesh.Effects)
                {
                    // This mesh turns about Z by the full cameraArc, so it spins fastest: 0.4
                    // radians per frame plus any jump.
                    currentEffect.World = Matrix.CreateRotationZ(cameraArc) * Matrix.CreateTranslation(new Vector3(1, 7, -24));
                    currentEffect.View = viewTransformMatrix;
                    currentEffect.Projection = projectionMatrix;
                    currentEffect.EnableDefaultLighting();
                    currentEffect.SpecularColor = new Vector3(0.25f); // a gray specular highlight  
                    currentEffect.SpecularPower = 16; // sharpexify specular highlight  
                    currentEffect.Texture = testtexture;
                }
                mesh.Draw();
            }
            
            
        }

        private void UpdateCamera(GameTime gameTime)
        {
            float timeDifference = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
        }
    }
}
