using UnityEngine;

using ObleLor;

/// <summary>
/// The match scene's frame: the match time, the top bar's pause button and the pause menu.
/// </summary>
public class Juego : MonoBehaviour {

	public static Juego instancia;

	/// <summary>
	/// While true the time stands still and Alerta freezes.
	/// </summary>
	public static bool enPausa;

	public float tiempo;

	private Fader fader;
	private BotonesSuperiores botonesSuperiores;
	private MenuPausa menuPausa;
	private Instrucciones instrucciones;

	void Awake () {
		instancia = this;
		enPausa = false;
		tiempo = 0f;
	}

	void Start () {
		fader = GameObject.Find("Fader").GetComponent<Fader>();
		menuPausa = GameObject.Find("Menu Pausa").GetComponent<MenuPausa>();
		instrucciones = GameObject.Find("Instrucciones").GetComponent<Instrucciones>();
		fader.Fadea(0,1,2f);

		// Mobile shows only the pause button; other platforms add full screen.
		botonesSuperiores = GameObject.Find("Botones Superiores").GetComponent<BotonesSuperiores>();
		if (Global.enMovil) {
			botonesSuperiores.Configura(BotonesSuperiores.Fondo.sencillo,BotonesSuperiores.Boton.botonPause);
		} else {
			botonesSuperiores.Configura(BotonesSuperiores.Fondo.doble,BotonesSuperiores.Boton.botonFullScreen,BotonesSuperiores.Boton.botonPause);
		}

		botonesSuperiores.onAccion = delegate(BotonesSuperiores.Boton boton) {
			switch (boton) {
			case BotonesSuperiores.Boton.botonFullScreen:	General.FullScreen();	break;
			case BotonesSuperiores.Boton.botonPause:		enPausa = true; menuPausa.Mostrar(true);	break;
			}
		};

		menuPausa.onAccion = delegate(string accion) {
			switch (accion) {
			case "SeguirJugando":
				menuPausa.Mostrar(false);
				enPausa = false;
				break;
			case "Reiniciar":
				fader.Fadea(1,0.5f,2f);
				fader.onFadeCompleto = delegate { General.Accion("Jugar"); };
				break;
			case "Salir":
				fader.Fadea(1,0.5f,2f);
				fader.onFadeCompleto = delegate { General.Accion("Salir"); };
				break;
			case "Instrucciones":
				instrucciones.Mostrar(true);
				// A tap on the panel's background hides it and lets the menu take clicks again.
				instrucciones.onClickFondo = delegate {
					instrucciones.Mostrar(false);
					menuPausa.clickeable = true;
				};
				break;
			}
		};
	}

	void Update () {
		if (!enPausa) { tiempo += Time.deltaTime; }
	}
}
