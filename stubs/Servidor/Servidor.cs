// Plain stand-in for the game's HTTP server (the real server is not rebuilt here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

/// <summary>Minimal HTTP server answering the game's form requests.</summary>
public class Servidor
{
	/// <summary>Where each printed line goes.</summary>
	public Action<string> salida = Console.WriteLine;

	/// <summary>Stored scores, one per line as "id;equipo;puntuacion".</summary>
	public List<string> puntuaciones = new List<string>();

	readonly HttpListener oyente = new HttpListener();
	readonly List<string[]> usuarios = new List<string[]>();

	/// <summary>Creates the server for a URL prefix and reads usuarios.txt.</summary>
	public Servidor(string prefijo)
	{
		oyente.Prefixes.Add(prefijo);
		string fichero = Path.Combine(AppContext.BaseDirectory, "usuarios.txt");
		foreach (string linea in File.ReadAllLines(fichero))
		{
			string[] campos = linea.Trim().Split(';');
			if (campos.Length == 4)
				usuarios.Add(campos);
		}
	}

	/// <summary>Starts listening; requests are served on a background task.</summary>
	public void Inicia()
	{
		oyente.Start();
		Task.Run(Atiende);
	}

	/// <summary>Stops listening.</summary>
	public void Para()
	{
		oyente.Stop();
	}

	void Atiende()
	{
		while (oyente.IsListening)
		{
			HttpListenerContext contexto;
			try { contexto = oyente.GetContext(); }
			catch (Exception) { return; }
			try { Responde(contexto); }
			catch (Exception e) { salida("Servidor: error " + e.Message); }
		}
	}

	void Responde(HttpListenerContext contexto)
	{
		HttpListenerRequest peticion = contexto.Request;
		HttpListenerResponse respuesta = contexto.Response;
		string cuerpo;
		using (StreamReader lector = new StreamReader(peticion.InputStream, Encoding.UTF8))
			cuerpo = lector.ReadToEnd();
		Dictionary<string, string> campos = LeeFormulario(cuerpo);
		string texto = peticion.HttpMethod == "POST" ? Contesta(peticion.Url.AbsolutePath, campos) : null;
		respuesta.StatusCode = texto == null ? 404 : 200;
		byte[] datos = Encoding.UTF8.GetBytes(texto ?? "");
		respuesta.ContentType = "text/plain; charset=utf-8";
		respuesta.ContentLength64 = datos.Length;
		respuesta.OutputStream.Write(datos, 0, datos.Length);
		respuesta.Close();
	}

	string Contesta(string ruta, Dictionary<string, string> campos)
	{
		switch (ruta)
		{
			case "/internet":
				return "1";
			case "/autentifica":
				foreach (string[] u in usuarios)
					if (u[1] == Campo(campos, "usuario") && u[2] == Campo(campos, "password"))
						return u[0];
				return "0";
			case "/equipo":
				foreach (string[] u in usuarios)
					if (u[0] == Campo(campos, "id"))
						return u[3];
				return "0";
			case "/puntuacion":
				int equipo, puntos;
				string id = Campo(campos, "id");
				if (!int.TryParse(Campo(campos, "equipo"), out equipo) || !int.TryParse(Campo(campos, "puntuacion"), out puntos))
					return "0";
				puntuaciones.Add(id + ";" + equipo + ";" + puntos);
				salida("Servidor: puntuación guardada (id " + id + ", equipo " + equipo + ", puntos " + puntos + ")");
				return "1";
			default:
				return null;
		}
	}

	static string Campo(Dictionary<string, string> campos, string nombre)
	{
		string valor;
		return campos.TryGetValue(nombre, out valor) ? valor : "";
	}

	static Dictionary<string, string> LeeFormulario(string cuerpo)
	{
		Dictionary<string, string> campos = new Dictionary<string, string>();
		foreach (string par in cuerpo.Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			int igual = par.IndexOf('=');
			string nombre = igual < 0 ? par : par.Substring(0, igual);
			string valor = igual < 0 ? "" : par.Substring(igual + 1);
			campos[WebUtility.UrlDecode(nombre)] = WebUtility.UrlDecode(valor);
		}
		return campos;
	}
}
