/*
 * An enemy that re-aims its Angle at the object named PLAYER on each update, keeping its last
 * heading when none exists, and draws its sprite rotated by that angle. Once base.Update leaves it
 * inactive, its update does nothing more.
 */
using Agenda.Xna.LayoutTool4;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MeltaZo;

namespace Simple
{
    class objEnemyChaser : objEnemy
    {
        Color color = Color.White;

        public objEnemyChaser (Vector2 pos, sbStage stg) : base(pos, stg)
        {
            Name = "CHASER";
            Score = 100;
            SeName = sbAudio.SeName.xx00;
        }

        public override void Initialize()
        {
        }

        public override void Release()
        {
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            if (Active == false) {
                return;
            }

            sbObj obj;
            obj = Stage.getObjListName("PLAYER");
            if (obj != null) {
                Angle = sbSub.target2GameAngle(Position, obj.Position);
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch sp)
        {
            DrawData pdat = new DrawData();
            SceneData sdat = sbGame.getKeepScene();

            pdat.Position = new Point((int)Position.X, (int)Position.Y);
            // Rotation uses Angle directly, so the sprite faces the heading that Update set toward
            // the player.
            pdat.RotateZ = Angle;
            pdat.Color = color;

            sdat.DrawPattern(sp, "Enemy2_Front0", pdat);
        }
    }
}
