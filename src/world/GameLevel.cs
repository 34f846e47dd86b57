using SurvivalGame.Entities;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.world
{
   /// <summary>
   /// General level whose map and info both come from iD. Chests are added only after the map is
   /// set, so spawn checks see the final tiles.
   /// </summary>
   class GameLevel : Level
    {
       public byte iD;
        public GameLevel(IslandGame game, int w, int h, byte iD)
            : base(game, w, h)
        {
            this.iD = iD;
        }


        public override void Init()
        {
            base.Init();
            tilemap.SetMapFromData(mapGenerator.GetMap(iD));
            chestSpawner.AddChests();
        }
        public override void Update(float seconds)
        {
            base.Update(seconds);
        }

        public override LevelStruct GetInfo()
        {
            // iD must match a LevelStruct that has already been built, or this returns a default
            // entry.
            return LevelStruct.levelData[iD];
        }

        public override float GetGlobalLight()
        {
            return 0f;
        }

    }
}
