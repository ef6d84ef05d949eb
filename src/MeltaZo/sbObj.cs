/*
 * Base for stage objects: empty hooks that a stage calls, Update then Draw each frame, and Release
 * when its list is cleared.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MeltaZo
{
    public class sbObj // ステージが所持して毎フレーム動かすオブジェクト
    {
        public virtual void Release()
        {
        }

        public virtual void Update(GameTime gameTime)
        {
        }

        public virtual void Draw(GameTime gameTime, SpriteBatch sp)
        {
        }
    }
}
