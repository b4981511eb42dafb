// Stand-in for the Unity engine's components: renderers, cameras, text, meshes, colliders and audio.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Every object has one, as every visible placeholder would.
	/// </summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = new Material[0];
	}

	/// <summary>
	/// An orthographic camera that fills the screen.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public float pixelWidth { get { return Screen.width; } }
		public float pixelHeight { get { return Screen.height; } }
		public float aspect { get { return pixelWidth / pixelHeight; } }

		/// <summary>
		/// The first camera of those loaded.
		/// </summary>
		public static Camera main { get { return allCameras.FirstOrDefault(); } }

		public static Camera[] allCameras
		{
			get { return Motor.Objetos().Select(go => go.GetComponent<Camera>()).Where(c => c != null && c.enabled).ToArray(); }
		}

		/// <summary>
		/// The ray from a screen point straight into the view (+z).
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float unidad = 2f * orthographicSize / pixelHeight;
			Vector3 origen = transform.position + new Vector3((position.x - pixelWidth / 2f) * unidad, (position.y - pixelHeight / 2f) * unidad, 0f);
			return new Ray(origen, new Vector3(0f, 0f, 1f));
		}
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class Material : Object { }

	public class PhysicMaterial : Object { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		private List<int[]> triangulos = new List<int[]>();

		public int subMeshCount
		{
			get { return triangulos.Count; }
			set { while (triangulos.Count < value) { triangulos.Add(new int[0]); } if (triangulos.Count > value) { triangulos.RemoveRange(value, triangulos.Count - value); } }
		}

		public void SetTriangles(int[] triangles, int submesh) { triangulos[submesh] = triangles; }

		public int[] GetTriangles(int submesh) { return triangulos[submesh]; }

		public void Clear()
		{
			vertices = new Vector3[0];
			uv = new Vector2[0];
			colors = new Color[0];
			triangulos.Clear();
		}

		public void RecalculateBounds() { }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest box collider, on a layer of the mask, that the ray's line crosses.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float mejor = float.PositiveInfinity;
			foreach (GameObject go in Motor.Objetos())
			{
				if ((layerMask & (1 << go.layer)) == 0) { continue; }
				foreach (BoxCollider caja in go.componentes.OfType<BoxCollider>())
				{
					Transform t = caja.transform;
					Vector3 centro = t.position + caja.center;
					float medioX = caja.size.x * t.localScale.x / 2f, medioY = caja.size.y * t.localScale.y / 2f;
					float z = centro.z - ray.origin.z;
					if (System.Math.Abs(ray.origin.x - centro.x) > medioX || System.Math.Abs(ray.origin.y - centro.y) > medioY) { continue; }
					if (z < 0f || z > distance || z >= mejor) { continue; }
					mejor = z;
					hitInfo.collider = caja;
					hitInfo.point = new Vector3(ray.origin.x, ray.origin.y, centro.z);
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class AudioClip : Object { }

	/// <summary>
	/// Prints each sound heard; nothing is heard while AudioListener.volume is 0.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Oye(clip, loop);
		}

		public void PlayOneShot(AudioClip clip) { Oye(clip, false); }

		private static void Oye(AudioClip clip, bool bucle)
		{
			if (clip != null && AudioListener.volume > 0f) { Motor.Imprime("Sonido: " + clip.name + (bucle ? " (en bucle)" : string.Empty)); }
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}
}
