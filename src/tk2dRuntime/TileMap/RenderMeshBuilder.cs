/*
 * Builds the render meshes of a tile map's chunks from sprite ids, optional per-corner colors and
 * a sprite collection. Build walks every non-empty layer and its grid of chunks, skips chunks
 * whose sprite and color data are both clean unless a full build is forced, clears old meshes and
 * calls BuildForChunk. BuildForChunk walks the chunk's tiles in the order given by the map's sort
 * method, appends each sprite definition's vertices, UVs and colors, groups triangle indices by
 * material, and writes them as one submesh per used material. LayerInfo and TileInfo are
 * serializable per-layer and per-tile settings.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


namespace tk2dRuntime.TileMap
{
	[Serializable]
	public class LayerInfo
	{
		public string name;
		
		public int hash;
		/// <summary>
		/// Build passes color to BuildForChunk only when this is true and the map's color channel
		/// is not empty.
		/// </summary>
		public bool useColor = true; // this must be true inorder for color per vertex to work
		public bool generateCollider = true;
		public int unityLayer = 0;
      	/// <summary>
      	/// Honored only outside edit mode; in edit mode the layer's meshes are built anyway.
      	/// </summary>
      	public bool skipMeshGeneration = false;
		
		public PhysicMaterial physicMaterial = null;
		
		public float z = 0.1f;
	}
	
	[Serializable]
	public class TileInfo
	{
		public string stringVal = String.Empty;
		public int intVal = 0;
		public float floatVal = 0;
		
		public bool enablePrefabOffset = false;
	}
	
	
	public static class RenderMeshBuilder
	{
		public static void BuildForChunk(tk2dTileMap tileMap, SpriteChunk chunk, ColorChunk colorChunk, bool useColor, bool skipPrefabs, int baseX, int baseY)
		{
			List<Vector3> vertices = new List<Vector3>();
			List<Color> colors = new List<Color>();
			List<Vector2> uvs = new List<Vector2>();
			
			int[] spriteIds = chunk.spriteIds;
			
			Vector3 tileSize = tileMap.data.tileSize;
			int numTiles = tileMap.SpriteCollectionInst.spriteDefinitions.Length;
			UnityEngine.Object[] prefabs = tileMap.data.tilePrefabs;
			// When colors are not interpolated every vertex gets this color: the channel's clear
			// color, or white with no channel or with useColor false.
			Color32 clearColor = (useColor && tileMap.ColorChannel != null)?(Color32)tileMap.ColorChannel.clearColor:(Color32)Color.white;
			// A missing or empty color chunk turns interpolation off so its colors array is never
			// indexed.
			if (colorChunk == null || colorChunk.colors.Length == 0)
			{
				useColor = false;
			}
			
			int xStart, xEnd, xDir;
			int yStart, yEnd, yDir;
			// Loops run from start toward end by dir and stop on equality, so end is exclusive in
			// whichever direction the sort method picks.
			BuilderUtil.GetLoopOrder(tileMap.data.sortMethod, tileMap.partitionSizeX, tileMap.partitionSizeY,
							out xStart, out xEnd, out xDir, out yStart, out yEnd, out yDir );
			
			float offsetScaleX = 0.0f, offsetScaleY = 0.0f;
			tileMap.data.GetTileOffset(out offsetScaleX, out offsetScaleY);
			
			// One index list per collection material; each becomes a submesh only if it receives
			// triangles.
			List<int>[] indices = new List<int>[tileMap.SpriteCollectionInst.materials.Length];
			for (int i = 0; i < indices.Length; ++i) indices[i] = new List<int>();
			
			// The color grid has one more column than tiles because colors sit on tile corners;
			// with partitionSizeX 32 the pitch is 33 and tile (x, y) reads corners y*33+x,
			// y*33+x+1, (y+1)*33+x and (y+1)*33+x+1.
			int cVertPitch = tileMap.partitionSizeX + 1;
			
			for (int y = yStart; y != yEnd; y += yDir)
			{
				// Uses the absolute row baseY+y so the shift is consistent across chunks; with
				// offsetScaleX 0.5 every odd row moves half a tile to the right.
				float heightOffset = (float)((baseY + y) & 1) * offsetScaleX;
				for (int x = xStart; x != xEnd; x += xDir)
				{
					int rawTile = spriteIds[y * tileMap.partitionSizeX + x];
					int spriteId = BuilderUtil.GetTileFromRawTile(rawTile); // remove flags
					bool flipH = BuilderUtil.IsRawTileFlagSet(rawTile, tk2dTileFlags.FlipX);
					bool flipV = BuilderUtil.IsRawTileFlagSet(rawTile, tk2dTileFlags.FlipY);
					bool rot = BuilderUtil.IsRawTileFlagSet(rawTile, tk2dTileFlags.Rot90);
					Vector3 pos = new Vector3(tileSize.x * (x + heightOffset), tileSize.y * y, 0.0f);
					
					// Ids outside the collection, such as negative ones, produce no geometry.
					if (spriteId < 0 || spriteId >= numTiles) continue;
					
					if (skipPrefabs && prefabs[spriteId]) continue;
					
					tk2dSpriteDefinition def = tileMap.SpriteCollectionInst.spriteDefinitions[spriteId];
					
					
					// Definition indices are local to the sprite, so they are shifted by the
					// vertex count before this tile's vertices were added.
					int idx = vertices.Count;
					for(int i = 0; i < def.positions.Length; ++i)
					{
						Vector3 sourceVertex = BuilderUtil.ApplySpriteVertexTileFlags(tileMap, def, def.positions[i], flipH, flipV, rot);
						if (useColor)
						{
							Color bl = (Color)colorChunk.colors[y * cVertPitch + x];
							Color br = (Color)colorChunk.colors[y * cVertPitch + x + 1];
							Color tl = (Color)colorChunk.colors[(y + 1) * cVertPitch + x];
							Color tr = (Color)colorChunk.colors[(y + 1) * cVertPitch + (x + 1)];
							
							// Bilinear blend of the four corners: a vertex at the center of the
							// untrimmed bounds gives vv zero, vvo half a tile, fx and fy 0.5, and
							// so the average of all four corners.
							Vector3 vv = sourceVertex - def.untrimmedBoundsData[0];
							Vector3 vvo = vv + tileMap.data.tileSize * 0.5f;
							
							float fx = Mathf.Clamp01( vvo.x / tileMap.data.tileSize.x );
							float fy = Mathf.Clamp01( vvo.y / tileMap.data.tileSize.y );
							
							colors.Add( Color.Lerp(Color.Lerp(bl, br, fx), Color.Lerp(tl, tr, fx), fy) );
						}
						else
						{
							colors.Add(clearColor);
						}
						
						vertices.Add(pos + sourceVertex);
						uvs.Add(def.uvs[i]);
					}
					
					// Mirroring on one axis reverses triangle orientation and two mirrors cancel;
					// reversing the index list reverses every triangle back to its front face.
					bool shouldFlipWinding = false;
					if (flipH) shouldFlipWinding = !shouldFlipWinding;
					if (flipV) shouldFlipWinding = !shouldFlipWinding;
					
					List<int> srcIndices = indices[def.materialId];
					for (int i = 0; i < def.indices.Length; ++i)
					{
						int ind = shouldFlipWinding?(def.indices.Length - 1 - i):i;
						srcIndices.Add( idx + def.indices[ind] );
					}
				}
			}
			
			// The chunk's mesh is created once and reused on later builds.
			if (chunk.mesh == null)
			{
				chunk.mesh = new Mesh();
			}
			
			chunk.mesh.vertices = vertices.ToArray();
			chunk.mesh.uv = uvs.ToArray();
			chunk.mesh.colors = colors.ToArray();
			
			   // Both loops walk indices in the same order, so the nth material lines up with
			   // submesh n; with three materials where only 0 and 2 are used, subMeshCount is 2
			   // and the materials are 0 and 2.
			   List<Material> materialArray = new List<Material>();
			   int meshIndex = 0;
			   int nNonEmptyBuffers = 0;
			   foreach (var lst in indices)
			   {
			       if (lst.Count > 0)
			       {
			           materialArray.Add(tileMap.SpriteCollectionInst.materials[meshIndex]);
			           ++nNonEmptyBuffers;
			       }
			       ++meshIndex;
			   }
			   // With no triangles the submesh count and materials are left as they were; the mesh
			   // still gets the empty vertex arrays.
			   if (nNonEmptyBuffers > 0)
			   {
			       chunk.mesh.subMeshCount = nNonEmptyBuffers;
			       chunk.gameObject.renderer.materials = materialArray.ToArray();
			       int subMeshIndex = 0;
			       foreach(var lst in indices)
			       {
			           if (lst.Count > 0)
			           {
			               chunk.mesh.SetTriangles(lst.ToArray(), subMeshIndex);
			               ++subMeshIndex;
			           }
			       }
			   }
			
			chunk.mesh.RecalculateBounds();
			
			chunk.gameObject.GetComponent<MeshFilter>().sharedMesh = chunk.mesh;
			
		}
		
		/// <summary>
		/// editMode keeps prefab tiles in the mesh and ignores skipMeshGeneration; forceBuild false
		/// rebuilds only dirty chunks.
		/// </summary>
		public static void Build(tk2dTileMap tileMap, bool editMode, bool forceBuild)
		{
			bool skipPrefabs = editMode?false:true;
			bool sparse = !forceBuild;
			
			int numLayers = tileMap.data.NumLayers;
			for (int layer = 0; layer < numLayers; ++layer)
			{
				Layer currLayer = tileMap.Layers[layer];
				if (currLayer.IsEmpty) continue;
				
				LayerInfo layerInfo = tileMap.data.Layers[layer];
				bool useColor = (tileMap.ColorChannel.IsEmpty || (tileMap.data.Layers[layer].useColor == false))?false:true;
				
				for (int y = 0; y < currLayer.numRows; ++y)
				{
					// Chunk origins in tiles; BuildForChunk uses baseY for the odd-row offset.
					int yOffset = y * currLayer.divY;
					for (int x = 0; x < currLayer.numColumns; ++x)
					{
						int xOffset = x * currLayer.divX;
						SpriteChunk currChunk = currLayer.GetChunk(x, y);
						
						ColorChunk currColorChunk = tileMap.ColorChannel.GetChunk(x, y);
						bool updateColor = (currColorChunk==null)?false:currColorChunk.Dirty;
						
						if (sparse == true && updateColor == false && currChunk.Dirty == false)
							continue;
						
						// Clearing comes before the empty check so a chunk that became empty loses
						// its old geometry.
						if (currChunk.mesh != null)
						{
							currChunk.mesh.Clear();
						}
						
						if (currChunk.IsEmpty == true)
							continue;
						
						if (editMode == true || (editMode == false && layerInfo.skipMeshGeneration == false))
						{
							BuildForChunk(tileMap, currChunk, currColorChunk, useColor, skipPrefabs, xOffset, yOffset);
						}
						
						if (currChunk.mesh != null)
						{
							tileMap.TouchMesh(currChunk.mesh);
						}
					}
				}
			}
		}
	}
}
