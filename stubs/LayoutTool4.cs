// Stand-in for Agenda.Xna.LayoutTool4, an outside layout library that no package registry serves.
// It holds only what the game calls. A scene's patterns are images found by name in the scene's
// folder (<name>.png, loaded on first use); DrawPattern draws one with its top-left corner at
// Position, turned RotateZ degrees about that corner, scaled by Scale and tinted by Color.
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Agenda.Xna.LayoutTool4
{
    public class DrawData
    {
        public Point Position;
        public Color Color;
        public float RotateZ;
        public Vector2 Scale = Vector2.One;
    }

    public class SceneData
    {
        string directory;
        Dictionary<string, Texture2D> patterns = new Dictionary<string, Texture2D>();

        public SceneData(string directory)
        {
            this.directory = directory;
        }

        public void DrawPattern(SpriteBatch sp, string name, DrawData data)
        {
            Texture2D texture;
            if (!patterns.TryGetValue(name, out texture)) {
                using (Stream stream = TitleContainer.OpenStream(Path.Combine(directory, name + ".png"))) {
                    texture = Texture2D.FromStream(sp.GraphicsDevice, stream);
                }
                patterns.Add(name, texture);
            }
            sp.Draw(texture, data.Position.ToVector2(), null, data.Color, MathHelper.ToRadians(data.RotateZ),
                Vector2.Zero, data.Scale, SpriteEffects.None, 0.0f);
        }
    }
}
