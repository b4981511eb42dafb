using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the game in the Reproductor, as a player would, with the server's stand-in on a free port
/// and the preferences in a file of the test's own.
/// </summary>
public static class Partida
{
	public static Servidor servidor;
	public static List<string> salida = new List<string>();
	static string preferencias = Path.Combine(Path.GetTempPath(), "pruebas-prefs-" + System.Environment.ProcessId + ".txt");

	/// <summary>
	/// The game started from General, with the page handing in user 2345 (team 1), into Juego.
	/// </summary>
	public static void AlJuego()
	{
		Lanza(RuntimePlatform.WindowsWebPlayer);
		Ejecuta("wait 2", "send General ReturnId 2345", "click Boton Jugar", "wait 1");
	}

	/// <summary>
	/// A first launch clears the saved preferences; a later one keeps them.
	/// </summary>
	public static void Lanza(RuntimePlatform plataforma, bool primera = true)
	{
		if (servidor == null)
		{
			TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
			libre.Start();
			Global.urlServidor = "http://127.0.0.1:" + ((IPEndPoint)libre.LocalEndpoint).Port + "/";
			libre.Stop();
			servidor = new Servidor(Global.urlServidor);
			servidor.salida = salida.Add;
			servidor.Inicia();
			Motor.salida = salida.Add;
		}
		if (primera) { File.Delete(preferencias); }
		Motor.archivoPreferencias = preferencias;
		Reproductor.Lanza(plataforma, 800, 480);
		salida.Clear();
	}

	/// <summary>
	/// Runs the commands and gives back what they printed.
	/// </summary>
	public static List<string> Ejecuta(params string[] ordenes)
	{
		salida.Clear();
		foreach (string orden in ordenes) { Reproductor.Ejecuta(orden); }
		return new List<string>(salida);
	}

	/// <summary>
	/// The sprite name shown on an object.
	/// </summary>
	public static string Sprite(string objeto)
	{
		tk2dSprite sprite = GameObject.Find(objeto).GetComponent<tk2dSprite>();
		return sprite.CurrentSprite == null ? null : sprite.CurrentSprite.name;
	}
}
