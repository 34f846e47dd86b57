/*
 * A level whose map comes from the underworld biome grid and whose light is always full.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities;
using SurvivalGame.TileEngine;
using SurvivalGame;

namespace SurvivalGame.world
{
    class UnderworldLevel : Level
    {
        public UnderworldLevel(IslandGame game, int w, int h) : base(game, w, h)
        {

        }

        public override void Init()
        {
            base.Init();
            // Runs after base.Init and replaces whatever map it set with the underworld one.
            tilemap.SetMapFromData(mapGenerator.GetMap(IslandGame.underworldInfo.id));
        }

        public override void Update(float seconds)
        {
            base.Update(seconds);
        }

        public override LevelStruct GetInfo()
        {
            return IslandGame.underworldInfo;
        }

        public override float GetGlobalLight()
        {
            // Constant full light, so a spawn check that needs light 0.2 or lower never passes on
            // this level.
            return 1f;
        }
    }
}
