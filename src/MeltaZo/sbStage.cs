/*
 * Base stage whose lifecycle hooks sbGame calls: Release and UnloadContent when the stage is left,
 * Initialize and LoadContent when it is entered. Update and Draw pass the frame to each held
 * object in the order the objects were added.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MeltaZo
{
    public class sbStage
    {
        public string Name;
        List<sbObj> objList = new List<sbObj>(); // 所持しているオブジェクト

        public sbStage(string name)
        {
            Name = name;
        }

        public virtual void Initialize()
        {
        }

        public virtual void LoadContent()
        {
        }

        public virtual void UnloadContent()
        {
        }

        public virtual void Release()
        {
        }

        public virtual void Update(GameTime gameTime)
        {
            // Count is read on each pass, so an object added during another object's Update is
            // updated in the same frame.
            for (int i = 0; i < objList.Count; i++) {
                objList[i].Update(gameTime);
            }
        }

        public virtual void Draw(GameTime gameTime, SpriteBatch sp)
        {
            for (int i = 0; i < objList.Count; i++) {
                objList[i].Draw(gameTime, sp);
            }
        }

        public sbObj addObjList(sbObj obj)
        {
            objList.Add(obj);
            return (obj);
        }

        public void clearObjList()
        {
            // The base Release leaves the list alone; objects get their Release call only here.
            for (int i = 0; i < objList.Count; i++) {
                objList[i].Release();
            }
            objList.Clear();
        }
    }
}
