using SurvivalGame.Entities;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.world
{
   /// <summary>
   /// General level whose map and info both come from id. Chests are added only after the map is
   /// set, so spawn checks see the final tiles.
   /// </summary>
   class GameLevel : Level
    {
       public byte id;
        public GameLevel(IslandGame game, int w, int h, byte id)
            : base(game, w, h)
        {
            this.id = id;
        }


        public override void Init()
        {
            base.Init();
            tilemap.SetMapFromData(mapGenerator.GetMap(id));
            chestSpawner.AddChests();
        }
        public override void Update(float seconds)
        {
            base.Update(seconds);
        }

        public override LevelStruct GetInfo()
        {
            // id must match a LevelStruct that has already been built, or this returns a default
            // entry.
            return LevelStruct.levelData[id];
        }

        public override float GetGlobalLight()
        {
            return 0f;
        }

    }
}
