using UnityEngine;
using System.Collections;

using ObleLor;

/// <summary>
/// Requests to the game server, as form posts; each answer arrives in a later frame through the
/// matching static handler. Lives on the General object.
/// </summary>
public class Server : MonoBehaviour {

	public static Server instancia;
	public static bool internetDisponible;

	public static Delegado onInternetProbado;
	public static DelegadoString onUsuarioAutentificado;
	public static DelegadoInt onEquipoObtenido;
	public static DelegadoBool onPuntuacionGuardada;

	void Awake () {
		instancia = this;
	}

	public void InternetPrueba () {
		StartCoroutine(Pide("internet", new WWWForm(), delegate(WWW www) {
			internetDisponible = www.error == null;
			if (onInternetProbado != null) { onInternetProbado(); }
		}));
	}

	/// <summary>
	/// Answers the user's id, "0" for a wrong user or password, "-1" when the server can't be reached.
	/// </summary>
	public void AutentificaUsuario (string usuario, string password) {
		WWWForm form = new WWWForm();
		form.AddField("usuario", usuario);
		form.AddField("password", password);
		StartCoroutine(Pide("autentifica", form, delegate(WWW www) {
			if (onUsuarioAutentificado != null) { onUsuarioAutentificado(www.error == null ? www.text : "-1"); }
		}));
	}

	/// <summary>
	/// Answers the user's team; 0 when it can't be had.
	/// </summary>
	public void EquipoUsuario (string id) {
		WWWForm form = new WWWForm();
		form.AddField("id", id);
		StartCoroutine(Pide("equipo", form, delegate(WWW www) {
			int equipo;
			int.TryParse(www.text, out equipo);
			if (onEquipoObtenido != null) { onEquipoObtenido(equipo); }
		}));
	}

	public void GuardaPuntuacion () {
		WWWForm form = new WWWForm();
		form.AddField("id", Global.userId);
		form.AddField("equipo", Global.userEquipo);
		form.AddField("puntuacion", Global.puntuacion);
		StartCoroutine(Pide("puntuacion", form, delegate(WWW www) {
			if (onPuntuacionGuardada != null) { onPuntuacionGuardada(www.error == null && www.text == "1"); }
		}));
	}

	IEnumerator Pide (string accion, WWWForm form, System.Action<WWW> respuesta) {
		WWW www = new WWW(Global.urlServidor + accion, form);
		yield return www;
		respuesta(www);
	}
}
