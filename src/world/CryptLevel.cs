/*
 * Builds a crypt level: after base setup, its tiles come from the crypt terrain of MapGen. It
 * reports the first cave's level info, and GetGlobalLight returns 1, full ambient light, where
 * cave levels return 0.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SurvivalGame.world
{
    class CryptLevel: Level
    {
        public CryptLevel(IslandGame game, int w, int h)
            : base(game, w, h)
        {

        }

        public override void Init()
        {
            base.Init();
            tilemap.SetTiles(mapgen.GetCryptTerrain());
        }
        public override void Update(float seconds)
        {
            base.Update(seconds);
        }

        public override LevelStruct GetInfo()
        {
            return IslandGame.cave1Info;
        }

        public override float GetGlobalLight()
        {
            return 1f;
        }
    }
}
