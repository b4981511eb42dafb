/*
 * Runs a match reached through Partida.AlJuego, which enters as user 2345 on the web player. It
 * checks the HUD, camera, on-screen controls, alert, banner and pause menu through commands and
 * the objects they move. The timer and the alert animation advance only while Juego.enPausa is
 * false. In this scene, Boton 2 of the top bar pauses.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The match scene's HUD and pause menu, reached from General through the menu.
/// </summary>
public class JuegoPruebas
{
	static System.Collections.Generic.List<string> E(params string[] ordenes) { return Partida.Ejecuta(ordenes); }

	static Transform T(string objeto) { return GameObject.Find(objeto).transform; }

	static string Texto(string objeto) { return GameObject.Find(objeto).GetComponent<TextMesh>().text; }

	[Fact]
	public void ElMarcadorMuestraElTiempoQueCorreSoloSinPausa()
	{
		Partida.AlJuego();
		// The timer reads minutes:seconds, so 65.1 s shows 01:05; the three paused seconds are not
		// counted, and five more seconds give 01:10.
		E("wait 65.1");
		Assert.Equal("01:05", Texto("Texto Marcador"));
		E("click Botones Superiores/Boton 2", "wait 3");
		Assert.True(Juego.enPausa);
		Assert.Equal("01:05", Texto("Texto Marcador"));
		E("click Boton SeguirJugando", "wait 5");
		Assert.False(Juego.enPausa);
		Assert.Equal("01:10", Texto("Texto Marcador"));
		Assert.Equal(1000f, T("Menu Pausa").position.y);
	}

	[Fact]
	public void LosRivalesSonLosOtrosEquiposYMuestranSuEstado()
	{
		Partida.AlJuego();
		E("wait 0.1");
		// Rivals 1 to 3 are the three teams other than the player's team 1, and they start at half
		// alpha; Corriendo makes a rival opaque, while Llegado and Pillado set its mark.
		Assert.Equal(new[] { "avatar_cacao", "avatar_avellanas", "avatar_azucar" }, new[] { 1, 2, 3 }.Select(i => Partida.Sprite("Enemigo " + i)));
		Assert.Equal(0.5f, GameObject.Find("Enemigo 1").GetComponent<tk2dSprite>().color.a);
		E("call MarcadorJuego.instancia.Estado Corriendo 1", "call MarcadorJuego.instancia.Estado Llegado 2", "call MarcadorJuego.instancia.Estado Pillado 3");
		Assert.Equal(1f, GameObject.Find("Enemigo 1").GetComponent<tk2dSprite>().color.a);
		Assert.Equal(0.5f, GameObject.Find("Enemigo 2").GetComponent<tk2dSprite>().color.a);
		Assert.False(GameObject.Find("Marca 1").renderer.enabled);
		Assert.Equal("marca_salvado", Partida.Sprite("Marca 2"));
		Assert.Equal("marca_pillado", Partida.Sprite("Marca 3"));
		Assert.True(GameObject.Find("Marca 3").renderer.enabled);
	}

	[Fact]
	public void ElMinimapaSituaAlJugadorYLosEscondites()
	{
		Partida.AlJuego();
		E("wait 0.1");
		Vector3 punto = T("MiniMapa/Personaje").localPosition;
		// Minimap x is (world x + 982) / 6938 * 627 + 26, so a player at x 2487 gives 3469 / 6938
		// * 627 + 26 = 339.5; y uses 654, 2294, 215 and 35 in the same way.
		Assert.Equal((2487f + 982f) / 6938f * 627f + 26f, punto.x, 3);
		Assert.Equal((300f + 654f) / 2294f * 215f + 35f, punto.y, 3);
		Transform[] puntos = Motor.Objetos().Where(go => go.name == "PuntoEscondite(Clone)").Select(go => go.transform).ToArray();
		// The first hiding-spot marker is skipped; the next two sit at world x 2000 and 4500, and
		// every marker is a child of MiniMapa.
		Assert.Equal(new[] { 2000f, 4500f }.Select(x => (x + 982f) / 6938f * 627f + 26f), puntos.Skip(1).Select(p => p.localPosition.x));
		Assert.All(puntos, p => Assert.Same(T("MiniMapa"), p.parent));
		Assert.Equal(585f, T("MiniMapa").localPosition.x);
		Motor.ancho = 1136; Motor.alto = 640;
		E("wait 0.1");
		// MiniMapa x is 510 + (2 * width * 480 / height - 1450) / 2, which gives 585 at 800x480
		// and 637 at 1136x640.
		Assert.Equal(510f + (2f * 1136f * 480f / 640f - 1450f) / 2f, T("MiniMapa").localPosition.x, 3);
	}

	[Fact]
	public void LaCamaraSigueAlJugadorSinSalirDelNivel()
	{
		Partida.AlJuego();
		E("wait 0.5");
		float x = T("Camara2D").position.x;
		Assert.InRange(x, 1f, 2486f);
		// Camera x is rounded to whole units.
		Assert.Equal(System.Math.Round(x), x);
		E("wait 10");
		Assert.InRange(T("Camara2D").position.x, 2477f, 2487f);
		Assert.InRange(T("Camara2D").position.y, 290f, 300f);
		T("Jugador").position = new Vector3(9000f, -2000f, 0f);
		E("wait 10");
		// Far right and below, the camera stops at round(5966 - 800/480 * 238 - 10) = 5559 and y
		// -475; far left, it stops at round(800/480 * 250 - 1040 + 10) = -613.
		Assert.Equal(new Vector3(Mathf.RoundToInt(5966f - 800f / 480f * 238f - 10f), -475f, -10f), T("Camara2D").position);
		T("Jugador").position = new Vector3(-3000f, 0f, 0f);
		E("wait 10");
		Assert.Equal(Mathf.RoundToInt(800f / 480f * 250f - 1040f + 10f), T("Camara2D").position.x);
	}

	[Fact]
	public void LosControlesEnPantallaSeLeenMientrasSeTocan()
	{
		Partida.AlJuego();
		// A held touch at (180, 80) reads as right; touches at (80, 80) and (720, 80) read as left
		// and jump, and releasing clears all three.
		E("hold 180 80", "wait 0.1");
		Assert.True(ControlesMoviles.Derecho);
		Assert.False(ControlesMoviles.Izquierda || ControlesMoviles.Salto);
		E("release", "touch 80 80 720 80", "wait 0.1");
		Assert.True(ControlesMoviles.Izquierda && ControlesMoviles.Salto);
		E("release", "wait 0.1");
		Assert.False(ControlesMoviles.Derecho || ControlesMoviles.Izquierda || ControlesMoviles.Salto);
	}

	[Fact]
	public void LaAlertaSeMuestraSeCongelaEnPausaYSeOculta()
	{
		Partida.AlJuego();
		tk2dSpriteAnimator animacion = GameObject.Find("Alerta Borde").GetComponent<tk2dSpriteAnimator>();
		Assert.False(GameObject.Find("Alerta Borde").renderer.enabled);
		E("call Alerta.activo true", "wait 0.1");
		// Pausing stops the animation but keeps the border shown; resuming restarts it, and
		// clearing Alerta.activo hides the border and stops it.
		Assert.True(animacion.IsPlaying("Animacion"));
		E("click Botones Superiores/Boton 2", "wait 0.1");
		Assert.False(animacion.IsPlaying("Animacion"));
		Assert.True(GameObject.Find("Alerta Borde").renderer.enabled);
		E("wait 0.6", "click Boton SeguirJugando", "wait 0.1");
		Assert.True(animacion.IsPlaying("Animacion"));
		E("call Alerta.activo false", "wait 0.1");
		Assert.False(GameObject.Find("Alerta Borde").renderer.enabled);
		Assert.False(animacion.IsPlaying("Animacion"));
	}

	[Fact]
	public void LaCartelaApareceSeQuedaYSeVa()
	{
		Partida.AlJuego();
		// The quoted argument keeps its space. At 0.2 s the big text is opaque and each shadow is
		// 0.37 below its text's alpha, never below 0; by 1.4 s the sub text is gone.
		E("call Cartelas.Cartela ¡Corre! \"hacia casa\" 1", "wait 0.2");
		Assert.Equal("hacia casa", Texto("Texto Sub Sombra"));
		Assert.Equal(1f, GameObject.Find("Texto Grande").GetComponent<TextMesh>().color.a);
		Assert.Equal(0.63f, GameObject.Find("Texto Sub Sombra").GetComponent<TextMesh>().color.a, 3);
		E("wait 0.9");
		float a = GameObject.Find("Texto Grande").GetComponent<TextMesh>().color.a;
		Assert.InRange(a, 0.01f, 0.99f);
		Assert.Equal(System.Math.Max(0f, a - 0.37f), GameObject.Find("Texto Grande Sombra").GetComponent<TextMesh>().color.a, 3);
		E("wait 0.3");
		Assert.Equal(0f, GameObject.Find("Texto Sub").GetComponent<TextMesh>().color.a);
	}

	[Fact]
	public void LoAncladoVaASuEsquinaYLosHotSpotsNoSeVen()
	{
		Partida.AlJuego();
		E("wait 0.1");
		// Esquina sits at the top-left corner: half of 800x480 gives (-400, 240).
		Assert.Equal(new Vector3(-400f, 240f, 0f), T("Esquina").localPosition);
		Assert.False(GameObject.Find("HotSpot").renderer.enabled);
	}

	[Fact]
	public void ElMenuDePausaReiniciaSaleYMuestraInstrucciones()
	{
		Partida.AlJuego();
		E("click Botones Superiores/Boton 2", "wait 0.6");
		Assert.Equal(0f, T("Menu Pausa").position.y);
		E("click Menu Pausa/Boton Instrucciones", "wait 1.1");
		Assert.Equal(0f, T("Pivote").localEulerAngles.z);
		// Reiniciar is ignored while the instructions are open, so the game stays paused.
		E("click Boton Reiniciar");
		Assert.True(Juego.enPausa);
		E("click Cartela Instrucciones/Fondo", "wait 1.1");
		Assert.Equal(90f, T("Pivote").localEulerAngles.z);

		// The second of two back-to-back clicks is not taken, which leaves sound off; after 0.5 s
		// a click turns it on again.
		E("click Boton Sonido", "click Boton Sonido");
		Assert.False(Preferencias.sonidoActivado);
		Assert.Equal("boton_sonido_off", Partida.Sprite("Boton Sonido"));
		E("wait 0.5", "click Boton Sonido");
		Assert.True(Preferencias.sonidoActivado);
		Assert.Equal("boton_sonido_on", Partida.Sprite("Boton Sonido"));

		Assert.Contains("Escena: Juego", E("click Boton Reiniciar", "wait 0.6"));
		Assert.False(Juego.enPausa);
		// Restarting reloads Juego unpaused, with the match time back near zero; Salir in the
		// pause menu returns to Entrada.
		Assert.InRange(Juego.instancia.tiempo, 0f, 0.2f);
		Assert.Contains("Escena: Entrada", E("click Botones Superiores/Boton 2", "wait 0.6", "click Boton Salir", "wait 0.6"));
	}
}
