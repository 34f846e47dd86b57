/*
 * Defines a dark underground level that fills its tile map from the map generator's data for the
 * first cave's id and reports that same cave's level info. Update and Draw only defer to the base
 * level. GetGlobalLight returns 0, which the base Update passes to the light map each frame as the
 * ambient light.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SurvivalGame.TileEngine;
using SurvivalGame.Entities;

namespace SurvivalGame.world
{
   public class CaveLevel: Level
    {
        public CaveLevel(IslandGame game, int w, int h)
            : base(game, w, h)
        {

        }
      
        /// <summary>
        /// The base Init must run first so mapGenerator exists before the map is requested.
        /// </summary>
        public override void Init()
        {
            base.Init();
            tilemap.SetMapFromData(mapGenerator.GetMap(IslandGame.cave1Info.id));
        }
        public override void Update(float seconds)
        {
            base.Update(seconds);
        }

        public override LevelStruct GetInfo()
        {
            return IslandGame.cave1Info;
        }

        public override void Draw(SpriteBatch b)
        {
            base.Draw(b);
        }

        public override float GetGlobalLight()
        {
            return 0f;
        }

    }
}
