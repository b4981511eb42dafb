// Stand-in for the Unity engine's services: time, input, screen, application, log, GUI fields,
// PlayerPrefs, WWW and Resources. What a player would see is printed through Motor.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsWebPlayer, OSXWebPlayer, Android, IPhonePlayer }

	public static class Time
	{
		/// <summary>
		/// A fixed 1/60 of a second every frame in this stub; Unity gives the real duration of the
		/// last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 60f; } }
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		/// <summary>
		/// Only button 0 can read as held here; Unity also reports the right (1) and middle (2)
		/// buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && Motor.botonRaton; }
		public static Vector3 mousePosition { get { return Motor.posicionRaton; } }
		public static int touchCount { get { return Motor.toques.Count; } }
		public static Touch GetTouch(int index) { return new Touch { position = Motor.toques[index] }; }
	}

	public static class Screen
	{
		internal static bool pantallaCompleta;

		public static int width { get { return Motor.ancho; } }
		public static int height { get { return Motor.alto; } }

		public static bool fullScreen
		{
			get { return pantallaCompleta; }
			set { pantallaCompleta = value; Motor.Imprime("Pantalla completa: " + (value ? "sí" : "no")); }
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return Motor.plataforma; } }

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) { Motor.escenaPendiente = name; }

		/// <summary>
		/// Only printed in this stub, where Unity opens the address in a browser.
		/// </summary>
		public static void OpenURL(string url) { Motor.Imprime("URL: " + url); }

		public static void ExternalCall(string functionName, params object[] args)
		{
			// Printed here, whereas in a Unity web player these calls run JavaScript in the page.
			Motor.Imprime("Página: " + functionName + "(" + string.Join(", ", args) + ")");
		}

		public static void ExternalEval(string script) { Motor.Imprime("Página: " + script); }
	}

	public static class Debug
	{
		public static void Log(object message) { Motor.Imprime(message == null ? "Null" : message.ToString()); }
	}

	public enum TextAnchor { MiddleCenter }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
	}

	/// <summary>
	/// A field returns what the host typed into it this frame (capped at maxLength), or its text.
	/// </summary>
	public static class GUI
	{
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			string escrito;
			if (Motor.escritos.TryGetValue(Motor.campoActual++, out escrito))
			{
				text = escrito.Length > maxLength ? escrito.Substring(0, maxLength) : escrito;
			}
			return text;
		}

		public static string PasswordField(Rect position, string password, char maskChar, int maxLength, GUIStyle style)
		{
			return TextField(position, password, maxLength, style);
		}
	}

	/// <summary>
	/// Kept in a file, one key=value a line, so that the next launch sees them.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> valores;

		private static Dictionary<string, string> Valores()
		{
			if (valores == null)
			{
				valores = new Dictionary<string, string>();
				if (File.Exists(Motor.archivoPreferencias))
				{
					foreach (string linea in File.ReadAllLines(Motor.archivoPreferencias))
					{
						int i = linea.IndexOf('=');
						if (i > 0) { valores[linea.Substring(0, i)] = linea.Substring(i + 1); }
					}
				}
			}
			return valores;
		}

		public static string GetString(string key, string defaultValue)
		{
			string valor;
			return Valores().TryGetValue(key, out valor) ? valor : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Valores()[key] = value;
			// This stub writes the whole file on every set; Unity keeps changes in memory until
			// Save or a normal quit.
			Save();
		}

		public static int GetInt(string key, int defaultValue)
		{
			int valor;
			return int.TryParse(GetString(key, null), out valor) ? valor : defaultValue;
		}

		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void Save()
		{
			File.WriteAllLines(Motor.archivoPreferencias, Valores().Select(p => p.Key + "=" + p.Value));
		}
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> campos = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { campos.Add(new KeyValuePair<string, string>(fieldName, value)); }

		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	/// <summary>
	/// A real HTTP request, sent off the frame; a coroutine waiting on it resumes with the answer.
	/// </summary>
	public class WWW
	{
		private static HttpClient cliente = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private System.Threading.Tasks.Task peticion;

		public string text { get; private set; }
		public string error { get; private set; }

		public WWW(string url, WWWForm form)
		{
			peticion = Pide(url, form);
		}

		private async System.Threading.Tasks.Task Pide(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage respuesta = await cliente.PostAsync(url, new FormUrlEncodedContent(form.campos));
				text = await respuesta.Content.ReadAsStringAsync();
				if (!respuesta.IsSuccessStatusCode) { error = (int)respuesta.StatusCode + " " + respuesta.ReasonPhrase; }
			}
			catch (Exception e)
			{
				text = string.Empty;
				error = e.Message;
			}
		}

		internal void Espera() { peticion.Wait(); }
	}

	/// <summary>
	/// Assets are missing art: each is a blank placeholder named after its path.
	/// </summary>
	public static class Resources
	{
		internal static Dictionary<string, Object> cargados = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(GameObject)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			string clave = systemTypeInstance.Name + ":" + path;
			if (!cargados.TryGetValue(clave, out asset))
			{
				string nombre = path.Substring(path.LastIndexOf('/') + 1);
				asset = systemTypeInstance == typeof(GameObject) ? new GameObject(nombre, false) : (Object)Activator.CreateInstance(systemTypeInstance);
				asset.name = nombre;
				cargados[clave] = asset;
			}
			return asset;
		}
	}
}
