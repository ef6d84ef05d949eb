/*
 * Runs the game built by Program.CreateGame one Tick at a time and checks the LOGO stage. The
 * tests cover the hidden mouse and background, the switch to TITLE after 60 updates, skipping the
 * logo on A, START or the middle button, and the stage's objects. Keys go straight into MonoGame's
 * key list, and the mouse button goes through xdotool on the X server. One game serves the whole
 * class, so each test starts from reset flags and a freshly entered LOGO.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using MeltaZo;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SafeArea;
using Simple;
using Xunit;

namespace SimpleGame.Tests
{
    // One game, set up as Program sets it up, run frame by frame under Xvfb (ALSOFT_DRIVERS=null
    // where there is no sound card).
    public class GameFixture : IDisposable
    {
        public sbGame Game = Program.CreateGame();

        public GameFixture()
        {
            Game.IsFixedTimeStep = false; // one Update and one Draw a Tick
            // The first frame runs LoadContent, which enters the queued LOGO stage.
            Game.RunOneFrame();
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    public class LogoTests : IClassFixture<GameFixture>
    {
        // The list that MonoGame's Keyboard.GetState reads; frames run here pump no window events.
        static List<Keys> keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        sbGame game;

        public LogoTests(GameFixture fixture)
        {
            game = fixture.Game;
            // The flags are static and LOGO clears them, so they are reset before LOGO is entered
            // again.
            sbGame.mouseVisible = true;
            sbGame.bgVisible = true;
            sbGame.changeStage("LOGO");
            // This Tick updates the old stage, then enters a fresh LOGO whose flags reach
            // IsMouseVisible within the same Update.
            game.Tick();
        }

        class CountingObj : sbObj
        {
            public int updates, draws, releases;
            public override void Update(GameTime gameTime) { updates++; }
            public override void Draw(GameTime gameTime, SpriteBatch sp) { draws++; }
            public override void Release() { releases++; }
        }

        [DllImport("libSDL2-2.0.so.0")]
        static extern void SDL_PumpEvents();

        // Presses or lets go a mouse button on the X server; SDL reads the button state afresh
        // once it has seen the event.
        static void Xdotool(string args)
        {
            Process.Start("xdotool", args).WaitForExit();
            SDL_PumpEvents();
        }

        [Fact]
        public void LogoHidesMouseAndBackgroundThenGoesToTitleAfter60Updates()
        {
            Assert.False(game.IsMouseVisible);
            Assert.False(sbGame.bgVisible);
            // LOGO was entered but not updated, so these are its first 59 updates; the 60th
            // requests TITLE and the switch happens within that Tick.
            for (int i = 0; i < 59; i++)
                game.Tick();
            Assert.Equal("LOGO", sbGame.getStage().Name);
            game.Tick();
            Assert.Equal("TITLE", sbGame.getStage().Name);
        }

        [Fact]
        public void AOrStartOrMiddleButtonSkipsTheLogoAtOnce()
        {
            (Action press, Action release)[] skips = {
                (() => keys.Add(Keys.X), () => keys.Remove(Keys.X)),
                (() => keys.Add(Keys.Tab), () => keys.Remove(Keys.Tab)),
                (() => Xdotool("mousedown 2"), () => Xdotool("mouseup 2")),
            };
            for (int i = 0; i < skips.Length; i++) {
                var skip = skips[i];
                sbGame.changeStage("LOGO");
                game.Tick();
                // The second Tick reads the key or button as released, so the press below counts
                // as a new impact.
                game.Tick();
                Assert.Equal("LOGO", sbGame.getStage().Name);
                skip.press();
                try {
                    game.Tick();
                } finally {
                    // The input is released even if Tick throws, so no held key or button leaks
                    // into the next case.
                    skip.release();
                }
                // The index in the tuple names the failing case.
                Assert.Equal((i, "TITLE"), (i, sbGame.getStage().Name));
            }
        }

        [Fact]
        public void SafeAreaOverlayAndDebugSampleAreInTheGame()
        {
            SafeAreaOverlay overlay = Assert.Single(game.Components.OfType<SafeAreaOverlay>());
            Assert.True(overlay.Visible);
            Assert.Same(typeof(sbGame).Assembly, typeof(DebugSample.IDebugCommandHost).Assembly);
        }

        [Fact]
        public void LogoRunsItsObjectsAndReleasesThemWhenLeft()
        {
            CountingObj obj = new CountingObj();
            sbGame.getStage().addObjList(obj);
            game.Tick();
            Assert.Equal((1, 1, 0), (obj.updates, obj.draws, obj.releases));
            sbGame.changeStage("TITLE");
            // This Tick updates obj and leaves LOGO, which releases obj. Draw then runs TITLE, so
            // draws stays at 1, and the next Tick no longer touches obj.
            game.Tick();
            game.Tick();
            Assert.Equal((2, 1, 1), (obj.updates, obj.draws, obj.releases));
        }
    }
}
