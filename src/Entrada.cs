/*
 * Drives the title screen as a small state machine. On Start it moves the logos, menu and
 * character art off-screen, slides them back in and fades in. It then answers menu, login,
 * selection and top-button events until the player reaches the game scene. Two static fields carry
 * the state: pantallaActual names the current screen and pantallaActiva works as an input lock.
 * Each handler acts only when both match, and it clears the lock before starting an animation or
 * server request. A completion callback (fade, show animation or server reply) then either sets
 * the new screen and reopens input, or loads the game through General.Accion.
 */
using UnityEngine;

using ObleLor;

public class Entrada: MonoBehaviour {

	/// <summary>
	/// Screen ids; they are only compared for equality, so any distinct values work.
	/// </summary>
	public static class Pantalla {
		public static int MENU = 1;
		public static int INSTRUCCIONES = 2;
		public static int COMPROBACIONES = 5;
		public static int LOGIN = 3;
		public static int SELECCION = 4;
		public static int JUGAR = 10;
	}

	/// <summary>
	/// Static, so shared by every instance; false blocks every handler below while a transition
	/// runs.
	/// </summary>
	private static bool _pantallaActiva;
	private static int _pantallaActual;

	public static bool pantallaActiva {
		get { return _pantallaActiva; }
		set { _pantallaActiva = value; }
	}

	public static int pantallaActual {
		get { return _pantallaActual; }
		set { _pantallaActual = value; }
	}

	private Fader fader;
	private Instrucciones instrucciones;
	private Seleccion seleccion;
	private Login login;
	private BotonesSuperiores botonesSuperiores;
	private GameObject logoZendaren;
	private GameObject logoJuego;
	private GameObject menu;
	private GameObject personajesIzquierda;
	private GameObject personajesDerecha;
	private GameObject personajesArriba;
	private GameObject botonCerrarSesion;
	private int pantallaDestino;

	// ----------------------------------------------------------------

	void Start() {

		SetupEntrada();

	}

	void SetupEntrada() {

		// Input stays blocked until the opening fade completes and its callback sets this back to
		// true.
		pantallaActiva = false;

		fader = GameObject.Find("Camara").transform.FindChild("Fader").GetComponent<Fader>();
		instrucciones = GameObject.Find("Instrucciones").GetComponent<Instrucciones>();
		seleccion = GameObject.Find("Seleccion").GetComponent<Seleccion>();		
		login = GameObject.Find("Cuadro Login").GetComponent<Login>();
		
		logoZendaren = GameObject.Find("Logo Zendaren");
		logoJuego = GameObject.Find("Logo Juego");
		menu = GameObject.Find("Menu");
		personajesIzquierda = GameObject.Find("Personajes Izquierda");
		personajesDerecha = GameObject.Find("Personajes Derecha");
		personajesArriba = GameObject.Find("Personajes Arriba");
		botonCerrarSesion = GameObject.Find("Boton Login Cerrar Sesion");

		// Sólamente de cara al efecto de aparición
		logoZendaren.transform.localPosition += new Vector3(0,300,0);
		// Each offset is undone by the matching tween in Animacion("Entrada"): logoJuego goes up
		// 750 here and down 750 there, so it ends where it was placed in the scene. The logout
		// button gets its 160 back only on mobile with a stored user id, so otherwise it stays
		// hidden below.
		logoJuego.transform.localPosition += new Vector3(0,750,0);
		menu.transform.localPosition += new Vector3(0,-600,0);
		personajesIzquierda.transform.localPosition += new Vector3(-1500,0,0);
		personajesDerecha.transform.localPosition += new Vector3(1500,0,0);
		personajesArriba.transform.localPosition += new Vector3(0,750,0);
		botonCerrarSesion.transform.localPosition += new Vector3(0,-160,0);

		// Set before the fade callback can reopen input, so the first menu event is checked
		// against MENU.
		pantallaActual = Pantalla.MENU;

		Animacion("Entrada");
	
		// Fade	
		fader.onFadeCompleto = delegate { pantallaActiva = true; };
		fader.Fadea(0,1,-8);

		// Menu
		menu.GetComponent<Menu>().onOpcion = delegate(string opcion) {

			// Both the screen and the lock must match; clearing the lock first makes a second
			// click during the transition do nothing.
			if (pantallaActual== Pantalla.MENU && pantallaActiva && opcion=="Jugar") {
				pantallaActiva = false;


				if (Global.enWebPlayer) {

					if (Global.userId !=  "-1") {
						// Si es WP y ya hay registro, como ya hemos comprobado el registro, vamos a la ración de la perrera

						Server.instancia.EquipoUsuario(Global.userId);
						// With a known user id the team is requested from the server; the reply
						// stores it in Global.userEquipo, starts a fade and loads the game scene
						// when the fade completes.
						Server.onEquipoObtenido = delegate (int equipo) {
							Global.userEquipo = equipo;
							fader.Fadea(1,0.5f,-2);
							fader.onFadeCompleto = delegate { General.Accion("Jugar"); };
						};

					} else {
						// Si es WP y no tenemos registro, vamos a la selección de personajes
						Animacion("EntradaASeleccion");
						// EntradaASeleccion only slides the title art out, so the selection cards
						// are shown here. onMostrado can be set after this call because it fires
						// only once the staggered scale tweens finish.
						seleccion.Mostrar(true);
						seleccion.onMostrado = delegate { 
							pantallaActual = Entrada.Pantalla.SELECCION;
							pantallaActiva = true;
						};
					}
				}

				// En caso de móvil vamos al registro sí o sí, y es obligatorio
				if (Global.enMovil) {

					// On mobile a missing id ("-1") leads to the login box instead of the
					// selection screen.
					if (Global.userId !=  "-1") {
						// Si es móvil y ya hay registro, como ya hemos comprobado el registro, vamos a la ración de la perrera

						Server.instancia.EquipoUsuario(Global.userId);
						Server.onEquipoObtenido = delegate (int equipo) {
							Global.userEquipo = equipo;
							fader.Fadea(1,0.5f,-2);
							fader.onFadeCompleto = delegate { General.Accion("Jugar"); };
						};

					} else {
						Animacion("EntradaALogin");
						// Login input is enabled only once the box has finished appearing.
						login.onMostrado = delegate {
							pantallaActual = Entrada.Pantalla.LOGIN;
							Login.inputActivo = true;
							pantallaActiva = true;
						};
					}
				}
			} 

			// Instructions overlay: fade to a partial level, show the panel, and reopen input as
			// INSTRUCCIONES when the fade completes.
			if (pantallaActual == Pantalla.MENU && pantallaActiva && opcion=="Instrucciones") {
				pantallaActiva = false;
				
				fader.onFadeCompleto = delegate {
					pantallaActiva = true;
					pantallaActual = Pantalla.INSTRUCCIONES;
				};
				fader.Fadea(0.5f,1,-2);

				instrucciones.Mostrar(true);

				// Clicking the panel background fades back, hides the panel and returns to MENU;
				// this handler is reassigned each time the instructions open, replacing the
				// previous one.
				instrucciones.onClickFondo = delegate {
					pantallaActiva = false;
					fader.onFadeCompleto = delegate {
						pantallaActiva = true;
						pantallaActual = Pantalla.MENU;
					};
					fader.Fadea(0,1,-2);
					
					instrucciones.Mostrar(false);
				};
			}

		};

		// Login
		login.GetComponent<Login>().onOpcion = delegate(string opcion) { 

			// Fade first, then send the credentials held in Login's static fields once the fade
			// completes, and handle the server's answer.
			if (pantallaActual == Pantalla.LOGIN && pantallaActiva && opcion == "Jugar") {
				
				pantallaActiva = false;
				login.error = false;
				fader.Fadea(0.5f,0.5f,-3);
				fader.onFadeCompleto = delegate { 

					Server.instancia.AutentificaUsuario( Login.usuario , Login.password);
					Server.onUsuarioAutentificado = delegate (string valor) {

						Debug.Log("Devuelve "+valor);

						// The reply is a string: "-1" and "0" both show the error and reopen login
						// input; any other value is taken as the user id. The three ifs test
						// exclusive conditions, so exactly one branch runs per reply.
						if (valor == "-1") {

							login.error = true;
							pantallaActiva = false;
							fader.Fadea(0,0.5f,-3);
							fader.onFadeCompleto = delegate { pantallaActiva = true; Login.inputActivo = true;};

						} if (valor == "0") {
							
							login.error = true;
							pantallaActiva = false;
							fader.Fadea(0,0.5f,-3);
							fader.onFadeCompleto = delegate { pantallaActiva = true; Login.inputActivo = true;};
						} if (valor != "-1" && valor !="0") {
							
							// The id is kept both in Global for this session and in Preferencias,
							// which General copies back into Global.userId on mobile at startup.
							Global.userId = valor;
							Preferencias.usuarioActual = valor;
							
							Server.instancia.EquipoUsuario(Global.userId);
							Server.onEquipoObtenido = delegate (int equipo) {
								
								Global.userEquipo = equipo;
								fader.Fadea(1,0.5f,-2);
								fader.onFadeCompleto = delegate { General.Accion("Jugar"); };
							};
						}	
					};
				};
			}

			if (pantallaActual == Pantalla.LOGIN && pantallaActiva && opcion == "Registrarse") {
				
				pantallaActiva = true;
				
				// On the web player the page hosting the game is sent to Global.urlRegistro
				// through JavaScript; elsewhere the URL is opened with Application.OpenURL.
				if (Global.enWebPlayer) { Application.ExternalEval("window.parent.top.location='"+Global.urlRegistro+"';"); }
				else { Application.OpenURL(Global.urlRegistro); }
			}

			if (pantallaActual == Pantalla.LOGIN && pantallaActiva && opcion == "JugarSinRegistrarse") {
				
				pantallaActiva = false;
				login.error = false;

				// LoginASeleccion hides the login box and shows the cards itself; onMostrado then
				// marks SELECCION active.
				Animacion("LoginASeleccion");
				seleccion.onMostrado = delegate { 
					pantallaActual = Entrada.Pantalla.SELECCION;
					pantallaActiva = true;
				};

			}
		};

		// Seleccion
		seleccion.onOpcion = delegate(int valor) {
			// The card number, 1 to 4, becomes the team. The cards are hidden, and the game scene
			// loads after the hide animation and a fade.
			if (pantallaActual==Pantalla.SELECCION && pantallaActiva) {
				pantallaActiva = false;
				Global.userEquipo = valor;
				seleccion.Mostrar(false);
				seleccion.onMostrado = delegate { 
					fader.Fadea(1,0.5f,-2);
					fader.onFadeCompleto = delegate { General.Accion("Jugar"); };
				};
			}
		};


		// Musica fondo
		Sonidos.Play(Sonidos.Audios.Theme);


		// Configura botones superiores
		botonesSuperiores = GameObject.Find("Botones Superiores").GetComponent<BotonesSuperiores>();

		// Mobile gets a single-background bar with only the audio toggle; other platforms get a
		// double bar with full screen and audio. While sound is on, the button offered is the one
		// that turns it off.
		if (Global.enMovil) {
			// En Android solo botones de activar/destivar audio, la version de WebPlayer
			botonesSuperiores.Configura(BotonesSuperiores.Fondo.sencillo,Preferencias.sonidoActivado ? BotonesSuperiores.Boton.botonAudioOff : BotonesSuperiores.Boton.botonAudioOn);
		} else {
			botonesSuperiores.Configura(BotonesSuperiores.Fondo.doble,BotonesSuperiores.Boton.botonFullScreen,Preferencias.sonidoActivado ? BotonesSuperiores.Boton.botonAudioOff : BotonesSuperiores.Boton.botonAudioOn);
		}

		botonesSuperiores.onAccion = delegate(BotonesSuperiores.Boton boton) { 
			switch (boton) {
			case BotonesSuperiores.Boton.botonFullScreen: 		General.FullScreen(); 	break;
			// After changing the sound flag, AudioIntercambia swaps the button so the opposite
			// action is offered next.
			case BotonesSuperiores.Boton.botonAudioOff:  		Sonidos.sonidoActivado = false; botonesSuperiores.AudioIntercambia();	break;
			case BotonesSuperiores.Boton.botonAudioOn: 			Sonidos.sonidoActivado = true; botonesSuperiores.AudioIntercambia();	break;
			}
		};

		// Boton logout cambiar usuario, para el movil, donde no quiero registrarme
		botonCerrarSesion.GetComponent<ReceptorEntrada>().onMouseDownAction = delegate() {
			// Clears the id in memory and in Preferencias, then slides the button 160 down, back
			// to its hidden position from setup.
			if (Global.userId != "-1") { Global.userId = "-1"; }
			Preferencias.usuarioActual = "-1";
			iTween.MoveBy (botonCerrarSesion, iTween.Hash ("time", 1f, "y", -160f, "EaseType", iTween.EaseType.easeOutElastic, "delay", 0.5f));

		};
	}
	
	/// <summary>
	/// Named tween sets. Each MoveBy is relative, so a clip must start from the positions its
	/// counterpart left; for example, Entrada runs right after the setup offsets.
	/// </summary>
	void Animacion(string animacion) {
		switch(animacion) {
			case "Entrada": 
				iTween.MoveBy(logoZendaren,iTween.Hash("time",1f, "y",-300f, "EaseType",iTween.EaseType.easeOutElastic, "delay",0.5f));
				iTween.MoveBy(logoJuego,iTween.Hash("time",1f, "y",-750f, "EaseType",iTween.EaseType.easeOutElastic, "delay",0.5f));
				iTween.MoveBy(menu,iTween.Hash("time",1f, "y",600f, "EaseType",iTween.EaseType.easeOutElastic, "delay",0.5f));
				iTween.MoveBy(personajesIzquierda,iTween.Hash("time",1f, "x",1500f, "EaseType",iTween.EaseType.easeOutElastic, "delay",0.5f));
				iTween.MoveBy(personajesDerecha,iTween.Hash("time",1f, "x",-1500f, "EaseType",iTween.EaseType.easeOutElastic, "delay",0.5f));
				iTween.MoveBy(personajesArriba,iTween.Hash("time",1f, "y",-750f, "EaseType",iTween.EaseType.easeOutElastic, "delay",0.5f));

				// The logout button appears only on mobile with a stored user id.
				if (Global.enMovil && Global.userId != "-1") {
					iTween.MoveBy (botonCerrarSesion, iTween.Hash ("time", 1f, "y", 160f, "EaseType", iTween.EaseType.easeOutElastic, "delay", 0.5f));
				}
				break;
			// Reverses the Entrada moves without delay, returning every element except the logout
			// button to its off-screen offset.
			case "EntradaASeleccion":
				iTween.MoveBy(logoZendaren,iTween.Hash("time",1f, "y",300f, "EaseType",iTween.EaseType.easeOutElastic));
				iTween.MoveBy(logoJuego,iTween.Hash("time",1f, "y",750f, "EaseType",iTween.EaseType.easeOutElastic));
				iTween.MoveBy(menu,iTween.Hash("time",1f, "y",-600f, "EaseType",iTween.EaseType.easeOutElastic));
				iTween.MoveBy(personajesIzquierda,iTween.Hash("time",1f, "x",-1500f, "EaseType",iTween.EaseType.easeOutElastic));
				iTween.MoveBy(personajesDerecha,iTween.Hash("time",1f, "x",1500f, "EaseType",iTween.EaseType.easeOutElastic));
				iTween.MoveBy(personajesArriba,iTween.Hash("time",1f, "y",750f, "EaseType",iTween.EaseType.easeOutElastic));
				break;
			// Reached after EntradaALogin, which already moved the menu, game logo and top
			// characters out, so only the remaining art leaves here; it also swaps the login box
			// for the selection cards.
			case "LoginASeleccion":
				iTween.MoveBy(logoZendaren,iTween.Hash("time",1f, "y",300f, "EaseType",iTween.EaseType.easeOutElastic));
				iTween.MoveBy(personajesIzquierda,iTween.Hash("time",1f, "x",-1500f, "EaseType",iTween.EaseType.easeOutElastic));
				iTween.MoveBy(personajesDerecha,iTween.Hash("time",1f, "x",1500f, "EaseType",iTween.EaseType.easeOutElastic));
				login.Mostrar(false,1f);
				seleccion.Mostrar(true);
				break;
			// Clears the menu, game logo and top characters, keeps the other logo and side
			// characters, and opens the login box.
			case "EntradaALogin":
				iTween.MoveBy(menu,iTween.Hash("time",1f, "y",-600f, "EaseType",iTween.EaseType.easeOutElastic));
				iTween.MoveBy(logoJuego,iTween.Hash("time",1f, "y",750f, "EaseType",iTween.EaseType.easeOutElastic));
				iTween.MoveBy(personajesArriba,iTween.Hash("time",1f, "y",750f, "EaseType",iTween.EaseType.easeOutElastic));
				login.Mostrar(true,1f);
				break;
				
		}
	}
}
