/*
 * Holds one w-by-h grid of tile slots, filled with air at creation, and draws the part of it
 * around the camera. Reads outside the grid return an ocean tile, while writes outside it are
 * dropped. Per-tile data bytes can be saved and restored as a flat row-major array.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace SurvivalGame.TileEngine
{
    public class TileLayer
    {
        int w, h;
        public TileData[,] tiles;

        public TileLayer(int w, int h)
        {
            this.w = w;
            this.h = h;
            tiles = new TileData[w, h];
            for (int i = 0; i < w; i++)
            {
                for (int j = 0; j < h; j++)
                {
                    // Each slot gets its own air tile created for its coordinates.
                    tiles[i, j] = new TileData( Tile.GetTile(Tile.AIR,i,j),i,j);
                }
            }
        }

        public void Init()
        {

        }

        public void Update(float seconds)
        {
        }

        public void Draw(SpriteBatch b)
        {
            int startX = tileX(Camera.p.X);
            int startY = tileY(Camera.p.Y);
            // Visible tile counts come from screen size over scaled tile size. The loops add
            // margins of 2 tiles left, 3 right, 1 up and 3 down, so tiles partly on screen still
            // draw.
            int width = Settings.ScreenWidth / (int)(Settings.scale*Tile.tS);
            int height = Settings.ScreenHeight / (int)(Settings.scale* Tile.tS);
            for (int i = startX - 2; i < width + startX + 3; i++)
            {
                for (int j = startY - 1; j < height + startY + 3; j++)
                {
                    Tile t = GetTile(i, j);
                    if (t != null)
                        t.Draw(b, this);


                }
            }



        }

        public void SetTile(int x, int y, int tileID)
        {
            if (x >= 0 && x <= (w - 1) && y >= 0 && y <= (h - 1))
            {
                Tile t = Tile.GetTile(tileID, x, y);
                tiles[x, y].SetTile(t);
            }
        }

        public Tile GetTile(int x, int y)
        {
            if (x < 0 || x > w - 1 || y < 0 || y > h - 1)
            {
                // Out-of-range reads get an ocean tile made for those coordinates, so edges never
                // index past the array.
                return Tile.GetTile(Tile.OCEAN,x,y);
            }

            return tiles[x, y].GetTile();
        }

        public byte GetData(int x, int y)
        {
            // Out of range gives 0, not the ocean tile's own data value.
            if (x < 0 || x > w - 1 || y < 0 || y > h - 1)
                return 0;

            return GetTile(x, y).dataValue;
        }

        public void SetData(int x, int y, byte val)
        {
            if (x >= 0 && x <= (w - 1) && y >= 0 && y <= (h - 1))
                GetTile(x, y).dataValue = val;
        }

        public void SetTileDataFromArray(byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                // Row-major: with w = 10, i = 23 maps to (3, 2). Bytes beyond w*h give y >= h, and
                // SetData drops them.
                int x = i % (w);
                int y = i / (w);
                SetData(x, y, data[i]);
            }
        }

        public byte[] GetDataValArray()
        {
            byte[] toReturn = new byte[w * h];

            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < h; y++)
                {
                    // x is always below w, so this is x + y*w, the same layout
                    // SetTileDataFromArray reads.
                    toReturn[x % w + y * w] = GetData(x, y);
                }
            }

            return toReturn;
        }
        public int tileX(float x)
        {
            // Casting truncates toward zero, so a coordinate just left of the origin still gives
            // tile 0.
            return (int)((x) / (Tile.tS*Settings.scale));
        }

        public int tileY(float y)
        {
            return (int)((y) / (Tile.tS * Settings.scale));
        }

        public int GetMod(Tile t, int x, int y,int c)
        {
            // Edge tiles test against the ocean tile GetTile returns outside the grid.
            bool up = t.ConnectsTo(GetTile(x, y - 1));


            bool left = t.ConnectsTo(GetTile(x - 1, y));

            if (c == 0)
                return (up ? 20 : 0) + (left ? 1 : 0);
            return 0;
        }
       
    }
   

}
