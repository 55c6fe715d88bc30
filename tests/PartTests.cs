/*
 * Checks what each part draws by making it active, driving whole frames at chosen game times and
 * counting lit back-buffer pixels. Parts 1, 2, 3 and 5 need only a lit picture that changes over
 * one second, and the break must be black. The intro, death and credits tests repeat frames to
 * follow fades that are expected to advance with each frame rather than with game time.
 */
using System.Collections;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

namespace ASM2011_demo.Tests
{
    [Collection("Demo")]
    public class PartTests
    {
        Demo demo;

        public PartTests(Demo demo)
        {
            this.demo = demo;
        }

        [Fact]
        public void IntroFadesInThenGrowsAndFadesToBlack()
        {
            demo.Run(game =>
            {
                Demo.Play(game, 0);
                Demo.Frame(game, 1);
                int fadingIn = Demo.Lit(Demo.Screen(game));
                // 255 frames a thirtieth of a second apart, from 2 s to about 10.5 s.
                for (int frame = 0; frame < 255; frame++)
                    Demo.Frame(game, 2 + frame / 30.0);
                // By 35 s the picture must light more than ten times as many pixels as the first
                // frame.
                Demo.Frame(game, 35);
                int shown = Demo.Lit(Demo.Screen(game));
                Assert.True(fadingIn * 10 < shown, fadingIn + " pixels lit while fading in, " + shown + " after");

                // One second later the picture must light more pixels still.
                Demo.Frame(game, 36);
                Assert.True(Demo.Lit(Demo.Screen(game)) > shown);
                // The same game time 130 times: the fade to black is expected to follow the number
                // of frames, not the clock.
                for (int frame = 0; frame < 130; frame++)
                    Demo.Frame(game, 37);
                Assert.Equal(0, Demo.Lit(Demo.Screen(game)));
            });
        }

        /// <summary>
        /// Plays the part at index at two moments of its slot; each must show something, and not
        /// the same picture twice.
        /// </summary>
        static void AssertMoves(Game1 game, int index, double seconds)
        {
            Demo.Play(game, index);
            Demo.Frame(game, seconds);
            Color[] first = Demo.Screen(game);
            // Each Frame passes a thirtieth of a second as elapsed time, so this is one second
            // later but only one update later.
            Demo.Frame(game, seconds + 1);
            Color[] second = Demo.Screen(game);
            Assert.True(Demo.Lit(first) > 0);
            Assert.True(Demo.Lit(second) > 0);
            // Compares every pixel, so any change in the picture passes.
            Assert.False(first.SequenceEqual(second));
        }

        [Fact]
        public void NetHitDrawsSkinnedModelsUnderAMovingCamera()
        {
            // 45 s lies in this part's slot, 40 s to 60.5 s.
            demo.Run(game => AssertMoves(game, 1, 45));
        }

        [Fact]
        public void AbstractDrawsTurningModels()
        {
            demo.Run(game => AssertMoves(game, 2, 70));
        }

        [Fact]
        public void SpikeDrawsChangingRays()
        {
            demo.Run(game => AssertMoves(game, 3, 100));
        }

        [Fact]
        public void AbstractBreakIsBlack()
        {
            demo.Run(game =>
            {
                Demo.Play(game, 4);
                Demo.Frame(game, 113.5);
                // No pixel may have R + G + B above 30.
                Assert.Equal(0, Demo.Lit(Demo.Screen(game)));
            });
        }

        [Fact]
        public void GreetingsMoveParticlesTowardTheirTargets()
        {
            demo.Run(game =>
            {
                AssertMoves(game, 5, 120);
                object particle = ((IList)Demo.Get(Demo.Part(game, 5), "particles"))[0];
                // The target is read before the next Frame, so a particle that reaches it and gets
                // a new one still counts, at distance 0.
                Vector2 target = new Vector2((float)Demo.Get(particle, "targetX"), (float)Demo.Get(particle, "targetY"));
                float before = Vector2.Distance((Vector2)Demo.Get(particle, "pos"), target);
                // One update moves it speed / 30 pixels, between about 1.3 and 5.3 since speed
                // lies in 40 to 160.
                Demo.Frame(game, 122);
                Assert.True(Vector2.Distance((Vector2)Demo.Get(particle, "pos"), target) < before);
            });
        }

        [Fact]
        public void DeathZoomsInAsUpdateRunsThenFadesToBlack()
        {
            demo.Run(game =>
            {
                Demo.Play(game, 6);
                Demo.Frame(game, 168);
                int far = Demo.Lit(Demo.Screen(game));
                // 150 frames a thirtieth of a second apart: five seconds of updates.
                for (int frame = 0; frame < 150; frame++)
                    Demo.Frame(game, 168 + frame / 30.0);
                int near = Demo.Lit(Demo.Screen(game));
                Assert.True(far * 10 < near, far + " pixels lit at the start, " + near + " after 5 s");

                // 130 more frames at one fixed time must end black.
                for (int frame = 0; frame < 130; frame++)
                    Demo.Frame(game, 181);
                Assert.Equal(0, Demo.Lit(Demo.Screen(game)));
            });
        }

        [Fact]
        public void CreditsBrightenWithTheTitleGrowingThenFadeToBlack()
        {
            demo.Run(game =>
            {
                Demo.Play(game, 7);
                // The first frame is still fully black.
                Demo.Frame(game, 188.1);
                Assert.Equal(0, Demo.Lit(Demo.Screen(game)));
                int bright = 0;
                int grown = 0;
                // Each Draw adds 2 to the count: frames 59 and 95 draw at the same brightness, the
                // title growing in between; black past frame 155.
                for (int frame = 1; frame < 160; frame++)
                {
                    Demo.Frame(game, 188.1 + frame / 30.0);
                    if (frame == 59)
                        bright = Demo.Lit(Demo.Screen(game));
                    if (frame == 95)
                        grown = Demo.Lit(Demo.Screen(game));
                }
                Assert.True(bright > 0);
                Assert.True(grown > bright);
                Assert.Equal(0, Demo.Lit(Demo.Screen(game)));
            });
        }
    }
}
