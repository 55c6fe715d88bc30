using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;


namespace ASM2011_demo
{
    /// <summary>
    /// The abstract scene: a ring of "planes" models that turn and drift under a camera that
    /// advances every frame.
    /// </summary>
    class Part3_Abstract:Part
    {
        Model currentModel;
        float cameraArc = 0;
        float cameraRotation = 0;
        int modelCount = 8;

        public Part3_Abstract()
        {

        }
        public override void Initialize()
        {
        }

        public override void LoadContent()
        {
            currentModel = Content.Load<Model>("planes");
        }

        public override void UnloadContent()
        {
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

            // Advanced once per drawn frame, as in the intro, so the camera follows the frame rate.
            cameraArc += 0.01f;
            cameraRotation += 0.004f;

            Matrix viewTransformMatrix = Matrix.CreateLookAt(new Vector3((float)(Math.Sin(cameraArc) * 12), (float)(Math.Cos(cameraRotation * 3) * 8), 0), new Vector3(0, 0, -20), Vector3.Up);
            Matrix projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver2, GraphicsDevice.Viewport.AspectRatio, 1.0f, 100.0f);
            double seconds = gameTime.TotalGameTime.TotalSeconds;
            // The copies stand on a ring around z -20. The ring turns with game time, and each
            // copy moves in and out along its own spoke while it spins.
            for (int i = 0; i < modelCount; i++)
            {
                double angle = seconds * 0.5 + i * MathHelper.TwoPi / modelCount;
                double radius = 7 + Math.Sin(seconds * 2 + i) * 3;
                Matrix world = Matrix.CreateRotationX(cameraArc * (i + 1)) * Matrix.CreateRotationY((float)angle) * Matrix.CreateTranslation(new Vector3((float)(Math.Cos(angle) * radius), (float)(Math.Sin(angle) * radius), -20));
                foreach (ModelMesh mesh in currentModel.Meshes)
                {
                    foreach (BasicEffect currentEffect in mesh.Effects)
                    {
                        currentEffect.World = world;
                        currentEffect.View = viewTransformMatrix;
                        currentEffect.Projection = projectionMatrix;
                        currentEffect.EnableDefaultLighting();
                        currentEffect.SpecularColor = new Vector3(0.25f);
                    }
                    mesh.Draw();
                }
            }
        }
    }
}
