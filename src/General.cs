using UnityEngine;

using ObleLor;

// Esta clase tiene todos los parámetros de configuración de la aplicación
// es muy suceptible a ser utilizado en cualquier momento en cualquier lugar
// Sólamente debe existir una instancia y será iniciada en la escena de arranque

// La idea es que tenga acceso a las distintas escenas de la aplicación

public class General:MonoBehaviour {

	/// <summary>
	/// Scene names; Accion and Start pass the same strings as literals.
	/// </summary>
	public static class Escenas {
		public const string GENERAL = "General";
		public const string ENTRADA = "Entrada";
		public const string JUEGO = "Juego";
		public const string RESULTADO = "Resultado";
	}

	/// <summary>
	/// Runs once in the start scene; Entrada is loaded only after setup, so the web player id
	/// request has already been sent.
	/// </summary>
	void Start () {
		SetupGeneral();

		GA.API.Design.NewEvent("JuegoIniciado:"+Global.dispositivo);
		// Mobile restores the stored user; the web player gets it later through ReturnId.
		if (Global.enMovil) { Global.userId = Preferencias.usuarioActual; }
		Application.LoadLevel("Entrada");
	}
	
	void SetupGeneral() {

		// Kept across scene loads so ReturnId can still be received after Entrada loads.
		DontDestroyOnLoad(gameObject);
		Server.onInternetProbado = delegate { Debug.Log("Delegado de InternetProbado -> "+Server.internetDisponible); };

		Server.instancia.InternetPrueba();
		
		if (Global.enWebPlayer) {
			Application.ExternalCall( "queryUserId" );			
		}
	}
	
	// Retorno via HTML del id del usuario ya registrado y que es único en todas mis aplicaciones
	public void ReturnId(string hashId) {
		
		if (Global.enWebPlayer) {
			Global.userId = hashId;
		}
	}

	/// <summary>
	/// Unknown actions do nothing.
	/// </summary>
	public static void Accion(string accion) {
		if (accion == "Jugar") 		{ Application.LoadLevel("Juego");		}
		if (accion == "Salir")		{ Application.LoadLevel("Entrada");		}
		if (accion == "Resultado")	{ Application.LoadLevel("Resultado");	}
	}

	// ----------------------------- Metodos de comodidad ------------------------------

	// Combuta el estado de pantalla completa
	public static void FullScreen() {
		Screen.fullScreen = !Screen.fullScreen;
	}

	// Establece el estado de pantalla completa
	public static void FullScreen(bool pantallaCompleta) {
		Screen.fullScreen = pantallaCompleta;
	}


}
