/*
 * Checks Game1 itself inside the shared Demo game: the 480 by 800 full-screen back buffer, an
 * Update bringing a stopped soundtrack back to playing, parts taking over in order as Update
 * passes each end time until the exit flag is set, and the noise frame index advancing once per
 * Update. Each test drives the clock with game times it builds.
 */
using System.Collections;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace ASM2011_demo.Tests
{
    [Collection("Demo")]
    public class GameTests
    {
        Demo demo;

        public GameTests(Demo demo)
        {
            this.demo = demo;
        }

        [Fact]
        public void StartOpensFullScreenAndKeepsTheSoundtrackPlaying()
        {
            demo.Run(game =>
            {
                Assert.True(((GraphicsDeviceManager)Demo.Get(game, "graphics")).IsFullScreen);
                Assert.Equal(480, game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                Assert.Equal(800, game.GraphicsDevice.PresentationParameters.BackBufferHeight);
                SoundEffectInstance music = (SoundEffectInstance)Demo.Get(game, "musicInstance");
                music.Stop();
                // The next Update is expected to start the music again.
                Demo.Call(game, "Update", Demo.At(1));
                Assert.Equal(SoundState.Playing, music.State);
            });
        }

        [Fact]
        public void PartsPlayInOrderUntilTheirEndTimesThenTheDemoExits()
        {
            // End time in seconds of the part at the same index; the last one ends the demo.
            double[] endSeconds = { 40, 60.5, 79, 113, 114, 167, 188, 194 };
            demo.Run(game =>
            {
                IList parts = (IList)Demo.Get(game, "parts");
                Demo.Play(game, 0);
                for (int i = 0; i < endSeconds.Length; i++)
                {
                    // Just before its end the part is still active; the update just after its end
                    // is expected to make the next part active for the next pass.
                    Demo.Call(game, "Update", Demo.At(endSeconds[i] - 0.1));
                    Assert.Same(parts[i], Demo.Get(game, "active"));
                    Assert.False((bool)Demo.Get(game, "_shouldExit"));
                    Demo.Call(game, "Update", Demo.At(endSeconds[i] + 0.01));
                }
                Assert.True((bool)Demo.Get(game, "_shouldExit"));
            });
        }

        [Fact]
        public void NoiseFramesCycleOnePerUpdateOverThePart()
        {
            demo.Run(game =>
            {
                // Frames of known colours in place of the black placeholders.
                List<Texture2D> noises = (List<Texture2D>)Demo.Get(game, "noises");
                for (int i = 0; i < noises.Count; i++)
                {
                    noises[i] = new Texture2D(game.GraphicsDevice, 1, 1);
                    noises[i].SetData(new[] { new Color(40 * (i + 1), 0, 0) });
                }
                Demo.Play(game, 4);
                int first = (int)Demo.Get(game, "noiseFrame");
                for (int frame = 1; frame <= 6; frame++)
                {
                    Demo.Frame(game, 113.5);
                    // Pixel 400 * 480 + 240 is the screen centre. If noiseFrame was 3, the first
                    // frame should show index 4 (red 200) and the second wrap to index 0 (red 40),
                    // so five frames are expected.
                    Assert.Equal(40 * ((first + frame) % 5 + 1), Demo.Screen(game)[400 * 480 + 240].R);
                }
            });
        }
    }
}
