// Stand-in for the 2D Toolkit (tk2d) plug-in: sprites, sprite animation and sprite collections.
using UnityEngine;

/// <summary>
/// A sprite that keeps the name it was last set to, and its tint.
/// </summary>
public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;

	/// <summary>
	/// The sprite last set; null before any SetSprite.
	/// </summary>
	public tk2dSpriteDefinition CurrentSprite { get; private set; }

	public void SetSprite(string name)
	{
		CurrentSprite = new tk2dSpriteDefinition { name = name };
	}
}

/// <summary>
/// Remembers the clip being played; nothing is animated.
/// </summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	private string clipActual;

	public void Play(string clip) { clipActual = clip; }

	public void Stop() { clipActual = null; }

	public bool IsPlaying(string clip) { return clipActual != null && clipActual == clip; }
}

/// <summary>
/// The sprites of a collection and the materials they are drawn with.
/// </summary>
public class tk2dSpriteCollectionData
{
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];
	public Material[] materials = new Material[0];
}

/// <summary>
/// One sprite's geometry: vertices, their uvs, triangles and material.
/// </summary>
public class tk2dSpriteDefinition
{
	public string name;
	public Vector3[] positions = new Vector3[0];
	public Vector2[] uvs = new Vector2[0];
	public int[] indices = new int[0];
	public int materialId;

	/// <summary>
	/// [0] is the centre of the untrimmed sprite's bounds, [1] their size.
	/// </summary>
	public Vector3[] untrimmedBoundsData = new Vector3[2];
}
