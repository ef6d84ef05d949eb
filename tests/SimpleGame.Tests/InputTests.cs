/*
 * Feeds sbInput keyboard, mouse and pad states directly, frame by frame, and checks the button
 * bits and vectors it derives.
 */
using System.Collections.Generic;
using MeltaZo;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace SimpleGame.Tests
{
    public class InputTests
    {
        const uint A = (uint)sbInput.BUTTON.A;

        [Fact]
        public void ImpactLastsOneFrame()
        {
            sbInput input = new sbInput();
            // The X key reads as A. Holding it for a second frame ends the impact, while new and
            // old both show it held.
            input.readState(new KeyboardState(Keys.X));
            Assert.True(input.CheckImpact(A));
            input.readState(new KeyboardState(Keys.X));
            Assert.False(input.CheckImpact(A));
            Assert.True(input.CheckNew(A));
            Assert.True(input.CheckOld(A));
        }

        [Fact]
        public void RepeatFiresOnPressAfterWait1stThenEveryWait2nd()
        {
            sbInput input = new sbInput();
            List<int> fired = new List<int>();
            // Six firings in 50 held frames means WAIT_1ST + 4 * WAIT_2ND is below 50 and WAIT_1ST
            // + 5 * WAIT_2ND is at least 50.
            for (int frame = 0; frame < 50; frame++) {
                input.readState(new KeyboardState(Keys.X));
                if (input.CheckRepeat(A)) {
                    fired.Add(frame);
                }
            }
            int first = sbInput.WAIT_1ST, next = sbInput.WAIT_2ND;
            Assert.Equal(new[] { 0, first, first + next, first + 2 * next, first + 3 * next, first + 4 * next }, fired);
            // One released frame resets the count, so the next press fires at once.
            input.readState(new KeyboardState());
            input.readState(new KeyboardState(Keys.X));
            Assert.True(input.CheckRepeat(A));
        }

        [Fact]
        public void TabGivesTabAndStart()
        {
            sbInput input = new sbInput();
            input.readState(new KeyboardState(Keys.Tab));
            Assert.True(input.Check(sbInput.TYPE.IMPACT, (uint)sbInput.BUTTON.TAB));
            Assert.True(input.Check(sbInput.TYPE.IMPACT, (uint)sbInput.BUTTON.START));
        }

        [Fact]
        public void MouseMoveIsClampedToAVectorOfAtMostOne()
        {
            sbInput input = new sbInput();
            ButtonState up = ButtonState.Released;
            input.readState(new MouseState(100, 100, 0, up, up, up, up, up));
            // The middle button is the fifth argument and reads as MOSM. The moves of 250 right
            // and 50 up fit each axis being measured in hundreds of pixels and held to -1..1: 2.5
            // becomes 1, and -50 gives -0.5.
            input.readState(new MouseState(100 + 250, 100 - 50, 0, up, ButtonState.Pressed, up, up, up));
            Assert.Equal(new Vector2(1.0f, -0.5f), input.getVec());
            Assert.True(input.CheckImpact((uint)sbInput.BUTTON.MOSM));
            input.readState(new MouseState(0, 200, 0, up, up, up, up, up));
            Assert.Equal(new Vector2(-1.0f, 1.0f), input.getVec());
        }

        [Fact]
        public void PadTriggersAndSticksReachTheirVectorsWithYTurnedOver()
        {
            sbInput input = new sbInput();
            // The triggers make the TRIGGER vector as (left, right), and both sticks come back
            // with Y negated. Trigger values of 0.2 and 0.8 are already enough to set LT and RT.
            input.readState(new GamePadState(new Vector2(0.5f, 0.25f), new Vector2(-0.75f, 1.0f), 0.2f, 0.8f, Buttons.Start));
            Assert.Equal(new Vector2(0.2f, 0.8f), input.getVec(sbInput.VEC.TRIGGER));
            Assert.Equal(new Vector2(0.5f, -0.25f), input.getVec(sbInput.VEC.LEFT));
            Assert.Equal(new Vector2(-0.75f, -1.0f), input.getVec(sbInput.VEC.RIGHT));
            Assert.True(input.CheckNew((uint)(sbInput.BUTTON.LT | sbInput.BUTTON.RT | sbInput.BUTTON.START)));
        }
    }
}
