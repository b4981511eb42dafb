/*
 * Builds the mesh of one chunk holding two 2x2 tiles in a row with RenderMeshBuilder.Build, and
 * checks vertices, uvs, triangles and colours. Every case uses the map from Mapa, varying only the
 * raw tiles and the colour chunk. The second argument of Build says whether to draw tiles that
 * have prefabs. With the third argument false, only dirty chunks are rebuilt.
 */
using System.Linq;
using UnityEngine;
using tk2dRuntime.TileMap;
using Xunit;

/// <summary>
/// RenderMeshBuilder.Build on a chunk of two 2x2 tiles side by side.
/// </summary>
public class MallaPruebas
{
	/// <summary>
	/// A map of the two raw tiles; sprites 0 and 1 are quads filling a tile, with their own uvs.
	/// </summary>
	private static tk2dTileMap Mapa(int tesela0, int tesela1, ColorChunk colores = null)
	{
		// The u offsets 0 and 0.5 give each sprite its own half of the texture, and the bounds
		// centre (1, 1) is the point that flips mirror about.
		tk2dSpriteDefinition[] defs = new[] { 0f, 0.5f }.Select(u => new tk2dSpriteDefinition
		{
			positions = new[] { new Vector3(0, 0), new Vector3(2, 0), new Vector3(0, 2), new Vector3(2, 2) },
			uvs = new[] { new Vector2(u, 0), new Vector2(u + 0.5f, 0), new Vector2(u, 1), new Vector2(u + 0.5f, 1) },
			indices = new[] { 0, 1, 2, 2, 1, 3 },
			untrimmedBoundsData = new[] { new Vector3(1, 1), new Vector3(2, 2) },
		}).ToArray();
		GameObject go = new GameObject();
		go.AddComponent<MeshFilter>();
		SpriteChunk trozo = new SpriteChunk { spriteIds = new[] { tesela0, tesela1 }, gameObject = go, Dirty = true };
		// One layer with one chunk, two tiles wide and one high; tilePrefabs has two null entries,
		// so no tile has a prefab unless a case sets one.
		return new tk2dTileMap
		{
			data = new tk2dTileMapData { tileSize = new Vector3(2, 2, 1), tilePrefabs = new Object[2], Layers = new[] { new LayerInfo() } },
			SpriteCollectionInst = new tk2dSpriteCollectionData { spriteDefinitions = defs, materials = new[] { new Material() } },
			ColorChannel = new ColorChannel { numColumns = 1, chunks = new[] { colores } },
			partitionSizeX = 2,
			partitionSizeY = 1,
			Layers = new[] { new Layer { numRows = 1, numColumns = 1, divX = 2, divY = 1, chunks = new[] { trozo } } },
		};
	}

	private static Vector3[] Desplaza(Vector3[] puntos, float x) { return puntos.Select(p => p + new Vector3(x, 0)).ToArray(); }

	[Fact]
	public void CadaTeselaQuedaEnSuSitioYEnSuOrden()
	{
		tk2dTileMap mapa = Mapa(0, 1);
		tk2dSpriteDefinition[] defs = mapa.SpriteCollectionInst.spriteDefinitions;
		RenderMeshBuilder.Build(mapa, false, true);
		Mesh malla = mapa.Layers[0].chunks[0].mesh;
		// Bottom-left order puts tile 0 first and tile 1 two units to the right, its indices
		// offset by four; TopRight starts from the right and reverses that order.
		Assert.Equal(defs[0].positions.Concat(Desplaza(defs[1].positions, 2)), malla.vertices);
		Assert.Equal(defs[0].uvs.Concat(defs[1].uvs), malla.uv);
		Assert.Equal(new[] { 0, 1, 2, 2, 1, 3, 4, 5, 6, 6, 5, 7 }, malla.GetTriangles(0));

		mapa.data.sortMethod = tk2dTileMapData.SortMethod.TopRight;
		RenderMeshBuilder.Build(mapa, false, true);
		Assert.Equal(Desplaza(defs[1].positions, 2).Concat(defs[0].positions), mapa.Layers[0].chunks[0].mesh.vertices);
	}

	[Fact]
	public void VoltearUnEjeInvierteElGiroYVoltearAmbosLoConserva()
	{
		tk2dTileMap mapa = Mapa(0, 1 | (int)tk2dTileFlags.FlipX);
		RenderMeshBuilder.Build(mapa, false, true);
		Mesh malla = mapa.Layers[0].chunks[0].mesh;
		// FlipX swaps x 0 and 2 before the shift of 2; one flip reverses the triangle order to
		// keep the winding, and two flips leave it as it was.
		Assert.Equal(new[] { new Vector3(4, 0), new Vector3(2, 0), new Vector3(4, 2), new Vector3(2, 2) }, malla.vertices.Skip(4));
		Assert.Equal(new[] { 7, 5, 6, 6, 5, 4 }, malla.GetTriangles(0).Skip(6));

		mapa.Layers[0].chunks[0].spriteIds[1] = 1 | (int)(tk2dTileFlags.FlipX | tk2dTileFlags.FlipY);
		RenderMeshBuilder.Build(mapa, false, true);
		// This reads the same mesh object, so the rebuild is expected to refill it in place.
		Assert.Equal(new[] { new Vector3(4, 2), new Vector3(2, 2), new Vector3(4, 0), new Vector3(2, 0) }, malla.vertices.Skip(4));
		Assert.Equal(new[] { 4, 5, 6, 6, 5, 7 }, malla.GetTriangles(0).Skip(6));
	}

	[Fact]
	public void UnaTeselaConPrefabSoloSeDibujaAlEditar()
	{
		tk2dTileMap mapa = Mapa(0, 1);
		mapa.data.tilePrefabs[1] = new GameObject();
		RenderMeshBuilder.Build(mapa, false, true);
		// A tile with a prefab is left out of the play build and drawn in the editor build.
		Assert.Equal(mapa.SpriteCollectionInst.spriteDefinitions[0].positions, mapa.Layers[0].chunks[0].mesh.vertices);
		RenderMeshBuilder.Build(mapa, true, true);
		Assert.Equal(8, mapa.Layers[0].chunks[0].mesh.vertices.Length);
	}

	[Fact]
	public void UnVerticeEnMedioDeLaTeselaTomaLaMediaDeSusEsquinas()
	{
		Color32 negro = new Color32(0, 0, 0, 255);
		// Two tiles give three corner colours per row: tile 0 has black and red at the bottom and
		// green and blue at the top. Vertex 1 at (2, 0) takes red, and vertex 3, moved to (1, 1),
		// averages all four to 0.25.
		ColorChunk colores = new ColorChunk
		{
			colors = new[] { negro, new Color32(255, 0, 0, 255), negro, new Color32(0, 255, 0, 255), new Color32(0, 0, 255, 255), negro },
		};
		tk2dTileMap mapa = Mapa(0, -1, colores);
		mapa.SpriteCollectionInst.spriteDefinitions[0].positions[3] = new Vector3(1, 1);
		RenderMeshBuilder.Build(mapa, false, true);
		Color[] obtenidos = mapa.Layers[0].chunks[0].mesh.colors;
		Assert.Equal(new Color(1, 0, 0), obtenidos[1]);
		Assert.Equal(new Color(0.25f, 0.25f, 0.25f), obtenidos[3]);
	}

	[Fact]
	public void UnaConstruccionParcialSoloRehaceLosTrozosSucios()
	{
		tk2dTileMap mapa = Mapa(0, 1);
		SpriteChunk trozo = mapa.Layers[0].chunks[0];
		RenderMeshBuilder.Build(mapa, false, true);
		trozo.Dirty = false;
		trozo.spriteIds[1] = -1;
		// A partial build leaves a clean chunk alone, so it keeps 8 vertices after tile 1 is
		// emptied; once marked dirty it drops to 4.
		RenderMeshBuilder.Build(mapa, false, false);
		Assert.Equal(8, trozo.mesh.vertices.Length);
		trozo.Dirty = true;
		RenderMeshBuilder.Build(mapa, false, false);
		Assert.Equal(4, trozo.mesh.vertices.Length);
	}
}
