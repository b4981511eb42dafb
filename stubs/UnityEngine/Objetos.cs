// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		private string _name;
		internal bool destruido;

		public virtual string name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// False for null and for destroyed objects, as the engine's own test.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null && !o.destruido; }

		/// <summary>
		/// Copies a game object with its children and components; the copy wakes at once.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			if (go == null) { return original; }
			GameObject copia = Motor.Copia(go, null);
			copia.name = go.name + "(Clone)";
			return copia;
		}

		public static void DontDestroyOnLoad(Object objeto)
		{
			GameObject go = objeto as GameObject ?? ((Component)objeto).gameObject;
			Motor.conservados.Add(go);
		}

		public static void Destroy(Object objeto)
		{
			Component c = (Component)objeto;
			c.destruido = true;
			c.gameObject.componentes.Remove(c);
		}

		internal Object Clona() { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> componentes = new List<Component>();
		internal Transform _transform;
		public int layer;

		public GameObject(string name) : this(name, true) { }

		public GameObject() : this("New Game Object") { }

		/// <summary>
		/// An asset (a loaded resource) is not part of the scene: Find does not see it.
		/// </summary>
		internal GameObject(string name, bool enEscena)
		{
			this.name = name;
			_transform = new Transform();
			Agrega(_transform);
			Agrega(new Renderer());
			if (enEscena) { Motor.objetos.Add(this); }
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		internal void Agrega(Component c)
		{
			c.gameObject = this;
			componentes.Add(c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Agrega(c);
			Motor.Nuevo(c as MonoBehaviour);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in componentes) { if (c is T) { return (T)c; } }
			return null;
		}

		/// <summary>
		/// The object itself first, then its children depth first.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> lista = new List<T>();
			Recoge(transform, lista);
			return lista.ToArray();
		}

		private static void Recoge<T>(Transform t, List<T> lista) where T : Component
		{
			lista.AddRange(t.gameObject.componentes.OfType<T>());
			foreach (Transform hijo in t.hijos) { Recoge(hijo, lista); }
		}

		public void SendMessage(string methodName, object value) { Motor.Envia(this, methodName, value); }

		/// <summary>
		/// A loaded object by name, or by a path of names separated by '/'.
		/// </summary>
		public static GameObject Find(string name)
		{
			string[] partes = name.Trim('/').Split('/');
			foreach (GameObject go in Motor.objetos)
			{
				if (go.destruido || go.name != partes[0]) { continue; }
				Transform t = go.transform;
				for (int i = 1; i < partes.Length && t != null; i++) { t = t.Find(partes[i]); }
				if (t != null) { return t.gameObject; }
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Camera camera { get { return gameObject.camera; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
	}

	/// <summary>
	/// position is the parent's position plus localPosition; rotation and scale do not carry down.
	/// </summary>
	public class Transform : Component
	{
		internal Transform _parent;
		internal List<Transform> hijos = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 mundo = position;
				if (_parent != null) { _parent.hijos.Remove(this); }
				_parent = value;
				if (_parent != null) { _parent.hijos.Add(this); }
				position = mundo;
			}
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		/// <summary>
		/// A direct child by name.
		/// </summary>
		public Transform Find(string name)
		{
			foreach (Transform hijo in hijos) { if (hijo.name == name) { return hijo; } }
			return null;
		}

		public Transform FindChild(string name) { return Find(name); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool despierto;
		internal bool iniciado;

		public Coroutine StartCoroutine(IEnumerator routine) { return Motor.IniciaCorrutina(this, routine); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour dueno;
		internal IEnumerator rutina;
		internal object espera;
		internal float restante;
		internal int fotograma;
	}

	public class WaitForSeconds
	{
		internal float segundos;

		public WaitForSeconds(float seconds) { segundos = seconds; }
	}

	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class NotConvertedAttribute : Attribute { }
	public sealed class NotRenamedAttribute : Attribute { }
}
