/*
 * Builds byte grids of biome ids for map levels. Each Get method fills the whole grid with a base
 * biome, then stamps blob-shaped patches of other biomes at random centres. A patch is a union of
 * random discs, clipped to the grid by SetCell. Every Get method writes into and returns the same
 * biomeGrid array, so a later call overwrites the grid an earlier call returned.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;


namespace SurvivalGame.world
{
	public class BiomeGenerator
	{
		public int w;
		public int h;
		public byte[,] biomeGrid;
		public BiomeGenerator(int w, int h)
		{
			this.w = w;
			this.h = h;
			Reset(w, h);
		}

		/// <summary>
		/// Allocates a zeroed grid, and 0 is grasslands' id.
		/// </summary>
		private void Reset(int w, int h)
		{
			biomeGrid = new byte[w,h];
		}

		public byte[,] GetIsland()
		{
			SetAll(Biome.grasslands.id);
			#region random placement
			int spawnSize = 65;
			// Patch centres fall in a 65-cell square in the middle of the map. With w = 256, x
			// ranges from 95 to 159.
			int spawnStart = (w - spawnSize) / 2;
			int spawnStartY = (h - spawnSize) / 2;
			SetPatch(r.Next(spawnSize) + spawnStart, r.Next(spawnSize) + spawnStartY,
					15 + r.Next(5), Biome.swamp.id);
			SetPatch(r.Next(spawnSize) + spawnStart, r.Next(spawnSize) + spawnStartY,
				15 + r.Next(5), Biome.swamp.id);
			SetPatch(r.Next(spawnSize) + spawnStart, r.Next(spawnSize) + spawnStartY,
				8, Biome.ruins.id);
			SetPatch(r.Next(spawnSize) + spawnStart, r.Next(spawnSize) + spawnStartY,
				8, Biome.ruins.id);
			#endregion

			return biomeGrid;
		}

		public byte[,] GetCave1()
		{
			int mineSize = 25;
			// Five centres at least 75 cells apart are taken from the front of the list: the first
			// three become mines and the next two become sunken temples.
			List<Point> biomes = GetBiomePositions(5, 75);
			SetAll(Biome.cave.id);
			for (int i = 0; i < 3; i++)
			{
				int xp = biomes[0].X;
				int yp = biomes[0].Y;
				SetPatch(xp, yp, mineSize, Biome.mine.id);
				biomes.RemoveAt(0);
			}
			
			for(int i = 0; i < 2; i++)
			{
				int xp = biomes[0].X;
				int yp = biomes[0].Y;
				SetPatch(xp, yp, 35, Biome.undergroundTemple.id);
				biomes.RemoveAt(0);
			}
			return biomeGrid;
		}
		public byte[,] GetCave2()
		{
			byte spiderCount = 3;
			byte sLairSize = 25;
			byte glowSwampCount = 2;
			byte glowSwampSize = 20;
			// Five centres at least 45 cells apart are used up three for spider lairs, then two
			// for glow swamps.
			List<Point> biomes = GetBiomePositions(5, 45);
			SetAll(Biome.cave2.id);
			for (int i = 0; i < spiderCount; i++)
			{
				int xp = biomes[0].X;
				int yp = biomes[0].Y;
				SetPatch(xp, yp, sLairSize, Biome.spiderLair.id);
				biomes.RemoveAt(0);
			}
			for (int i = 0; i < glowSwampCount; i++)
			{
				int xp = biomes[0].X;
				int yp = biomes[0].Y;
				SetPatch(xp, yp, glowSwampSize, Biome.glowSwamp.id);
				biomes.RemoveAt(0);
			}
			return biomeGrid;
		}
		public byte[,] GetCave3()
		{
			byte cryptCount = 3;
			byte cryptSize = 35;
			// Three centres at least 75 cells apart, one crypt at each.
			List<Point> biomes = GetBiomePositions(3, 75);
			SetAll(Biome.cave3.id);

			for (int i = 0; i < cryptCount; i++)
			{
				int xp = biomes[0].X;
				int yp = biomes[0].Y;
				SetPatch(xp, yp, cryptSize, Biome.crypt.id);
				biomes.RemoveAt(0);
			}
			return biomeGrid;
		}
		public byte[,] GetUnderworld()
		{
			SetAll(Biome.underworld.id);
			return biomeGrid;
		}

		/// <summary>
		/// Returns exactly count points inside a 20-cell margin. Each point gets up to 500 tries to
		/// be at least MinDistance from every earlier point, comparing squared distances. If every
		/// try fails, the point is placed at random without the check. The Random.Next ranges are
		/// valid only when w and h are at least 40.
		/// </summary>
		private List<Point> GetBiomePositions(byte count, int MinDistance)
		{
			int tryAttempts = 500;
			int barrier = 20;
			List<Point> biomePos = new List <Point>();
			for (int i = 0; i < count; i++)
			{
				bool success = true;
				for (int t = 0; t < tryAttempts; t++)
				{
					success = true;
					int xPoint = r.Next(w - barrier * 2) + barrier;
					int yPoint = r.Next(h - barrier * 2) + barrier;
					for (int p = 0; p < biomePos.Count(); p++)
					{
						int xd = biomePos[p].X - xPoint;
						int yd = biomePos[p].Y - yPoint;
						int dist = xd * xd + yd * yd;
						if (dist < MinDistance * MinDistance)
							success = false;
					}
					if (success)
					{
						biomePos.Add(new Point(xPoint, yPoint));
						break;
					}
				}
				if(!success) //not enough space to create more biomes
					biomePos.Add(new Point(r.Next(w - barrier * 2) + barrier, r.Next(h - barrier * 2) + barrier));
			}
			return biomePos;
		}

		/// <summary>
		/// Each of the size steps marks the current cell, then moves one cell left, right, up or
		/// down. The expression r.Next(2) * 2 - 1 gives -1 or 1.
		/// </summary>
		private void RandomWalk(int x, int y, int size, byte biome)
		{
			for (int xp = 0; xp < size; xp++)
			{
				SetCell(x, y, biome);
				if (r.NextDouble() > 0.5)
					x += r.Next(2) * 2 - 1;
				else
					y += r.Next(2) * 2 - 1;
			}
		}

		/// <summary>
		/// Moves only when the random neighbour is not already this biome, so a step can stand
		/// still. The walk stops early once the position leaves the grid.
		/// </summary>
		private void RandomDrunkWalk(int x, int y, int size, byte biome)
		{
			for (int xp = size; xp > 0; xp--)
			{
				SetCell(x, y, biome);
				Point newPoint = GetRandomAdjCell(x, y);
				if (GetCell(newPoint.X, newPoint.Y) != biome)
				{
					x = newPoint.X;
					y = newPoint.Y;
				}
				if (!CellInBounds(x, y))
					return;
			}
			return;
		}

		private Point GetRandomAdjCell(int x, int y)
		{
			Point p = new Point(x, y);
			if (r.NextDouble() > .5)
				p.X += r.Next(2) * 2 - 1;
			else
				p.Y += r.Next(2) * 2 - 1;
			return p;
		}

		/// <summary>
		/// Marks the cells strictly inside the radius within a square running from x - radius to x
		/// + radius - 1. A radius of 1 marks only the centre.
		/// </summary>
		private void SetCircle(int x, int y, int radius, byte biome)
		{
			for (int xp = x - radius; xp < x + radius; xp++)
			{
				for (int yp = y - radius; yp < y + radius; yp++)
				if ((xp - x) * (xp - x) + (yp - y) * (yp - y) < radius * radius)
				SetCell(xp, yp, biome);
			}
		}
		private void SetPatch(int x, int y, int radius, byte biome)
		{
			// Example: a radius of 20 gives 100 discs, all sharing one disc radius drawn from 4 to
			// 13.
			int discAmount = radius * radius / 4;
			int discRadius = r.Next(radius / 2) + 4;
			for (int i = 0; i < discAmount; i++)
			{
				Point p = RandomPointInCircle(x, y, radius);
				SetCircle(p.X, p.Y, discRadius, biome);
			}
		}
		/// <summary>
		/// Stamps w * h / 10 squares with sides of 3 to 11, spread over a w by h box centred on (x,
		/// y).
		/// </summary>
		private void SetSquarePatch(int x, int y, int w, int h, byte biome)
		{
			for (int i = 0; i < w * h / 10; i++)
			{
				int xp = r.Next(w) + x - w / 2;
				int yp = r.Next(h) + y - h / 2;
				int s = r.Next(9) + 3;
				SetSquare(xp, yp, s, s, biome);
			}
		}
		private Point RandomPointInCircle(int x, int y, int rad)
		{
			// The angle is a whole number of degrees, and X and Y each draw their own distance
			// below rad. The point stays inside the circle but does not always lie on the chosen
			// direction.
			float randomAngle = MathHelper.ToRadians(r.Next(360));
			Vector2 randomDir = new Vector2((float)Math.Cos(randomAngle), -(float)Math.Sin(randomAngle));
			return new Point((int)(randomDir.X * r.Next(rad)) + x, (int)(randomDir.Y * r.Next(rad)) + y);
		}
		private void SetAll(byte value)
		{
			for (int x = 0; x < biomeGrid.GetLength(0); x++)
				for (int y = 0; y < biomeGrid.GetLength(1); y++)
					SetCell(x, y, value);
		}
		private void SetSquare(int x, int y, int w, int h, byte biome)
		{
			// When the sides are equal, as SetSquarePatch passes them, i / w and i % h cover each
			// cell of the square from (x, y) once.
			for (int i = 0; i < w * h; i++)
			{
				int xx = i / w;
				int yy = i % h;
				SetCell(xx + x, yy + y, biome);
			}
		}
		private void SetCell(int x, int y, byte val)
		{
			// Out-of-range writes are ignored, which clips patches at the grid edges.
			if (x >= 0 && y >= 0 && x <= w - 1 && y <= h - 1)
				biomeGrid[x, y] = val;
		}
		private byte GetCell(int x, int y)
		{
			// Cells outside the grid read as 0.
			if (x < 0 || y < 0 || x > w - 1 || y > h - 1)
				return 0;
			return biomeGrid[x, y];
		}
		private bool CellInBounds(int x, int y)
		{
			return (x >= 0 && y >= 0 && x <= w - 1 && y <= h - 1);
		}
		/// <summary>
		/// One random generator shared by all instances.
		/// </summary>
		private static Random r = new Random();
		
	}
}
