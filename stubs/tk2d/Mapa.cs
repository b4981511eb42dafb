// Stand-in for the 2D Toolkit (tk2d) plug-in: the tile map, its data, layers and colour channel.
using System.Linq;
using UnityEngine;
using tk2dRuntime.TileMap;

/// <summary>
/// A tile map split into chunks of partitionSizeX by partitionSizeY tiles.
/// </summary>
public class tk2dTileMap : MonoBehaviour
{
	public tk2dTileMapData data;
	public tk2dSpriteCollectionData SpriteCollectionInst;
	public ColorChannel ColorChannel;
	public int partitionSizeX = 32;
	public int partitionSizeY = 32;
	public Layer[] Layers = new Layer[0];

	/// <summary>
	/// Marks a rebuilt mesh as changed; nothing to do here.
	/// </summary>
	public void TouchMesh(Mesh mesh) { }
}

/// <summary>
/// Settings shared by a map: tile size and kind, prefabs per tile, draw order and layers.
/// </summary>
public class tk2dTileMapData
{
	public enum SortMethod { BottomLeft, TopLeft, BottomRight, TopRight }

	public enum TileType { Rectangular, Isometric }

	public Vector3 tileSize = Vector3.one;
	public UnityEngine.Object[] tilePrefabs = new UnityEngine.Object[0];
	public SortMethod sortMethod;
	public TileType tileType;
	public LayerInfo[] Layers = new LayerInfo[0];

	public int NumLayers { get { return Layers.Length; } }

	/// <summary>
	/// How far odd rows are shifted, in tiles: half a tile in x for isometric maps, none otherwise.
	/// </summary>
	public void GetTileOffset(out float x, out float y)
	{
		x = tileType == TileType.Isometric ? 0.5f : 0f;
		y = 0f;
	}
}

namespace tk2dRuntime.TileMap
{
	/// <summary>
	/// One layer's chunks, row by row, each divX by divY tiles.
	/// </summary>
	public class Layer
	{
		public int numRows, numColumns;
		public int divX, divY;
		public SpriteChunk[] chunks = new SpriteChunk[0];

		public bool IsEmpty { get { return chunks.All(c => c.IsEmpty); } }

		public SpriteChunk GetChunk(int x, int y) { return chunks[y * numColumns + x]; }
	}

	/// <summary>
	/// The raw tiles of one chunk (-1 for none) and the object that shows its mesh.
	/// </summary>
	public class SpriteChunk
	{
		public int[] spriteIds = new int[0];
		public Mesh mesh;
		public GameObject gameObject;
		public bool Dirty;

		public bool IsEmpty { get { return !spriteIds.Any(id => id >= 0); } }
	}

	/// <summary>
	/// Tile corner colours, one chunk per sprite chunk, row by row.
	/// </summary>
	public class ColorChannel
	{
		public Color clearColor = Color.white;
		public int numColumns;
		public ColorChunk[] chunks = new ColorChunk[0];

		public bool IsEmpty { get { return chunks.All(c => c == null || c.colors.Length == 0); } }

		/// <summary>
		/// Null where there is no chunk.
		/// </summary>
		public ColorChunk GetChunk(int x, int y)
		{
			int i = y * numColumns + x;
			return i < chunks.Length ? chunks[i] : null;
		}
	}

	/// <summary>
	/// One colour per tile corner, so each row has one more than the chunk has tiles.
	/// </summary>
	public class ColorChunk
	{
		public Color32[] colors = new Color32[0];
		public bool Dirty;
	}
}
