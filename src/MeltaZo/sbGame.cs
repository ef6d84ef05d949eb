/*
 * Runs a 1280x720 game that hands each frame to one current stage, chosen from a static table of
 * named stages. Stages are registered with addStage and requested with changeStage. setStage makes
 * the switch once in LoadContent and again after every stage update, so a stage must be requested
 * before LoadContent runs. Update refreshes keyboard, mouse and pad input before the stage runs,
 * so the stage reads this frame's state. Draw puts the optional white background and the stage in
 * one sprite batch.
 */
using System.Collections.Generic;
using Agenda.Xna.LayoutTool4;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SafeArea;

namespace MeltaZo
{
    public class sbGame : Game
    {
        /// <summary>
        /// The values index the input array; TOTAL is its length, not a device.
        /// </summary>
        public enum INPUT
        {
            KEYBOARD = 0,
            MOUSE = 1,
            PAD = 2,
            TOTAL = 3,
        }
        /// <summary>
        /// Both flags are static so a stage can set them; mouseVisible is copied to IsMouseVisible
        /// after the stage switch in each Update.
        /// </summary>
        public static bool mouseVisible = true;
        public static bool bgVisible = true; // ステージの後ろに背景を描く
        public static Texture2D WhiteTexture;

        static sbInput[] input = new sbInput[(int)INPUT.TOTAL];
        static Dictionary<string, sbStage> stageList = new Dictionary<string, sbStage>();
        static sbStage stage;
        static string nextStage;
        static SceneData keepScene;
        SpriteBatch spriteBatch;

        public sbGame()
        {
            GraphicsDeviceManager graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            Content.RootDirectory = "Content";
            for (int i = 0; i < (int)INPUT.TOTAL; i++) {
                input[i] = new sbInput();
            }
            Components.Add(new SafeAreaOverlay(this));
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            WhiteTexture = new Texture2D(GraphicsDevice, 1, 1);
            WhiteTexture.SetData(new Color[] { Color.White });
            keepScene = new SceneData(Content.RootDirectory);
            sbAudio.LoadContent(Content.RootDirectory);
            setStage();
        }

        protected override void Update(GameTime gameTime)
        {
            input[(int)INPUT.KEYBOARD].readState(Keyboard.GetState());
            input[(int)INPUT.MOUSE].readState(Mouse.GetState());
            input[(int)INPUT.PAD].readState(GamePad.GetState(PlayerIndex.One));
            stage.Update(gameTime);
            // Because the switch comes after the old stage's update, the new stage is drawn once
            // in this frame's Draw before its first Update.
            setStage();
            IsMouseVisible = mouseVisible;
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();
            if (bgVisible == true) {
                spriteBatch.Draw(WhiteTexture, GraphicsDevice.Viewport.Bounds, Color.White);
            }
            stage.Draw(gameTime, spriteBatch);
            spriteBatch.End();
            base.Draw(gameTime); // SafeAreaOverlay はステージの上に描かれる
        }

        void setStage() // changeStage で予約したステージに切り替える
        {
            if (nextStage == null) {
                return;
            }
            if (stage != null) {
                stage.Release();
                stage.UnloadContent();
            }
            // The name must have been added with addStage, or the dictionary throws
            // KeyNotFoundException.
            stage = stageList[nextStage];
            // This is cleared before Initialize, so a changeStage made during Initialize or
            // LoadContent waits for the next setStage.
            nextStage = null;
            stage.Initialize();
            stage.LoadContent();
        }

        public static void addStage(sbStage stg)
        {
            stageList.Add(stg.Name, stg);
        }

        public static void changeStage(string name) // Update の終わりで切り替わり、次のフレームから動く
        {
            nextStage = name;
        }

        public static sbStage getStage()
        {
            return (stage);
        }

        public static sbInput getInput(INPUT type)
        {
            return (input[(int)type]);
        }

        public static bool checkImpact(uint target) // キーボードかパッドで押した瞬間
        {
            return (input[(int)INPUT.KEYBOARD].CheckImpact(target) || input[(int)INPUT.PAD].CheckImpact(target));
        }

        public static SceneData getKeepScene()
        {
            return (keepScene);
        }
    }
}
