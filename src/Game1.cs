/*
 * Runs a timed sequence of demo parts over one music track. Initialize builds an ordered list of
 * descriptors, each holding a part and the absolute game time at which that part ends. LoadContent
 * hands every part the shared sprite batch, graphics objects and content manager, then loads that
 * part's assets. Update keeps the music going, advances the active part, and moves to the next
 * list entry once total game time passes the active end time, exiting after the last. Draw paints
 * a black backdrop, lets the active part draw, then adds a cycling noise overlay.
 */
#region Using Statements
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace ASM2011_demo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        /// <summary>
        /// Index into noises; it stays in 0..4 because Update steps it modulo 5.
        /// </summary>
        private int noiseFrame = 0;
        /// <summary>
        /// Descriptor that is currently updated and drawn; Update finds its position with IndexOf,
        /// which matches the same list entry by reference.
        /// </summary>
        PartDescriptor active;
        List<PartDescriptor> parts;
        Texture2D whiteTexture;
        int brightness;
        int contrast;

        BlendState brightnessBlend;
        BlendState contrastBlend;

        SoundEffect music;
        SoundEffectInstance musicInstance;
        SpriteFont _segoe;
        Vector2 _counterLocation;
        List<Texture2D> noises;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            graphics.IsFullScreen = true;
            // 333333 ticks is 33.3 ms, about 30 updates per second, which is also the rate at
            // which noiseFrame steps.
            TargetElapsedTime = TimeSpan.FromTicks(333333);
            InactiveSleepTime = TimeSpan.FromSeconds(1);
            // extend battery life under lock screen
            graphics.SupportedOrientations = DisplayOrientation.Portrait;

            // These sizes match the 480 by 800 rectangles used in Draw.
            graphics.PreferredBackBufferWidth = 480;
            graphics.PreferredBackBufferHeight = 800;
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            brightnessBlend = new BlendState();
            // A zero source factor and a source-colour destination factor give destination times
            // source colour, a multiply that darkens by the drawn colour.
            brightnessBlend.AlphaSourceBlend = brightnessBlend.ColorSourceBlend = Blend.Zero;
            brightnessBlend.AlphaDestinationBlend = brightnessBlend.ColorDestinationBlend = Blend.SourceColor;

            contrastBlend = new BlendState();
            // ReverseSubtract yields destination times its factor minus source times its factor.
            contrastBlend.ColorBlendFunction = contrastBlend.AlphaBlendFunction = BlendFunction.ReverseSubtract;
            contrastBlend.AlphaSourceBlend = contrastBlend.ColorSourceBlend = Blend.One;
            contrastBlend.AlphaDestinationBlend = contrastBlend.ColorDestinationBlend = Blend.SourceColor;
            contrastBlend.AlphaDestinationBlend = contrastBlend.ColorDestinationBlend = Blend.InverseDestinationColor;

            // 255 is full intensity on the 0..255 colour scale.
            brightness = 255;
            contrast = 255;

            parts = new List<PartDescriptor>();

            // Parts are initialized here, before base.Initialize leads to LoadContent, so a part's
            // Initialize runs before it has been given the graphics device or content manager.
            Part intro = new Part1_intro();
            intro.Initialize();
            PartDescriptor partIntro = new PartDescriptor();
            partIntro.part = intro;
            partIntro.intro = null;
            partIntro.outro = null;
            partIntro.requirePreCalc = false;
            partIntro.useTransition = false;
            // endTime is a time since start, not a duration: the intro ends at 0:40 and the next
            // part at 1:00.5.
            partIntro.endTime = new TimeSpan(0, 0, 0, 40, 0);

            Part netHit = new Part2_nethit();
            netHit.Initialize();
            PartDescriptor partNetHit = new PartDescriptor();
            partNetHit.part = netHit;
            partNetHit.intro = null;
            partNetHit.outro = null;
            partNetHit.requirePreCalc = false;
            partNetHit.useTransition = false;
            partNetHit.endTime = new TimeSpan(0, 0, 0, 60, 500);

            Part abstractPart = new Part3_Abstract();
            abstractPart.Initialize();
            PartDescriptor partAbstract = new PartDescriptor();
            partAbstract.part = abstractPart;
            partAbstract.intro = null;
            partAbstract.outro = null;
            partAbstract.requirePreCalc = false;
            partAbstract.useTransition = false;
            partAbstract.endTime = new TimeSpan(0, 0, 1, 19, 0);

            Part spikePart = new Part4_spike();
            spikePart.Initialize();
            PartDescriptor partSpike = new PartDescriptor();
            partSpike.part = spikePart;
            partSpike.intro = null;
            partSpike.outro = null;
            partSpike.requirePreCalc = false;
            partSpike.useTransition = false;
            partSpike.endTime = new TimeSpan(0, 0, 1, 53, 0);

            Part AbstractBreak = new Part5_AbstractBreak();
            AbstractBreak.Initialize();
            PartDescriptor partAbstractBreak = new PartDescriptor();
            partAbstractBreak.part = AbstractBreak;
            partAbstractBreak.intro = null;
            partAbstractBreak.outro = null;
            partAbstractBreak.requirePreCalc = false;
            partAbstractBreak.useTransition = false;
            // 114 seconds is 1:54, one second after the spike part ends at 1:53.
            partAbstractBreak.endTime = new TimeSpan(0, 0, 0, 114, 0);

            Part GreetPart = new Part6_Greet();
            GreetPart.Initialize();
            PartDescriptor partGreet = new PartDescriptor();
            partGreet.part = GreetPart;
            partGreet.intro = null;
            partGreet.outro = null;
            partGreet.requirePreCalc = false;
            partGreet.useTransition = false;
            partGreet.endTime = new TimeSpan(0, 0, 2, 47, 0);

            Part DeathPart = new Part7_Death();
            DeathPart.Initialize();
            PartDescriptor partDeath = new PartDescriptor();
            partDeath.part = DeathPart;
            partDeath.intro = null;
            partDeath.outro = null;
            partDeath.requirePreCalc = false;
            partDeath.useTransition = false;
            partDeath.endTime = new TimeSpan(0, 0, 3, 8, 0);

            Part credsPart = new Part8_creds();
            credsPart.Initialize();
            PartDescriptor partCreds = new PartDescriptor();
            partCreds.part = credsPart;
            partCreds.intro = null;
            partCreds.outro = null;
            partCreds.requirePreCalc = false;
            partCreds.useTransition = false;
            partCreds.endTime = new TimeSpan(0, 0, 3, 14, 0);

            // Insertion order is play order; Update steps through this list by index.
            parts.Add(partIntro);
            parts.Add(partNetHit);
            parts.Add(partAbstract);
            parts.Add(partSpike);
            parts.Add(partAbstractBreak);
            parts.Add(partGreet);
            parts.Add(partDeath);
            parts.Add(partCreds);

            active = partIntro;

            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            
            // Create a new SpriteBatch, which can be used to draw textures.
            _segoe = Content.Load<SpriteFont>("segoe");
            music = Content.Load<SoundEffect>("assyrojekti2011"); //Ladataan biisi muistiin
            musicInstance = music.CreateInstance(); //Loudataan biisille instanssi
            spriteBatch = new SpriteBatch(GraphicsDevice);
            _counterLocation = new Vector2(0, 0);

            for (int i = 0; i < parts.Count; i++)
            {
                PartDescriptor partDescriptor = parts[i];

                // The shared objects are assigned before the part's LoadContent so that it can use
                // them there.
                partDescriptor.part.SpriteBatch = spriteBatch;
                partDescriptor.part.Graphics = graphics;
                partDescriptor.part.GraphicsDevice = GraphicsDevice;
                partDescriptor.part.Content = Content;

                partDescriptor.part.LoadContent();
            }

            // Five noise frames; noiseFrame cycles 0..4 in Update, so this count must match the
            // modulus there.
            noises = new List<Texture2D>();
            noises.Add(Content.Load<Texture2D>("p1"));
            noises.Add(Content.Load<Texture2D>("p2"));
            noises.Add(Content.Load<Texture2D>("p3"));
            noises.Add(Content.Load<Texture2D>("p4"));
            noises.Add(Content.Load<Texture2D>("p5"));

            // A 1 by 1 white pixel, tinted by the draw colour and stretched, fills a rectangle
            // with a solid colour.
            whiteTexture = new Texture2D(GraphicsDevice, 1, 1);
            whiteTexture.SetData(new[] { Color.White });
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
            for (int i = 0; i < parts.Count; i++)
            {
                PartDescriptor partDescriptor = parts[i];

                partDescriptor.part.UnloadContent();
            }
            
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Starts the music on the first Update and starts it again whenever its state is not
            // Playing.
            if (musicInstance.State != SoundState.Playing) musicInstance.Play();
            // Allows the game to exit
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                Exit();

            active.part.Update(gameTime);

            // At most one step per Update. For example, at 40.03 s the total time exceeds 0:40, so
            // net hit becomes active and is first updated on the following frame.
            if (gameTime.TotalGameTime > active.endTime)
            {
                // When the last part, the credits, passes 3:14, the game exits instead of
                // stepping.
                if (parts.IndexOf(active) == parts.Count - 1)
                {
                    Exit();
                }
                else
                {

                    if (active.useTransition)
                    {
                        active = parts[parts.IndexOf(active) + 1];
                    }
                    else
                    {
                        active = parts[parts.IndexOf(active) + 1];
                    }
                }
            }

            // 5,000,000 ticks is half a second, so contrast is 255 for the first 0.25 s
            // (inclusive) of each half second and 0 for the rest.
            contrast = (gameTime.TotalGameTime.Ticks % 5000000) <= 2500000 ? 255 : 0;
            // Steps through the five noise textures, one per Update.
            noiseFrame = (noiseFrame + 1) % 5;
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);

            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Opaque);
            // The white pixel tinted opaque black and stretched over the screen gives a black
            // backdrop behind the part.
            spriteBatch.Draw(whiteTexture, new Rectangle(
                0, 0, 480, 800
            ), new Color(0, 0, 0, 255));
            spriteBatch.End();

            // SpriteBatch changes the device's blend, depth and sampler states, so these reset
            // them. The part then draws with opaque blending, default depth testing and linear
            // wrapping sampling.
            GraphicsDevice.BlendState = BlendState.Opaque;
            GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;

            active.part.Draw(gameTime);

            // Resets again so settings the part left behind do not carry over.
            GraphicsDevice.BlendState = BlendState.Opaque;
            GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;

            // Additive blending lightens the frame by the noise texture's colours.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Additive);
            spriteBatch.Draw(noises[noiseFrame], new Rectangle(0, 0, 480, 840), Color.White);
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
