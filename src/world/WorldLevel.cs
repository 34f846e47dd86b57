/*
 * The overworld level: it builds the island map, adds chests and animals, slowly grows wild plants
 * on grass, and takes its light from the game's day cycle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities;
using SurvivalGame.TileEngine;

namespace SurvivalGame.world
{
    public class WorldLevel : Level
    {
        float wildPlantGrowthTimer;

        public WorldLevel(IslandGame game, int w, int h) : base(game, w, h)
        {
        }

        public override void Init()
        {
            base.Init();
            tilemap.SetMapFromData(mapGenerator.GetMap(IslandGame.overworldInfo.id));
            chestSpawner.AddChests();
            // Animals are placed only after the map is set, because PopulateAnimals reads its
            // tiles and biomes.
            mobMan.PopulateAnimals();
        }

        public override void Update(float seconds)
        {
            wildPlantGrowthTimer += seconds;
            // Every 0.5 s one random tile is tried. If it is grass, it becomes a red mushroom with
            // chance 5 in 100, a flower with 15 in 100, and long grass otherwise.
            if (wildPlantGrowthTimer >= 0.5f)
            {
                wildPlantGrowthTimer = 0;
                for (int i = 0; i < 1; i++)
                {
                    int x = r.Next(w);
                    int y = r.Next(h);
                    if (GetTile(x, y).type == Tile.GRASS)
                    {
                        int rand = r.Next(100);
                        if (rand < 5) SetTile(x, y, Tile.MUSHROOMRED);
                        else if (rand < 20) SetTile(x, y, Tile.FLOWER);
                        else SetTile(x, y, Tile.LONGGRASS);
                    }
                }
            }
            base.Update(seconds);
        }

        public override void Draw(SpriteBatch b)
        {
            base.Draw(b);

        }

        public override float GetGlobalLight()
        {
            return game.cycle.GetLight();
        }

        public override LevelStruct GetInfo()
        {
            return IslandGame.overworldInfo;
        }
    }
}
