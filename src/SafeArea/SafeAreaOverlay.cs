/*
 * Draws a half-transparent red band over each part of the viewport that lies outside its
 * title-safe area, so any content beyond the safe region shows up. LoadContent creates a one-pixel
 * white texture that Draw stretches into four rectangles, so LoadContent must run before Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SafeArea
{
    public class SafeAreaOverlay : DrawableGameComponent
    {
        SpriteBatch spriteBatch;
        Texture2D dummyTexture;

        public SafeAreaOverlay(Game game)
            : base(game)
        {
            // Components with a lower DrawOrder draw earlier, so 1000 places this overlay after
            // them.
            DrawOrder = 1000; // 一番手前に描く
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            dummyTexture = new Texture2D(GraphicsDevice, 1, 1);
            dummyTexture.SetData(new Color[] { Color.White });
        }

        public override void Draw(GameTime gameTime)
        {
            var vp = GraphicsDevice.Viewport;
            var safe = vp.TitleSafeArea;

            int right = vp.X + vp.Width;
            int bottom = vp.Y + vp.Height;

            var leftRect = new Rectangle(
                vp.X,
                vp.Y,
                safe.X - vp.X,
                vp.Height
            );

            var rightRect = new Rectangle(
                safe.Right,
                vp.Y,
                right - safe.Right,
                vp.Height
            );

            // The left and right bands already cover the full height, so the top and bottom bands
            // span only the safe width and each corner is tinted once, not twice. For example, a
            // 1280x720 viewport with safe area (64, 36, 1152, 648) gives side bands 64 wide and
            // top and bottom bands 36 tall.
            var topRect = new Rectangle(
                safe.Left,
                vp.Y,
                safe.Width,
                safe.Top - vp.Y
            );

            var bottomRect = new Rectangle(
                safe.Left,
                safe.Bottom,
                safe.Width,
                bottom - safe.Bottom
            );

            var color = new Color(Color.Red, 0.5f); // 半透明赤

            spriteBatch.Begin();

            spriteBatch.Draw(dummyTexture, leftRect, color);
            spriteBatch.Draw(dummyTexture, rightRect, color);
            spriteBatch.Draw(dummyTexture, topRect, color);
            spriteBatch.Draw(dummyTexture, bottomRect, color);

            spriteBatch.End();
        }
    }
}
