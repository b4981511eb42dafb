// Stand-in for the Unity player's loop: scene loading, Awake/Start/Update/OnGUI, coroutines and input.
// Motor is the host's side of it (not an engine class): the host registers scene builders, loads
// scenes, plays frames and hands in the mouse, touches and typed text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Motor
	{
		/// <summary>
		/// Where every line a player would see or hear goes.
		/// </summary>
		public static Action<string> salida = Console.WriteLine;

		public static RuntimePlatform plataforma = RuntimePlatform.WindowsWebPlayer;
		public static int ancho = 800;
		public static int alto = 480;
		public static string archivoPreferencias = "PlayerPrefs.txt";

		public static bool botonRaton;
		public static Vector3 posicionRaton;
		public static List<Vector2> toques = new List<Vector2>();

		/// <summary>
		/// Text fields drawn in the last frame's OnGUI.
		/// </summary>
		public static int camposEnPantalla;
		internal static int campoActual;
		internal static Dictionary<int, string> escritos = new Dictionary<int, string>();

		internal static List<GameObject> objetos = new List<GameObject>();
		internal static HashSet<GameObject> conservados = new HashSet<GameObject>();
		private static Dictionary<string, Action> escenas = new Dictionary<string, Action>();
		private static List<MonoBehaviour> porDespertar;
		private static List<Coroutine> corrutinas = new List<Coroutine>();
		internal static string escenaPendiente;
		private static int fotograma;

		public static void Imprime(string linea) { salida(linea); }

		public static void RegistraEscena(string nombre, Action constructor) { escenas[nombre] = constructor; }

		/// <summary>
		/// Ends everything, kept objects too, as a new launch of the player.
		/// </summary>
		public static void Reinicia()
		{
			foreach (GameObject go in objetos.ToList()) { Destruye(go); }
			conservados.Clear();
			corrutinas.Clear();
			escenaPendiente = null;
			botonRaton = false;
			toques.Clear();
			escritos.Clear();
			camposEnPantalla = 0;
			PlayerPrefs.valores = null;
			AudioListener.volume = 1f;
			Screen.pantallaCompleta = false;
			Resources.cargados.Clear();
		}

		/// <summary>
		/// Unloads every object not kept and builds the named scene, then wakes its scripts.
		/// </summary>
		public static void CargaEscena(string nombre)
		{
			foreach (GameObject go in objetos.ToList())
			{
				if (!conservados.Contains(Raiz(go))) { Destruye(go); }
			}
			Imprime("Escena: " + nombre);
			porDespertar = new List<MonoBehaviour>();
			escenas[nombre]();
			List<MonoBehaviour> nuevos = porDespertar;
			porDespertar = null;
			foreach (MonoBehaviour mb in nuevos) { Despierta(mb); }
		}

		public static void Fotogramas(int n)
		{
			for (int i = 0; i < n; i++) { Fotograma(); }
		}

		/// <summary>
		/// Start for new scripts, Update, coroutines, OnGUI, then a pending scene load.
		/// </summary>
		public static void Fotograma()
		{
			fotograma++;
			foreach (MonoBehaviour mb in Scripts())
			{
				if (mb.despierto && !mb.iniciado && !mb.destruido) { mb.iniciado = true; Llama(mb, "Start", null); }
			}
			foreach (MonoBehaviour mb in Scripts())
			{
				if (mb.iniciado && mb.enabled && !mb.destruido) { Llama(mb, "Update", null); }
			}
			foreach (Coroutine c in corrutinas.ToList())
			{
				if (c.dueno.destruido) { corrutinas.Remove(c); continue; }
				if (c.fotograma == fotograma) { continue; }
				WaitForSeconds espera = c.espera as WaitForSeconds;
				if (espera != null)
				{
					c.restante -= Time.deltaTime;
					if (c.restante > 0.0001f) { continue; }
				}
				WWW www = c.espera as WWW;
				if (www != null) { www.Espera(); }
				Avanza(c);
			}
			campoActual = 0;
			foreach (MonoBehaviour mb in Scripts())
			{
				if (mb.iniciado && mb.enabled && !mb.destruido) { Llama(mb, "OnGUI", null); }
			}
			camposEnPantalla = campoActual;
			escritos.Clear();
			if (escenaPendiente != null)
			{
				string escena = escenaPendiente;
				escenaPendiente = null;
				CargaEscena(escena);
			}
		}

		/// <summary>
		/// The pointer's events on an object: OnMouseEnter, OnMouseDown, OnMouseUp or OnMouseExit.
		/// </summary>
		public static void Raton(GameObject objeto, string evento) { Envia(objeto, evento, null); }

		/// <summary>
		/// Text for the Nth field (from 0) that OnGUI draws in the next frame.
		/// </summary>
		public static void Escribe(int campo, string texto) { escritos[campo] = texto; }

		public static GameObject Busca(string nombre) { return GameObject.Find(nombre); }

		public static IEnumerable<GameObject> Objetos() { return objetos.Where(go => !go.destruido).ToList(); }

		internal static GameObject Raiz(GameObject go)
		{
			Transform t = go.transform;
			while (t.parent != null) { t = t.parent; }
			return t.gameObject;
		}

		internal static void Destruye(GameObject go)
		{
			foreach (Transform hijo in go.transform.hijos.ToList()) { Destruye(hijo.gameObject); }
			go.destruido = true;
			foreach (Component c in go.componentes) { c.destruido = true; }
			objetos.Remove(go);
			conservados.Remove(go);
		}

		internal static GameObject Copia(GameObject original, Transform padre)
		{
			GameObject copia = new GameObject(original.name);
			copia.layer = original.layer;
			copia.componentes.Clear();
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (Component c in original.componentes)
			{
				Component nuevo = (Component)c.Clona();
				Transform t = nuevo as Transform;
				if (t != null) { t.hijos = new List<Transform>(); t._parent = null; copia._transform = t; }
				copia.Agrega(nuevo);
				MonoBehaviour mb = nuevo as MonoBehaviour;
				if (mb != null) { mb.despierto = false; mb.iniciado = false; scripts.Add(mb); }
			}
			copia.transform.parent = padre;
			copia.transform.localPosition = original.transform.localPosition;
			foreach (Transform hijo in original.transform.hijos) { Copia(hijo.gameObject, copia.transform); }
			foreach (MonoBehaviour mb in scripts) { Nuevo(mb); }
			return copia;
		}

		internal static void Nuevo(MonoBehaviour mb)
		{
			if (mb == null) { return; }
			if (porDespertar != null) { porDespertar.Add(mb); } else { Despierta(mb); }
		}

		private static void Despierta(MonoBehaviour mb)
		{
			mb.despierto = true;
			Llama(mb, "Awake", null);
		}

		private static List<MonoBehaviour> Scripts()
		{
			return objetos.ToList().SelectMany(go => go.componentes.OfType<MonoBehaviour>()).ToList();
		}

		internal static Coroutine IniciaCorrutina(MonoBehaviour dueno, System.Collections.IEnumerator rutina)
		{
			Coroutine c = new Coroutine { dueno = dueno, rutina = rutina };
			corrutinas.Add(c);
			Avanza(c);
			return c;
		}

		private static void Avanza(Coroutine c)
		{
			bool sigue;
			try { sigue = c.rutina.MoveNext(); }
			catch (Exception e) { Imprime("Excepción: " + e); sigue = false; }
			if (!sigue) { corrutinas.Remove(c); return; }
			c.espera = c.rutina.Current;
			c.fotograma = fotograma;
			WaitForSeconds espera = c.espera as WaitForSeconds;
			if (espera != null) { c.restante = espera.segundos; }
		}

		/// <summary>
		/// Calls the named method, private ones too, on every script of the object; a value is
		/// passed to methods that take one.
		/// </summary>
		internal static void Envia(GameObject go, string metodo, object valor)
		{
			foreach (MonoBehaviour mb in go.componentes.OfType<MonoBehaviour>().ToList())
			{
				if (!mb.destruido) { Llama(mb, metodo, valor); }
			}
		}

		private static Dictionary<string, MethodInfo> metodos = new Dictionary<string, MethodInfo>();

		private static void Llama(MonoBehaviour mb, string metodo, object valor)
		{
			string clave = mb.GetType().FullName + "." + metodo;
			MethodInfo m;
			if (!metodos.TryGetValue(clave, out m))
			{
				for (Type t = mb.GetType(); m == null && t != null; t = t.BaseType)
				{
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == metodo && x.GetParameters().Length <= 1);
				}
				metodos[clave] = m;
			}
			if (m == null) { return; }
			ParameterInfo[] ps = m.GetParameters();
			object[] argumentos = null;
			if (ps.Length == 1)
			{
				Type tipo = ps[0].ParameterType;
				argumentos = new object[] { valor == null ? (tipo.IsValueType ? Activator.CreateInstance(tipo) : null) : Convert.ChangeType(valor, tipo) };
			}
			try
			{
				object resultado = m.Invoke(mb, argumentos);
				System.Collections.IEnumerator rutina = resultado as System.Collections.IEnumerator;
				if (rutina != null) { IniciaCorrutina(mb, rutina); }
			}
			catch (TargetInvocationException e)
			{
				// The engine logs a script's exception and goes on with the frame.
				Imprime("Excepción: " + e.InnerException);
			}
		}
	}
}
