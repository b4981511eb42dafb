// Stand-in for the 2D Toolkit (tk2d) plug-in: the helpers the tile map's mesh builder uses.
using UnityEngine;

namespace tk2dRuntime.TileMap
{
	public static class BuilderUtil
	{
		private const int banderas = (int)(tk2dTileFlags.FlipX | tk2dTileFlags.FlipY | tk2dTileFlags.Rot90);

		/// <summary>
		/// Where the tile loops start, end (exclusive) and which way they step: from the left or
		/// right and from the bottom or top, as the sort method says.
		/// </summary>
		public static void GetLoopOrder(tk2dTileMapData.SortMethod sortMethod, int w, int h,
			out int xStart, out int xEnd, out int xDir, out int yStart, out int yEnd, out int yDir)
		{
			bool derecha = sortMethod == tk2dTileMapData.SortMethod.BottomRight || sortMethod == tk2dTileMapData.SortMethod.TopRight;
			bool arriba = sortMethod == tk2dTileMapData.SortMethod.TopLeft || sortMethod == tk2dTileMapData.SortMethod.TopRight;
			xStart = derecha ? w - 1 : 0;
			xEnd = derecha ? -1 : w;
			xDir = derecha ? -1 : 1;
			yStart = arriba ? h - 1 : 0;
			yEnd = arriba ? -1 : h;
			yDir = arriba ? -1 : 1;
		}

		/// <summary>
		/// The tile index without its flags; an empty tile (-1) stays negative.
		/// </summary>
		public static int GetTileFromRawTile(int rawTile)
		{
			return rawTile & ~banderas;
		}

		/// <summary>
		/// Whether the raw tile carries the flag.
		/// </summary>
		public static bool IsRawTileFlagSet(int rawTile, tk2dTileFlags flag)
		{
			return (rawTile & (int)flag) != 0;
		}

		/// <summary>
		/// A sprite vertex mirrored in x and/or y about the sprite's bounds centre, then turned a
		/// quarter anticlockwise about that centre.
		/// </summary>
		public static Vector3 ApplySpriteVertexTileFlags(tk2dTileMap tileMap, tk2dSpriteDefinition spriteDef, Vector3 pos, bool flipH, bool flipV, bool rot90)
		{
			Vector3 centro = spriteDef.untrimmedBoundsData[0];
			Vector3 d = pos - centro;
			if (flipH) { d.x = -d.x; }
			if (flipV) { d.y = -d.y; }
			if (rot90) { d = new Vector3(-d.y, d.x, d.z); }
			return centro + d;
		}
	}
}
