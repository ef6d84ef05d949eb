/*
 * Turns raw keyboard, mouse or gamepad state into one virtual controller. Pressed buttons become
 * bits of a uint mask, the sticks, d-pad and triggers become Vector2 values, and the mouse cursor
 * becomes a position. Each frame the caller passes the device state to the matching readState
 * overload. That overload moves the current mask into the old one, rebuilds the current mask,
 * derives the just-pressed mask and runs repeatCheck to build the auto-repeat mask. Game code then
 * tests those masks with Check or the Check* helpers, and reads positions and vectors through
 * getPos and getVec.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace MeltaZo
{
    public class sbInput
    {
        /// <summary>
        /// These counts are readState calls. The first auto-repeat comes WAIT_1ST calls after the
        /// press, then one comes every WAIT_2ND calls while any button stays down (see
        /// repeatCheck).
        /// </summary>
        public const int WAIT_1ST = 30;
        public const int WAIT_2ND = 4;
        /// <summary>
        /// getMouseVector clamps a per-call cursor delta to plus or minus this many pixels and
        /// multiplies by 0.01, so a move of this size maps to a full 1.0 deflection.
        /// </summary>
        public const float MOUSE_STEP = 100.0f;   // マウスの場合のスティックの動き最大判定値

        /// <summary>
        /// Indexes into pos and posOld, and TOTAL only sizes the arrays. Only the mouse overload of
        /// readState writes a position, and it writes only into LEFT.
        /// </summary>
        public enum POS
        {
            LEFT = 0,
            RIGHT = 1,
            TOTAL = 2,
        }

        /// <summary>
        /// Indexes into vec and vecOld. TRIGGER holds the left and right trigger amounts in X and
        /// Y. DIRECTION holds the d-pad or arrow keys as -1, 0 or 1 per axis, with up and left
        /// negative. TOTAL sizes the arrays.
        /// </summary>
        public enum VEC
        {
            LEFT = 0,
            RIGHT = 1,
            TRIGGER = 2,
            DIRECTION = 3,
            TOTAL = 4,
        }
        /// <summary>
        /// Selects which mask Check tests: current, previous, just-pressed or auto-repeat.
        /// </summary>
        public enum TYPE
        {
            NEW = 0,
            OLD = 1,
            IMPACT = 2,
            REPEAT = 3,
        }
        /// <summary>
        /// Each virtual button has its own bit, so one frame's buttons fit in a uint; bits 21 to 23
        /// are not assigned. ESC uses 1u because 1 &lt;&lt; 31 on an int is negative and cannot
        /// convert to this uint-backed enum as a constant.
        /// </summary>
        public enum BUTTON : uint
        {
            UP = 1 << 0,      /// <summary>上キー </summary>
            DOWN = 1 << 1,      /// <summary>下キー </summary>
            LEFT = 1 << 2,      /// <summary>左キー </summary>
            RIGHT = 1 << 3,      /// <summary>右キー </summary>
            Y = 1 << 4,      /// <summary>Yボタン </summary>
            A = 1 << 5,      /// <summary>Aボタン </summary>
            X = 1 << 6,      /// <summary>Xボタン </summary>
            B = 1 << 7,      /// <summary>Bボタン </summary>
            LT = 1 << 8,      /// <summary>左トリガー(アナログ値) </summary>
            LB = 1 << 9,      /// <summary>左トリガー(デジタル値) </summary>
            RT = 1 << 10,     /// <summary>右トリガー(アナログ値) </summary>
            RB = 1 << 11,     /// <summary>右トリガー(デジタル値) </summary>
            START = 1 << 12,     /// <summary>スタートボタン </summary>
            BACK = 1 << 13,     /// <summary>バックボタン </summary>
            LS = 1 << 14,     /// <summary>左スティック押し込み </summary>
            RS = 1 << 15,     /// <summary>右スティック押し込み </summary>
            MOSL = 1 << 16,     /// <summary>マウス左ボタン </summary>
            MOSR = 1 << 17,     /// <summary>マウス右ボタン </summary>
            MOSM = 1 << 18,     /// <summary>マウス中ボタン </summary>
            MOSX1 = 1 << 19,     /// <summary>マウスX1ボタン </summary>
            MOSX2 = 1 << 20,     /// <summary>マウスX2ボタン </summary>
            PGDW = 1 << 24,     /// <summary>PGDWボタン </summary>
            PGUP = 1 << 25,     /// <summary>PGUPボタン </summary>
            TAB = 1 << 26,     /// <summary>TABボタン </summary>
            ENTER = 1 << 27,     /// <summary>ENTERボタン </summary>
            ALT = 1 << 28,     /// <summary>ALTボタン </summary>
            CTRL = 1 << 29,     /// <summary>CTRLボタン </summary>
            SHIFT = 1 << 30,     /// <summary>SHIFTボタン </summary>
            ESC = 1u << 31,     /// <summary>ESCボタン </summary>
        }
        uint butNew; // 読み取り 現在の入力
        uint butOld; // 前回の入力
        /// <summary>
        /// Equals butNew &amp; ~butOld, so a bit is on only in the call where its button goes from
        /// up to down, and it clears on the next call while the button is held.
        /// </summary>
        uint butImpact; // 押した瞬間だけしか判定されないようの入力
        uint butRepeat; // リピートを考慮した入力
        /// <summary>
        /// Counts calls since the press that started repeating. A value of 0 means idle; the
        /// counter then runs from 1 to WAIT_1ST and afterwards cycles from WAIT_1ST to WAIT_1ST +
        /// WAIT_2ND - 1.
        /// </summary>
        int repeatCounter;
        /// <summary>
        /// Only the gamepad overload refreshes vecOld, and only the mouse overload refreshes
        /// posOld.
        /// </summary>
        Vector2[] vecOld = new Vector2[(int)VEC.TOTAL];
        Vector2[] vec = new Vector2[(int)VEC.TOTAL];
        Vector2[] posOld = new Vector2[(int)POS.TOTAL];
        Vector2[] pos = new Vector2[(int)POS.TOTAL];

        public sbInput()
        {
            for (int i = 0; i < (int)VEC.TOTAL; i++) {
                vecOld[i] = new Vector2(0.0f, 0.0f);
                vec[i] = new Vector2(0.0f, 0.0f);
            }
            for (int i = 0; i < (int)POS.TOTAL; i++) {
                posOld[i] = new Vector2(0.0f, 0.0f);
                pos[i] = new Vector2(0.0f, 0.0f);
            }
        }

        /// <summary>
        /// Adds a direction scaled by per-axis maximums to a stored position, truncating each step
        /// to a whole number. For example, vec (0.5, -1) with maxx 10 and maxy 6 adds (5, -6),
        /// while a step of 0.05 * 10 = 0.5 truncates to 0 and moves nothing.
        /// </summary>
        public void Move(POS ptype, Vector2 vec, float maxx, float maxy)
        {
            pos[(int)ptype].X += (int)(vec.X * maxx);
            pos[(int)ptype].Y += (int)(vec.Y * maxy);
        }

        /// <summary>
        /// Vector2 is a struct, so the caller gets a copy; changing it leaves the stored position
        /// as it was, and setPos is the way to change that.
        /// </summary>
        public Vector2 getPos(POS ptype)
        {
            return pos[(int)ptype];
        }

        /// <summary>
        /// Shorthand for the LEFT slot, which is where the mouse overload stores the cursor.
        /// </summary>
        public Vector2 getPos()
        {
            return (getPos(POS.LEFT));
        }


        public void setPos(POS ptype, Vector2 p)
        {
            pos[(int)ptype] = p;
        }

        public void setPos(Vector2 p)
        {
            setPos(POS.LEFT, p);
        }


        public Vector2 getVec(VEC vtype)
        {
            return vec[(int)vtype];
        }

        /// <summary>
        /// Shorthand for the LEFT vector. Depending on the readState overload used, the arrow keys,
        /// the left stick or mouse motion fill it.
        /// </summary>
        public Vector2 getVec()
        {
            return (getVec(VEC.LEFT));
        }

        /// <summary>
        /// Clamps a cursor delta to plus or minus MOUSE_STEP, then scales it by 0.01, giving a
        /// value from -1 to 1. For example, a delta of 250 clamps to 100 and returns 1.0, and a
        /// delta of -30 returns -0.3.
        /// </summary>
        private float getMouseVector(float vec)
        {
            if (vec < -MOUSE_STEP) {
                vec = -MOUSE_STEP;
            }
            if (vec > MOUSE_STEP) {
                vec = MOUSE_STEP;
            }
            vec = 0.01f * vec;
            return (vec);
        }

        /// <summary>
        /// Derives the LEFT vector from how far the cursor moved since the previous mouse
        /// readState, so it must run after both pos and posOld have been updated.
        /// </summary>
        public void updateMouseVec()
        {
            vec[(int)VEC.LEFT].X = getMouseVector(pos[(int)POS.LEFT].X - posOld[(int)POS.LEFT].X);
            vec[(int)VEC.LEFT].Y = getMouseVector(pos[(int)POS.LEFT].Y - posOld[(int)POS.LEFT].Y);
        }


        /// <summary>
        /// Returns true when any bit of target is set in the chosen mask, not only when all of them
        /// are, so passing A | B is true if either is down. A target of 0 is always false.
        /// </summary>
        public bool Check(TYPE tp, uint target)
        {
            uint value = 0;
            switch (tp) {
                case TYPE.NEW: value = butNew; break;
                case TYPE.OLD: value = butOld; break;
                case TYPE.IMPACT: value = butImpact; break;
                case TYPE.REPEAT: value = butRepeat; break;
            }
            if ((value & target) == 0) {
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// Same test as Check with TYPE.NEW, without the switch.
        /// </summary>
        public bool CheckNew(uint target)
        {
            if ((butNew & target) == 0) {
                return (false);
            }
            return (true);
        }

        public bool CheckOld(uint target)
        {
            if ((butOld & target) == 0) {
                return (false);
            }
            return (true);
        }

        public bool CheckImpact(uint target)
        {
            if ((butImpact & target) == 0) {
                return (false);
            }
            return (true);
        }

        public bool CheckRepeat(uint target)
        {
            if ((butRepeat & target) == 0) {
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// ORs bits into the current mask without clearing the others. The next readState moves
        /// this mask into butOld and rebuilds butNew, so injected bits count as previous input for
        /// one call and then vanish.
        /// </summary>
        public void setNew(uint target)
        {
            butNew |= target;
        }

        /// <summary>
        /// The next readState replaces butOld with butNew, so bits set here last only until then.
        /// </summary>
        public void setOld(uint target)
        {
            butOld |= target;
        }

        public void setImpact(uint target)
        {
            butImpact |= target;
        }

        public void setRepeat(uint target)
        {
            butRepeat |= target;
        }

        /// <summary>
        /// Builds butRepeat from butNew on each call. A press from idle (counter 0, nothing held
        /// before) fires once and sets the counter to 1. While anything stays down the counter
        /// climbs; at WAIT_1ST it fires again, and on reaching WAIT_1ST + WAIT_2ND it wraps back to
        /// WAIT_1ST. With 30 and 4 that means firing on the press call, again 30 calls later, then
        /// every 4th call. Releasing every button resets the counter to 0.
        /// </summary>
        public void repeatCheck()
        {
            // Cleared first so the mask is nonzero only on the calls that fire.
            butRepeat = 0;
            if (repeatCounter == 0) {
                if ((butOld == 0) && (butNew != 0)) {
                    repeatCounter = 1;
                    butRepeat = butNew;
                }
            } else {
                if (repeatCounter < WAIT_1ST) {
                    if (butNew != 0) {
                        repeatCounter++;
                    } else {
                        repeatCounter = 0;
                    }
                } else {
                    // Fires only when the counter equals WAIT_1ST, which is the start of each
                    // WAIT_2ND-long cycle. The fired mask is whatever is held at that moment,
                    // which can differ from the buttons that started the repeat.
                    if (repeatCounter == WAIT_1ST) {
                        butRepeat = butNew;
                    }
                    if (butNew != 0) {
                        repeatCounter++;
                        if (repeatCounter >= (WAIT_1ST + WAIT_2ND)) {
                            repeatCounter = WAIT_1ST;
                        }
                    } else {
                        repeatCounter = 0;
                    }
                }
            }
        }

        public void readState(KeyboardState kstat) // キーボードを読んで仮想コントローラの入力を更新する
        {
            // Shifts the masks first, because impact and repeat depend on butOld holding the
            // previous call's buttons. Every overload overwrites these same masks, so feeding two
            // overloads to one instance in a frame keeps only the second device's buttons and
            // treats the first device's buttons as previous.
            butOld = butNew;
            butNew = 0;
            // The direction is rebuilt from scratch each call. When opposite keys are both held
            // the later check wins, so Up+Down gives Y = 1 and Left+Right gives X = 1.
            vec[(int)VEC.DIRECTION].X = 0.0f;
            vec[(int)VEC.DIRECTION].Y = 0.0f;
            if (kstat.IsKeyDown(Keys.Up) == true) {
                butNew |= (uint)BUTTON.UP;
                vec[(int)VEC.DIRECTION].Y = -1.0f;
            }
            if (kstat.IsKeyDown(Keys.Down) == true) {
                butNew |= (uint)BUTTON.DOWN;
                vec[(int)VEC.DIRECTION].Y = 1.0f;
            }
            if (kstat.IsKeyDown(Keys.Left) == true) {
                butNew |= (uint)BUTTON.LEFT;
                vec[(int)VEC.DIRECTION].X = -1.0f;
            }
            if (kstat.IsKeyDown(Keys.Right) == true) {
                butNew |= (uint)BUTTON.RIGHT;
                vec[(int)VEC.DIRECTION].X = 1.0f;
            }
            // The keyboard has no stick, so the arrow-key direction also serves as the left stick;
            // this overload never touches vecOld.
            vec[(int)VEC.LEFT] = vec[(int)VEC.DIRECTION];

            // Letter keys stand in for face buttons and shoulders: S sets Y, X sets A, Z sets X, C
            // sets B, E sets RB, D sets RT, Q sets LB and A sets LT.
            if (kstat.IsKeyDown(Keys.S) == true) {
                butNew |= (uint)BUTTON.Y;
            }
            if (kstat.IsKeyDown(Keys.X) == true) {
                butNew |= (uint)BUTTON.A;
            }
            if (kstat.IsKeyDown(Keys.Z) == true) {
                butNew |= (uint)BUTTON.X;
            }
            if (kstat.IsKeyDown(Keys.C) == true) {
                butNew |= (uint)BUTTON.B;
            }
            if (kstat.IsKeyDown(Keys.E) == true) {
                butNew |= (uint)BUTTON.RB;
            }
            if (kstat.IsKeyDown(Keys.D) == true) {
                butNew |= (uint)BUTTON.RT;
            }
            if (kstat.IsKeyDown(Keys.Q) == true) {
                butNew |= (uint)BUTTON.LB;
            }
            if (kstat.IsKeyDown(Keys.A) == true) {
                butNew |= (uint)BUTTON.LT;
            }
            if (kstat.IsKeyDown(Keys.Tab) == true) {
                // Tab sets both TAB and START, so code that checks START also reacts to Tab.
                butNew |= (uint)BUTTON.TAB | (uint)BUTTON.START;
            }
            if (kstat.IsKeyDown(Keys.Enter) == true) {
                butNew |= (uint)BUTTON.ENTER;
            }
            // The left and right variants of each modifier key share one bit.
            if (kstat.IsKeyDown(Keys.LeftAlt) == true) {
                butNew |= (uint)BUTTON.ALT;
            }
            if (kstat.IsKeyDown(Keys.RightAlt) == true) {
                butNew |= (uint)BUTTON.ALT;
            }
            if (kstat.IsKeyDown(Keys.LeftControl) == true) {
                butNew |= (uint)BUTTON.CTRL;
            }
            if (kstat.IsKeyDown(Keys.RightControl) == true) {
                butNew |= (uint)BUTTON.CTRL;
            }
            if (kstat.IsKeyDown(Keys.LeftShift) == true) {
                butNew |= (uint)BUTTON.SHIFT;
            }
            if (kstat.IsKeyDown(Keys.RightShift) == true) {
                butNew |= (uint)BUTTON.SHIFT;
            }
            if (kstat.IsKeyDown(Keys.Escape) == true) {
                butNew |= (uint)BUTTON.ESC;
            }
            butImpact = butNew & ~butOld;
            // repeatCheck runs last because it reads both the old and new masks set above.
            repeatCheck();
        }

        public void readState(MouseState mstat)
        {
            butOld = butNew;
            butNew = 0;
            if (mstat.LeftButton == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.MOSL;
            }
            if (mstat.RightButton == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.MOSR;
            }
            if (mstat.MiddleButton == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.MOSM;
            }
            if (mstat.XButton1 == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.MOSX1;
            }
            if (mstat.XButton2 == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.MOSX2;
            }
            butImpact = butNew & ~butOld;
            // The previous position must be saved before the new cursor position is written,
            // because updateMouseVec measures the difference. On the first call posOld is the
            // origin, so the first vector reflects the cursor's offset from (0,0), clamped to 1.
            for (int i = 0; i < (int)POS.TOTAL; i++) {
                posOld[i].X = pos[i].X;
                posOld[i].Y = pos[i].Y;
            }
            // Only the LEFT slot follows the cursor; RIGHT changes only through setPos or Move.
            pos[(int)POS.LEFT].X = mstat.X;
            pos[(int)POS.LEFT].Y = mstat.Y;
            updateMouseVec();
            repeatCheck();
        }


        public void readState(GamePadState gstat)
        {
            butOld = butNew;
            butNew = 0;
            if (gstat.Buttons.A == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.A;
            }
            if (gstat.Buttons.B == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.B;
            }
            if (gstat.Buttons.X == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.X;
            }
            if (gstat.Buttons.Y == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.Y;
            }
            // Saves the previous vectors before any of them are overwritten, so callers can
            // compare against vecOld.
            for (int i = 0; i < (int)VEC.TOTAL; i++) {
                vecOld[i].X = vec[i].X;
                vecOld[i].Y = vec[i].Y;
            }
            vec[(int)VEC.DIRECTION].X = 0.0f;
            vec[(int)VEC.DIRECTION].Y = 0.0f;
            if (gstat.DPad.Up == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.UP;
                vec[(int)VEC.DIRECTION].Y = -1.0f;
            }
            if (gstat.DPad.Down == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.DOWN;
                vec[(int)VEC.DIRECTION].Y = 1.0f;
            }
            if (gstat.DPad.Left == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.LEFT;
                vec[(int)VEC.DIRECTION].X = -1.0f;
            }
            if (gstat.DPad.Right == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.RIGHT;
                vec[(int)VEC.DIRECTION].X = 1.0f;
            }

            if (gstat.Buttons.Back == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.BACK;
            }
            if (gstat.Buttons.Start == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.START;
            }
            if (gstat.Buttons.LeftShoulder == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.LB;
            }
            if (gstat.Buttons.RightShoulder == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.RB;
            }
            if (gstat.Buttons.LeftStick == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.LS;
            }
            if (gstat.Buttons.RightStick == ButtonState.Pressed) {
                butNew |= (uint)BUTTON.RS;
            }
            // Any nonzero trigger pull sets the digital LT or RT bit, and the analog amount from 0
            // to 1 goes into the TRIGGER vector below.
            if (gstat.Triggers.Left > 0) {
                butNew |= (uint)BUTTON.LT;
            }
            if (gstat.Triggers.Right > 0) {
                butNew |= (uint)BUTTON.RT;
            }

            butImpact = butNew & ~butOld;
            vec[(int)VEC.TRIGGER].X = gstat.Triggers.Left;
            vec[(int)VEC.TRIGGER].Y = gstat.Triggers.Right;
            vec[(int)VEC.LEFT].X = gstat.ThumbSticks.Left.X;
            // Stick Y is negated so that down is positive, matching the DIRECTION vector and
            // screen coordinates.
            vec[(int)VEC.LEFT].Y = -gstat.ThumbSticks.Left.Y;
            vec[(int)VEC.RIGHT].X = gstat.ThumbSticks.Right.X;
            vec[(int)VEC.RIGHT].Y = -gstat.ThumbSticks.Right.Y;
            repeatCheck();
        }
    }
}
