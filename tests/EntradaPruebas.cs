/*
 * Plays the start of the game through Partida's text commands and checks scenes, printed lines,
 * positions, sprites and the statics in Global, Preferencias and Motor. Each case starts from
 * Partida.Lanza. Passing false keeps the preferences file, so a value set in Preferencias
 * beforehand is what the next launch reads. Several checks rely on clicks made during a fade or a
 * slide being ignored. Web and mobile differ in where the user id comes from.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The start, the menu, sign-in and team selection, played from General as a user would.
/// </summary>
public class EntradaPruebas
{
	const RuntimePlatform Web = RuntimePlatform.WindowsWebPlayer;
	const RuntimePlatform Movil = RuntimePlatform.Android;

	/// <summary>
	/// Returns only what these commands printed, because Ejecuta clears the output before running
	/// them.
	/// </summary>
	static List<string> E(params string[] ordenes) { return Partida.Ejecuta(ordenes); }

	static float Y(string objeto) { return GameObject.Find(objeto).transform.position.y; }

	[Fact]
	public void ElInicioAvisaPruebaInternetYCargaEntrada()
	{
		Partida.Lanza(Web);
		List<string> web = E("wait 0.1");
		// Only the first three lines are compared: the page is asked for the id, the start event
		// is sent and Entrada loads, in that order.
		Assert.Equal(new[] { "Página: queryUserId()", "GA: GA_Event event_id=JuegoIniciado:WindowsWebPlayer", "Escena: Entrada" }, web.GetRange(0, 3));
		Assert.True(Server.internetDisponible);

		// The launch with false keeps this saved user, so the mobile start reads 1234 instead of
		// asking the page.
		Preferencias.usuarioActual = "1234";
		Partida.Lanza(Movil, false);
		Assert.DoesNotContain("Página: queryUserId()", E("wait 0.1"));
		Assert.Equal("1234", Global.userId);
	}

	[Fact]
	public void LaPaginaDaElIdSoloEnElWebPlayer()
	{
		Partida.Lanza(Web);
		// The page's answer comes as ReturnId on General; Android ignores it and the id stays -1.
		E("wait 0.1", "send General ReturnId 2345");
		Assert.Equal("2345", Global.userId);
		Partida.Lanza(Movil);
		E("wait 0.1", "send General ReturnId 2345");
		Assert.Equal("-1", Global.userId);
	}

	[Fact]
	public void ElMenuEntraYNoAtiendeHastaQueAcabaElFundido()
	{
		Partida.Lanza(Web);
		// The click at 0.5 s falls in the opening fade and is ignored, so after two seconds the
		// team choice (Leche at scale 0) is still closed; the next click opens it.
		E("wait 0.5", "click Boton Jugar", "wait 1.5");
		Assert.Equal(0f, GameObject.Find("Leche").transform.localScale.x);
		Assert.Equal(-120f, Y("Menu"));
		Assert.Equal(0f, GameObject.Find("Fader").GetComponent<tk2dSprite>().color.a);
		E("click Boton Jugar", "wait 1");
		Assert.Equal(1f, GameObject.Find("Azucar").transform.localScale.x);
	}

	[Fact]
	public void ElMenuResaltaElBotonBajoElPuntero()
	{
		Partida.Lanza(Web);
		Assert.Contains("Sonido: RollOver", E("wait 2", "enter Boton Jugar"));
		Assert.Equal("botones_jugar", Partida.Sprite("Sprite Menu"));
		E("exit Boton Jugar");
		Assert.Equal("botones_normal", Partida.Sprite("Sprite Menu"));
		E("enter Boton Instrucciones");
		Assert.Equal("botones_instrucciones", Partida.Sprite("Sprite Menu"));
	}

	[Fact]
	public void LasInstruccionesGiranYAlCerrarseElMenuVuelveAAtender()
	{
		Partida.Lanza(Web);
		// While the instructions are open, Jugar is ignored; clicking the card's background turns
		// the pivot from 0 back to 90 degrees.
		E("wait 2", "click Boton Instrucciones", "wait 1.1", "click Boton Jugar", "wait 1");
		Assert.Equal(0f, GameObject.Find("Pivote").transform.localEulerAngles.z);
		Assert.Equal(0.5f, GameObject.Find("Fader").GetComponent<tk2dSprite>().color.a);
		Assert.Equal(0f, GameObject.Find("Leche").transform.localScale.x);
		E("click Instrucciones/Pivote/Cartela Instrucciones/Fondo", "wait 1.1");
		Assert.Equal(90f, GameObject.Find("Pivote").transform.localEulerAngles.z);
		E("click Boton Jugar", "wait 1");
		Assert.Equal(1f, GameObject.Find("Leche").transform.localScale.x);
	}

	[Fact]
	public void SinUsuarioEnLaWebSeEligeEquipoYSeJuega()
	{
		Partida.Lanza(Web);
		// Cacao is clicked only 0.3 s after Jugar, before the choice answers, so the team stays 0.
		E("wait 2", "click Boton Jugar", "wait 0.3", "click Cacao");
		Assert.Equal(0, Global.userEquipo);
		E("wait 1");
		Assert.True(Y("Menu") < -600f);
		E("enter Cacao");
		Assert.Equal("cacao_dorso", Partida.Sprite("Cacao"));
		// The answered click sets team 2 and shrinks the other choices, and Juego loads within
		// 1.25 s.
		List<string> salida = E("click Cacao", "wait 0.65");
		Assert.Contains("Sonido: Click", salida);
		Assert.Equal(2, Global.userEquipo);
		Assert.Equal(0f, GameObject.Find("Azucar").transform.localScale.x);
		Assert.Contains("Escena: Juego", E("wait 0.6"));
	}

	[Fact]
	public void ConUsuarioConocidoElEquipoLoDaElServidor()
	{
		Partida.Lanza(Web);
		// With a known id the server gives the team and Jugar skips the choice: team 1 for 2345,
		// and team 4 for 3456, read from the saved preferences.
		Assert.Contains("Escena: Juego", E("wait 2", "send General ReturnId 2345", "click Boton Jugar", "wait 1"));
		Assert.Equal(1, Global.userEquipo);

		Preferencias.usuarioActual = "3456";
		Partida.Lanza(Movil, false);
		Assert.Contains("Escena: Juego", E("wait 2", "click Boton Jugar", "wait 1"));
		Assert.Equal(4, Global.userEquipo);
	}

	/// <summary>
	/// Goes from the menu to the sign-in screen on mobile.
	/// </summary>
	static void AlLogin()
	{
		// A clean launch on mobile has no saved user, so Jugar leads to sign-in.
		Partida.Lanza(Movil);
		E("wait 2", "click Boton Jugar", "wait 1.1");
	}

	[Fact]
	public void EnElMovilSinUsuarioEntraLaPantallaDeLogin()
	{
		AlLogin();
		Assert.Equal(0f, Y("Cuadro Login"));
		Assert.Equal(2, Motor.camposEnPantalla);
	}

	[Fact]
	public void ElLoginFallaConClaveMalaYSinServidorYEntraConLaBuena()
	{
		AlLogin();
		// Field 1 takes the user and field 2 the password; with a wrong password the error shows
		// and both fields stay.
		E("type 1 ana", "type 2 mala", "wait 0.1", "click Boton Login Jugar", "wait 1.5");
		Assert.True(GameObject.Find("Mensaje Error").renderer.enabled);
		Assert.Equal(2, Motor.camposEnPantalla);

		string url = Global.urlServidor;
		// Port 1 on loopback makes the request fail, which is reported as Devuelve -1; the URL is
		// put back afterwards.
		Global.urlServidor = "http://127.0.0.1:1/";
		Assert.Contains("Devuelve -1", E("type 2 secreto", "wait 0.1", "click Boton Login Jugar", "wait 1.5"));
		Assert.True(GameObject.Find("Mensaje Error").renderer.enabled);
		Global.urlServidor = url;

		// Field 2 still holds secreto, so this click signs in as 1234 with team 2, and a relaunch
		// that keeps preferences remembers the user.
		Assert.Contains("Escena: Juego", E("click Boton Login Jugar", "wait 2"));
		Assert.Equal("1234", Global.userId);
		Assert.Equal(2, Global.userEquipo);
		Partida.Lanza(Movil, false);
		E("wait 0.1");
		Assert.Equal("1234", Global.userId);
	}

	[Fact]
	public void RegistrarseAbreLaPaginaYLaPantallaSigueActiva()
	{
		AlLogin();
		Assert.Contains("URL: " + Global.urlRegistro, E("click Boton Login Registrarse"));
		Assert.True(Entrada.pantallaActiva);
		E("wait 0.1");
		Assert.Equal(2, Motor.camposEnPantalla);

		// The web player never shows sign-in on its own; its branch opens the page from the top frame.
		Partida.Lanza(Web);
		E("wait 2", "call Entrada.pantallaActual " + Entrada.Pantalla.LOGIN);
		Assert.Contains("Página: window.parent.top.location='" + Global.urlRegistro + "';", E("click Boton Login Registrarse"));
	}

	[Fact]
	public void SinRegistrarseSeEligeEquipo()
	{
		AlLogin();
		// Skipping sign-in slides the box above y 700 and opens the team choice, where Leche gives
		// team 1.
		E("click Boton Login Sin Registrarse", "wait 1.1");
		Assert.True(Y("Cuadro Login") > 700f);
		Assert.Contains("Escena: Juego", E("click Leche", "wait 1.5"));
		Assert.Equal(1, Global.userEquipo);
	}

	[Fact]
	public void LaBarraSuperiorCambiaPantallaCompletaYSonido()
	{
		Partida.Lanza(Web);
		// While sound is on, Boton 2 shows the off sprite; muting sets the listener volume to 0
		// and silences the roll-over sound.
		Assert.Contains("Pantalla completa: sí", E("wait 2", "click Botones Superiores/Boton 1"));
		Assert.Equal("boton_sonido_off", Partida.Sprite("Botones Superiores/Boton 2"));
		E("click Botones Superiores/Boton 2");
		Assert.False(Preferencias.sonidoActivado);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("boton_sonido_on", Partida.Sprite("Botones Superiores/Boton 2"));
		Assert.DoesNotContain("Sonido: RollOver", E("enter Boton Jugar"));

		// Relaunching with the saved preferences keeps sound off, so the theme does not start.
		Partida.Lanza(Web, false);
		Assert.DoesNotContain("Sonido: Theme (en bucle)", E("wait 2"));
		Assert.Equal("boton_sonido_on", Partida.Sprite("Botones Superiores/Boton 2"));
		E("click Botones Superiores/Boton 2");
		Assert.True(Preferencias.sonidoActivado);
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void CerrarSesionOlvidaElUsuario()
	{
		Partida.Lanza(Movil);
		Preferencias.usuarioActual = "1234";
		Partida.Lanza(Movil, false);
		E("wait 2");
		float dentro = Y("Boton Login Cerrar Sesion");
		// Closing the session sets both the current and the saved id to -1 and moves the button
		// down by 160.
		E("click Boton Login Cerrar Sesion", "wait 2");
		Assert.Equal("-1", Global.userId);
		Assert.Equal("-1", Preferencias.usuarioActual);
		Assert.Equal(dentro - 160f, Y("Boton Login Cerrar Sesion"));
	}
}
