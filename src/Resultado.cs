/*
 * Runs the results screen after a match. Awake finds scene objects by name, sets up the top bar,
 * wires hover, exit and press callbacks on the menu, replay and link buttons, then starts a fade
 * whose completion sets pantallaActiva. Start reports the finished match, fills the score, team
 * and link texts from Global, and asks the server to save the score. The menu and replay buttons
 * start another fade and swap the fader's completion action for General.Accion("Salir") or
 * General.Accion("Jugar"), so the scene change waits for that fade to end.
 */
using UnityEngine;
using ObleLor;

/// <summary>
/// Results screen shown after a match; pantallaActiva gates no input here, so every button stays
/// live while the fade runs.
/// </summary>
public class Resultado : MonoBehaviour 
{
	#region Variables

	TextMesh textoPuntuacionTexto;

	/// <summary>
	/// Shadow copy of the score text; PonPuntuacion writes the same string here and to
	/// textoPuntuacionTexto.
	/// </summary>
	TextMesh textoPuntuacionSombra;

	TextMesh textoAbajo;

	TextMesh textoBotonEnlace;

	GameObject botonMenu;

	GameObject botonRepetir;

	/// <summary>
	/// The hover and press listeners for this button sit on its child "Fondo Boton Enlace", but the
	/// scaling is applied to this object.
	/// </summary>
	GameObject botonEnlace;

	private BotonesSuperiores botonesSuperiores;

	bool pantallaActiva;

	/// <summary>
	/// Shared by the opening fade and both exit buttons; each assignment to onFadeCompleto replaces
	/// the previous completion action.
	/// </summary>
	Fader fader;

	#endregion

	#region Ciclo de Vida

	void Awake()
	{
		textoAbajo = GameObject.Find("Texto Abajo").GetComponent<TextMesh>();
		textoPuntuacionSombra = GameObject.Find("Puntuacion Sombra").GetComponent<TextMesh>();
		textoPuntuacionTexto = GameObject.Find("Puntuacion Texto").GetComponent<TextMesh>();
		textoBotonEnlace = GameObject.Find("Texto Boton Enlace").GetComponent<TextMesh>();
		botonMenu = GameObject.Find("Boton Menu");
		botonRepetir=  GameObject.Find("Boton Repetir");
		botonEnlace = GameObject.Find("Boton Enlace");

		pantallaActiva = false;

		botonesSuperiores = GameObject.Find("Botones Superiores").GetComponent<BotonesSuperiores>();
		// On mobile only the audio toggle is shown; elsewhere a fullscreen button comes first. The
		// audio button offered is botonAudioOff while Preferencias.sonidoActivado is true, and
		// botonAudioOn otherwise.
		if (Global.enMovil) botonesSuperiores.Configura (BotonesSuperiores.Fondo.sencillo, Preferencias.sonidoActivado ? BotonesSuperiores.Boton.botonAudioOff : BotonesSuperiores.Boton.botonAudioOn);
		else botonesSuperiores.Configura (BotonesSuperiores.Fondo.doble, BotonesSuperiores.Boton.botonFullScreen, Preferencias.sonidoActivado ? BotonesSuperiores.Boton.botonAudioOff : BotonesSuperiores.Boton.botonAudioOn);
		// Assigning with = replaces any handler set earlier on onAccion. The audio cases set
		// Sonidos.sonidoActivado and then call AudioIntercambia to switch the button shown.
		botonesSuperiores.onAccion = delegate(BotonesSuperiores.Boton boton){
			Debug.Log ("Boton " + boton.ToString () + " pulsado");
			switch (boton) {
			case BotonesSuperiores.Boton.botonFullScreen:
				General.FullScreen ();
				break;
			case BotonesSuperiores.Boton.botonAudioOff:
				Sonidos.sonidoActivado = false;
				botonesSuperiores.AudioIntercambia ();
				break;
			case BotonesSuperiores.Boton.botonAudioOn:
				Sonidos.sonidoActivado = true;
				botonesSuperiores.AudioIntercambia ();
				break;
			default:
				break;
			}
		};

		botonMenu.GetComponent<ReceptorEntrada>().onMouseEnterAction =
			delegate 
		{
			// Hover enlarges the button to 110% and plays the roll-over sound; onMouseExitAction
			// sets the scale back to 1.
			botonMenu.transform.localScale = new Vector3(1.1f,1.1f,1);
			Sonidos.Play(Sonidos.Audios.RollOver);
		};

		botonRepetir.GetComponent<ReceptorEntrada>().onMouseEnterAction = 
			delegate 
		{
			botonRepetir.transform.localScale = new Vector3(1.1f,1.1f,1);
			Sonidos.Play(Sonidos.Audios.RollOver);
		};

		botonEnlace.transform.FindChild("Fondo Boton Enlace").GetComponent<ReceptorEntrada>().onMouseEnterAction = 
			delegate 
		{
			// The link button grows only to 105% and plays no sound.
			botonEnlace.transform.localScale = new Vector3(1.05f,1.05f,1);
		};		
		
		botonMenu.GetComponent<ReceptorEntrada>().onMouseExitAction =
			delegate 
		{
			botonMenu.transform.localScale = new Vector3(1f,1f,1);
		};		
		
		botonRepetir.GetComponent<ReceptorEntrada>().onMouseExitAction =
			delegate 
		{
			botonRepetir.transform.localScale = new Vector3(1f,1f,1);
		};		
		
		botonEnlace.transform.FindChild("Fondo Boton Enlace").GetComponent<ReceptorEntrada>().onMouseExitAction =
			delegate 
		{
			botonEnlace.transform.localScale = new Vector3(1f,1f,1);
		};		

		// These handlers read the fader field when the button is pressed, so it can be assigned
		// later in Awake, as long as no press arrives before Awake ends.
		botonMenu.GetComponent<ReceptorEntrada>().onMouseDownAction =
			delegate 
		{
			pantallaActiva = false;
			fader.Fadea(1,0.5f,2f);
			// Replaces the completion action set at the end of Awake, so this fade ends by leaving
			// with "Salir" instead of reactivating the screen.
			fader.onFadeCompleto =
				delegate 
			{
				General.Accion("Salir");
			};
		};
		
		botonRepetir.GetComponent<ReceptorEntrada>().onMouseDownAction =
			delegate 
		{
			pantallaActiva = false;
			fader.Fadea(1,0.5f,2f);
			fader.onFadeCompleto =
				delegate 
			{
				// Same as the menu button, except that the finished fade requests "Jugar".
				General.Accion("Jugar");
			};
		};
		
		botonEnlace.transform.FindChild("Fondo Boton Enlace").GetComponent<ReceptorEntrada>().onMouseDownAction =
			delegate 
		{
			pantallaActiva = true;
			// A userId of "-1" sends the player to the registration page, which matches the
			// sign-in text chosen in Start; any other id goes to the ranking page.
			if (Global.userId == "-1")
			{
				if (Global.enWebPlayer)
				{
					// In the web player the top window is navigated through JavaScript rather than
					// by opening the URL.
					Application.ExternalEval("window.parent.top.location='" + Global.urlRegistro + "';");
				}
				else
				{
					Application.OpenURL(Global.urlRegistro);
				}
			}
			else
			{
				if (Global.enWebPlayer)
				{
					Application.ExternalEval("window.parent.top.location='" + Global.urlRanking + "';");
				}
				else
				{
					Application.OpenURL(Global.urlRanking);
				}
			}
		};

		fader = GameObject.Find("Fader").GetComponent<Fader>();
		// Initial completion action: it marks the screen active once the opening fade ends, until
		// an exit button overwrites it.
		fader.onFadeCompleto = 
			delegate 
				{
					pantallaActiva = true;
				};
		fader.Fadea(0,1,2f);
	}

	void Start()
	{
		// The event name embeds the device, "PartidaFinalizada:" followed by Global.dispositivo,
		// and the final score is sent as its value.
		GA.API.Design.NewEvent("PartidaFinalizada:" + Global.dispositivo, Global.puntuacion);

		PonPuntuacion(Global.puntuacion);
		PonEquipo(Global.userEquipo);
		PonTextoEnlace (Global.userId == "-1" ? 2 : 1);


		// Saving is skipped when no Server instance exists; the save callback only logs the
		// result.
		if (Server.instancia != null)
		{
			Server.instancia.GuardaPuntuacion();
			Server.onPuntuacionGuardada =
				delegate(bool valor) 
			{
				Debug.Log("Partida guardada : " + valor);
			};
		}
	}

	#endregion

	#region Métodos

	void PonPuntuacion(int puntos)
	{
		// For example, 350 gives "350 PUNTOS" in both text meshes, so the shadow and the main text
		// always match.
		textoPuntuacionSombra.text = puntos.ToString() + " PUNTOS";
		textoPuntuacionTexto.text = puntos.ToString() + " PUNTOS";
	}

	void PonEquipo(int equipo)
	{
		// Teams 1 to 4 each get a fixed slogan; any other number leaves textoAbajo with whatever
		// text it already had.
		switch(equipo)
		{
		case 1:
			textoAbajo.text = "PARA LOS TITANES DE LECHE";
			break;
		case 2:
			textoAbajo.text = "PARA LOS GUERREROS DEL CACAO";
			break;
		case 3:
			textoAbajo.text = "PARA LAS SÚPER AVELLANAS";
			break;
		case 4:
			textoAbajo.text = "PARA LOS HÉROES DE AZÚCAR";
			break;
		}
	}

	void PonTextoEnlace(int modo)
	{
		// Any mode other than 1, not only 2, shows the sign-in or register prompt.
		textoBotonEnlace.text = modo == 1 ? "DESCUBRE AQUÍ EL PREMIO PARA LOS\nGRANDES DEL PATIO DE ESTA SEMANA" : "INICIA SESIÓN O REGÍSTRATE\nPARA PODER GANAR PREMIOS";
	}

	#endregion
}
