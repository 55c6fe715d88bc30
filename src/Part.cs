/*
 * Base for the demo's scenes: empty virtual lifecycle hooks that subclasses override, plus public
 * graphics fields.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace ASM2011_demo
{
    abstract class Part
    {
        /// <summary>
        /// These fields start null, and the scenes use GraphicsDevice and Content in LoadContent,
        /// so they must be assigned before it runs.
        /// </summary>
        public GraphicsDeviceManager Graphics;
        public SpriteBatch SpriteBatch;
        public GraphicsDevice GraphicsDevice;
        public ContentManager Content;
        public Part()
        {
        }

        public virtual void Initialize()
        {
        }

        public virtual void LoadContent()
        {
        }

        public virtual void UnloadContent()
        {
        }

        public virtual void Update(GameTime gameTime)
        {
        }
        public virtual void Draw(GameTime gameTime)
        {
        }
        
    }
}
