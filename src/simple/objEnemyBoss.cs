/*
 * A boss enemy that, while active, turns toward the object named PLAYER, fires a sweeping stream
 * of ENEMY objects, and releases ten chasers when hit; once inactive it spawns EFC effects. Every
 * spawned object goes through Stage.addObjList and is configured only when that call returns
 * non-null.
 */
using Agenda.Xna.LayoutTool4;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MeltaZo;

namespace Simple
{
    class objEnemyBoss : objEnemy
    {
        /// <summary>
        /// Counts update calls since the last shot. A shot fires once this exceeds 15, so the boss
        /// fires once every 16 calls.
        /// </summary>
        int ShotTime;
        /// <summary>
        /// An offset added to the aim of each shot. It moves 6 degrees per shot, and ShotAngleVec
        /// flips sign once the offset passes plus or minus 30, so the offsets sweep between -36 and
        /// 36.
        /// </summary>
        float ShotAngle;
        Color color = Color.White;
        float ShotAngleVec = 1.0f;

        public objEnemyBoss (Vector2 pos, sbStage stg) : base(pos, stg)
        {
            Name = "BOSS";
            Score = 300000;
            Speed = 1;
            AutoRemove = false;
            Life = 30;
            ShotTime = 0;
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
                sbAudio.playSe(sbAudio.SeName.sd07, 1.0f, 0.5f, 0.5f);
                // Each effect is turned 36 degrees further than the one before, starting from the
                // boss's facing.
                for (int i = 0; i < 64; i++) {
                    sbObj obj;
                    obj = Stage.addObjList(new objMyShot(Position, Stage, "EFC"));
                    if (obj != null) {
                        obj.Name = "EFC";
                        obj.Angle = Angle + i * 36;
                    }
                }
            } else {

                // Runs only on a call where damage is flagged and its counter is 0. The ten
                // chasers are 36 degrees apart, covering a full circle, with speeds from 4 to 18
                // because Next(15) returns 0 to 14.
                if ((DamageStatus == true) && (DamageCounter == 0)) {
                    sbAudio.playSe(sbAudio.SeName.sfx5, 1.0f, 0.5f, 0.5f);
                    for (int i = 0; i < 10; i++) {
                        sbObj obj;
                        obj = Stage.addObjList(new objEnemyChaser(Position, Stage));
                        if (obj != null) {
                            obj.Angle = Angle + i * 36;
                            obj.Speed = (float)sbGame.getRnd().Next(15) + 4;
                        }
                    }
                }
                sbObj player;
                player = Stage.getObjListName("PLAYER");
                // If no PLAYER exists, the boss keeps its previous heading.
                if (player != null) {
                    Angle = sbSub.target2GameAngle(Position, player.Position);
                }
                DrawAngle = Angle;

                if (ShotTime > 15) {
                    ShotTime = 0;
                    sbAudio.playSe(sbAudio.SeName.sfx3X, 0.6f, 0.5f, 0.5f);
                    sbObj obj;
                    obj = Stage.addObjList(new objEnemy(Position, Stage));
                    if (obj != null) {
                        obj.Name = "ENEMY";
                        obj.Speed = 8;
                        obj.Angle = Angle + ShotAngle;
                        // A single add or subtract of 360 brings the sum back into the 0 to 360
                        // range, provided it lies within one turn outside it.
                        if (obj.Angle < 0) {
                            obj.Angle += 360;
                        }
                        if (obj.Angle > 360) {
                            obj.Angle -= 360;
                        }
                        ShotAngle += 6 * ShotAngleVec;
                        if ((ShotAngle > 30) || (ShotAngle < -30)) {
                            ShotAngleVec = -ShotAngleVec;
                        }
                    }
                }
                ShotTime++;
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch sp)
        {
            DrawData pdat = new DrawData();
            SceneData sdat = sbGame.getKeepScene();

            pdat.Position = new Point((int)Position.X, (int)Position.Y);
            pdat.Color = new Color(128, 128, 128);
            // The sprite is drawn at twice its size, turned 45 degrees past the facing and dimmed
            // to mid grey. While damaged it switches to the damage pattern at full white.
            pdat.RotateZ = DrawAngle + 45.0f;
            pdat.Scale = new Vector2(2.0f, 2.0f);

            string pattern = "Boss_Default"; // デフォルトの画像を指定

            if (DamageStatus == true) {
                pdat.Color = Color.White;
                pattern = "Boss_Damage";
            }
            sdat.DrawPattern(sp, pattern, pdat);
        }
    }
}
