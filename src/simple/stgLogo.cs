/*
 * Logo stage shown at start-up. It hides the mouse and background, plays a sound effect, and draws
 * a white screen with the logo. It switches to the TITLE stage after 60 updates, or sooner when a
 * skip button is just pressed.
 */
using Agenda.Xna.LayoutTool4;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MeltaZo;

namespace Simple
{
    class stgLogo : sbStage
    {
        public int WaitTimer { get; set; }

        public stgLogo(string name) : base(name) { }

        public override void Initialize()
        {
            sbGame.mouseVisible = false;
            sbGame.bgVisible = false;
            WaitTimer = 60;
            sbAudio.playSe(sbAudio.SeName.MeltaZo01, 1.0f, 0.5f, 0.5f);
        }

        public override void LoadContent()
        {
        }

        public override void UnloadContent()
        {
        }

        public override void Release()
        {
            clearObjList(); // 所持しているオブジェクトを一括解放する
        }

        public override void Update(GameTime gameTime)
        {
            bool skipbreak = false;

            // Middle mouse, A or START skips the logo, each tested on its just-pressed mask rather
            // than on held state.
            if (sbGame.getInput(sbGame.INPUT.MOUSE).CheckImpact((uint)sbInput.BUTTON.MOSM) == true) {
                skipbreak = true;
            }
            if (sbGame.checkImpact((uint)sbInput.BUTTON.A) == true) {
                skipbreak = true;
            }
            if (sbGame.checkImpact((uint)sbInput.BUTTON.START) == true) {
                skipbreak = true;
            }

            // Starting from 60, the 60th update brings the timer to 0 and ends the logo.
            WaitTimer--;
            if (WaitTimer <= 0) {
                skipbreak = true;
            }
            if (skipbreak == true) {
                sbGame.changeStage("TITLE");
            }
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime, SpriteBatch sp)
        {
            SceneData sdat = sbGame.getKeepScene();

            base.Draw(gameTime, sp);
            // The white fill is drawn after base.Draw and before the logo, so it hides whatever
            // the base drew and the logo sits on top.
            sp.Draw(sbGame.WhiteTexture, new Rectangle(0, 0, 1280, 720), Color.White);

            DrawData pdat; // フルスクリーンの画像
            pdat = new DrawData();
            pdat.Position = new Point(0, 0);
            pdat.Color = Color.White;
            pdat.RotateZ = 0.0f;
            sdat.DrawPattern(sp, "Logo_MeltaZo", pdat);
        }
    }
}
