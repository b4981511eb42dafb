// Stand-in for the game's Unity scenes, which are not rebuilt: each scene is built in code with only
// the objects, components and inspector values that the scripts look up or read.
using UnityEngine;

using ObleLor;

public static class Escenas
{
	public static void Registra()
	{
		Motor.RegistraEscena("General", General);
		Motor.RegistraEscena("Entrada", Entrada);
		Motor.RegistraEscena("Juego", Juego);
		Motor.RegistraEscena("Resultado", Resultado);
	}

	static GameObject Objeto(string nombre, GameObject padre, float x, float y)
	{
		GameObject go = new GameObject(nombre);
		if (padre != null) { go.transform.parent = padre.transform; }
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	/// <summary>
	/// A clickable placeholder: input receiver, sprite and collider.
	/// </summary>
	static GameObject Boton(string nombre, GameObject padre, float x, float y)
	{
		GameObject go = Objeto(nombre, padre, x, y);
		go.AddComponent<ReceptorEntrada>();
		go.AddComponent<tk2dSprite>();
		go.AddComponent<BoxCollider>().size = new Vector3(100f, 60f, 1f);
		return go;
	}

	static GameObject Texto(string nombre, GameObject padre, float x, float y)
	{
		GameObject go = Objeto(nombre, padre, x, y);
		go.AddComponent<TextMesh>();
		return go;
	}

	static Camera Camara(string nombre)
	{
		GameObject go = Objeto(nombre, null, 0f, 0f);
		go.transform.localPosition = new Vector3(0f, 0f, -10f);
		Camera camara = go.AddComponent<Camera>();
		camara.orthographicSize = 240f;
		return camara;
	}

	/// <summary>
	/// Black at start; the scene's script fades it out.
	/// </summary>
	static void Fundido(Camera camara, float z)
	{
		GameObject go = Objeto("Fader", camara.gameObject, 0f, 0f);
		go.AddComponent<tk2dSprite>();
		Fader fader = go.AddComponent<Fader>();
		fader.inicioFadeado = true;
		fader.inicioFade = Fader.FADE_OUT;
		fader.inicioZ = z;
	}

	static void BotonesSuperiores(GameObject padre)
	{
		GameObject barra = Objeto("Botones Superiores", padre, 330f, 210f);
		Objeto("Fondo", barra, 0f, 0f).AddComponent<tk2dSprite>();
		Boton("Boton 1", barra, -30f, 0f);
		Boton("Boton 2", barra, 30f, 0f);
		barra.AddComponent<global::BotonesSuperiores>();
	}

	static void Instrucciones(GameObject padre)
	{
		GameObject instrucciones = Objeto("Instrucciones", padre, 0f, 0f);
		GameObject pivote = Objeto("Pivote", instrucciones, 0f, 0f);
		pivote.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
		Boton("Fondo", Objeto("Cartela Instrucciones", pivote, 0f, 0f), 0f, 0f);
		instrucciones.AddComponent<global::Instrucciones>();
	}

	static void General()
	{
		GameObject general = Objeto("General", null, 0f, 0f);
		general.AddComponent<global::General>();
		general.AddComponent<Server>();
		general.AddComponent<Sonidos>();
	}

	static void Entrada()
	{
		Camera camara = Camara("Camara");
		Fundido(camara, -8f);
		Objeto("Logo Zendaren", null, -250f, 180f);
		Objeto("Logo Juego", null, 0f, 120f);
		GameObject menu = Objeto("Menu", null, 0f, -120f);
		Objeto("Sprite Menu", menu, 0f, 0f).AddComponent<tk2dSprite>();
		Boton("Boton Jugar", menu, 0f, 30f);
		Boton("Boton Instrucciones", menu, 0f, -30f);
		menu.AddComponent<Menu>();
		Objeto("Personajes Izquierda", null, -300f, -60f);
		Objeto("Personajes Derecha", null, 300f, -60f);
		Objeto("Personajes Arriba", null, 0f, 200f);
		Boton("Boton Login Cerrar Sesion", null, 330f, -280f);
		Instrucciones(null);
		GameObject seleccion = Objeto("Seleccion", null, 0f, 0f);
		Boton("Leche", seleccion, -300f, 0f);
		Boton("Cacao", seleccion, -100f, 0f);
		Boton("Avellanas", seleccion, 100f, 0f);
		Boton("Azucar", seleccion, 300f, 0f);
		seleccion.AddComponent<Seleccion>();
		GameObject login = Objeto("Cuadro Login", null, 0f, 0f);
		Boton("Boton Login Jugar", login, 0f, -100f);
		Objeto("Mensaje Error", login, 0f, 80f);
		Boton("Boton Login Registrarse", null, -150f, -200f);
		Boton("Boton Login Sin Registrarse", null, 150f, -200f);
		login.AddComponent<Login>();
		BotonesSuperiores(null);
		Objeto("Entrada", null, 0f, 0f).AddComponent<global::Entrada>();
	}

	static void Juego()
	{
		Camera gui = Camara("CamaraGUI");
		GameObject raiz = gui.gameObject;
		Fundido(gui, 2f);
		BotonesSuperiores(raiz);
		GameObject pausa = Objeto("Menu Pausa", raiz, 0f, 0f);
		Boton("Boton SeguirJugando", pausa, 0f, 120f);
		Boton("Boton Reiniciar", pausa, 0f, 40f);
		Boton("Boton Salir", pausa, 0f, -40f);
		Boton("Boton Instrucciones", pausa, 0f, -120f);
		Boton("Boton Sonido", pausa, 150f, -120f);
		pausa.AddComponent<MenuPausa>();
		Instrucciones(raiz);

		GameObject marcador = Objeto("Marcador", raiz, -250f, 200f);
		Texto("Texto Marcador", marcador, 0f, 0f);
		for (int i = 1; i <= 3; i++)
		{
			Objeto("Enemigo " + i, marcador, 60f * i, 0f).AddComponent<tk2dSprite>();
			Objeto("Marca " + i, marcador, 60f * i, -20f).AddComponent<tk2dSprite>();
		}
		marcador.AddComponent<MarcadorJuego>();

		GameObject mapa = Objeto("MiniMapa", raiz, 0f, -230f);
		Objeto("Mapa", mapa, 0f, 0f);
		Objeto("Personaje", mapa, 0f, 0f);
		mapa.AddComponent<MiniMapa>();

		GameObject controles = Objeto("Controles", raiz, 0f, 0f);
		foreach (string control in new string[] { "Control Izquierda", "Control Derecha", "Control Salto" })
		{
			GameObject go = Objeto(control, controles, control == "Control Salto" ? 320f : (control == "Control Derecha" ? -220f : -320f), -160f);
			go.layer = 14;
			go.AddComponent<BoxCollider>().size = new Vector3(80f, 80f, 1f);
		}
		controles.AddComponent<ControlesMoviles>();

		GameObject alerta = Objeto("Alerta", raiz, 0f, 0f);
		GameObject borde = Objeto("Alerta Borde", alerta, 0f, 0f);
		borde.AddComponent<tk2dSprite>();
		borde.AddComponent<tk2dSpriteAnimator>();
		borde.renderer.enabled = false;
		alerta.AddComponent<Alerta>().camaraPrincipal = gui;

		GameObject cartelas = Objeto("Cartelas", raiz, 0f, 60f);
		Texto("Texto Grande", cartelas, 0f, 0f);
		Texto("Texto Grande Sombra", cartelas, 2f, -2f);
		Texto("Texto Sub", cartelas, 0f, -50f);
		Texto("Texto Sub Sombra", cartelas, 2f, -52f);
		cartelas.AddComponent<Cartelas>();

		PuntoPantalla esquina = Objeto("Esquina", raiz, 0f, 0f).AddComponent<PuntoPantalla>();
		esquina.camara = gui;
		esquina.posicion = PuntoPantalla.Posicion.ArribaIzquierda;

		GameObject jugador = Objeto("Jugador", null, 2487f, 300f);
		Camera camara2D = Camara("Camara2D");
		camara2D.gameObject.AddComponent<Camara2D>().objetivo = jugador;
		GameObject escondites = Objeto("Escondites", null, 0f, 0f);
		Objeto("Escondite 1", escondites, -500f, -300f);
		Objeto("Escondite 2", escondites, 2000f, 100f);
		Objeto("Escondite 3", escondites, 4500f, 600f);
		escondites.AddComponent<Escondites>();
		Objeto("HotSpot", null, 1200f, -400f).AddComponent<HotSpot>();
		Objeto("Juego", null, 0f, 0f).AddComponent<global::Juego>();
	}

	static void Resultado()
	{
		Camera camara = Camara("Camara");
		Fundido(camara, 2f);
		BotonesSuperiores(null);
		Texto("Puntuacion Texto", null, 0f, 100f);
		Texto("Puntuacion Sombra", null, 2f, 98f);
		Texto("Texto Abajo", null, 0f, 40f);
		Boton("Boton Menu", null, -150f, -150f);
		Boton("Boton Repetir", null, 150f, -150f);
		GameObject enlace = Objeto("Boton Enlace", null, 0f, -60f);
		Boton("Fondo Boton Enlace", enlace, 0f, 0f);
		Texto("Texto Boton Enlace", enlace, 0f, 0f);
		Objeto("Resultado", null, 0f, 0f).AddComponent<global::Resultado>();
	}
}
