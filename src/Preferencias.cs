using UnityEngine;

/// <summary>
/// Settings kept in PlayerPrefs, so the next launch has them.
/// </summary>
public static class Preferencias {

	/// <summary>
	/// "-1" until someone signs in.
	/// </summary>
	public static string usuarioActual {
		get { return PlayerPrefs.GetString("usuarioActual", "-1"); }
		set { PlayerPrefs.SetString("usuarioActual", value); }
	}

	/// <summary>
	/// On until turned off.
	/// </summary>
	public static bool sonidoActivado {
		get { return PlayerPrefs.GetInt("sonidoActivado", 1) == 1; }
		set { PlayerPrefs.SetInt("sonidoActivado", value ? 1 : 0); }
	}
}
