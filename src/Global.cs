using UnityEngine;

/// <summary>
/// State shared by every scene: the platform, the signed-in user, the team and the last score.
/// </summary>
public static class Global {

	public static bool enWebPlayer {
		get { return Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer; }
	}

	public static bool enMovil {
		get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; }
	}

	public static bool enIOS {
		get { return Application.platform == RuntimePlatform.IPhonePlayer; }
	}

	/// <summary>
	/// The platform's name, as the analytics events carry it.
	/// </summary>
	public static string dispositivo {
		get { return Application.platform.ToString(); }
	}

	/// <summary>
	/// "-1" means no user.
	/// </summary>
	public static string userId = "-1";

	/// <summary>
	/// 1 Leche, 2 Cacao, 3 Avellanas, 4 Azúcar.
	/// </summary>
	public static int userEquipo;

	public static int puntuacion;

	/// <summary>
	/// The teams other than the player's, in order.
	/// </summary>
	public static int[] jugadoresContrarios {
		get { return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(new int[] {1,2,3,4}, e => e != userEquipo)); }
	}

	/// <summary>
	/// The game server's address; by default this machine.
	/// </summary>
	public static string urlServidor = "http://127.0.0.1:8765/";

	public static string urlRegistro {
		get { return urlServidor + "registro"; }
	}

	public static string urlRanking {
		get { return urlServidor + "premio-semanal"; }
	}
}
