/*
 * A projectile that, when named EFC, acts as a growing, fading explosion effect. Each update moves
 * it along its Angle at a speed that grows by 1/32 per call. Normal shots spin as they fly, and a
 * shot named MYSHOT2 steers toward the object named BOSS. collisionTarget keeps the shot from
 * hitting the player or other player shots.
 */
using Agenda.Xna.LayoutTool4;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MeltaZo;

namespace Simple
{
    class objMyShot : sbObj
    {
        Color color = Color.White;
        public Vector2 Scale = new Vector2(1.0f, 1.0f);

        public objMyShot (Vector2 pos, sbStage stg, string name = "MYSHOT") : base(pos, stg)
        {
            Name = name;
            // Update replaces this random vector with gameAngle2Vec(Angle) before the shot moves.
            float vecx = (float)sbGame.getRnd().NextDouble() * 2 - 1;
            float vecy = (float)sbGame.getRnd().NextDouble() * 2 - 1;
            Vector = new Vector2(vecx, vecy);
            Angle = 90;
            Speed = 8;
            Scale = new Vector2(1.0f, 1.0f);
            DrawAngle = 0;
            AttackStatus = false;
            if (Name == "EFC") {
                color.A = 160;
            }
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
            // The shot deactivates on the first update after it is flagged as damaged or dead.
            if ((DamageStatus == true) || (DeadStatus == true)) {
                Active = false;
                return;
            }

            if (Name == "MYSHOT2") {
                sbObj boss;
                boss = Stage.getObjListName("BOSS");
                if (boss != null) {
                    Angle = sbSub.target2GameAngle(Position, boss.Position);
                }
            }
            Vector = sbSub.gameAngle2Vec(Angle); // <<< ベクトルを求める
            if (Angle > 360) {
                Angle -= 360;
            }
            Position += Vector * Speed;
            // The growth compounds: 8, then 8.25, then about 8.51, so speed rises roughly 3
            // percent per call.
            Speed += Speed / 32;
            if (Name == "EFC") {
                // Starting at alpha 160 and losing 12 per call, an effect reaches 4 after 13 calls
                // and turns inactive on the 14th, by which time its scale has grown to 2.4.
                int a = color.A;
                a -= 12;
                if (a <= 0) {
                    Active = false;
                    a = 0;
                }
                color.A = (byte)a;
                Scale.X += 0.1f;
                Scale.Y += 0.1f;
            } else {
                DrawAngle += 6;
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch sp)
        {
            DrawData pdat = new DrawData();
            SceneData sdat = sbGame.getKeepScene();
            pdat.Position = new Point((int)Position.X, (int)Position.Y);
            pdat.RotateZ = DrawAngle;
            pdat.Color = color;
            string pattern;
            if (Name != "EFC") {
                pattern = "MyShot_Front0";
            } else {
                pattern = "Bomb_Front0";
                pdat.Scale = Scale;
            }
            sdat.DrawPattern(sp, pattern, pdat);
        }

        public override bool collisionTarget(sbObj obj)
        {
            // The player and the player-shot names are excluded before the base rule decides.
            if (obj.Name == "PLAYER") {
                return false;
            }
            if (obj.Name == "MYSHOT") {
                return (false);
            }
            if (obj.Name == "MYSHOT2") {
                return (false);
            }
            if (obj.Name == "MYSHOT3") {
                return (false);
            }
            return base.collisionTarget(obj);
        }
    }
}
