/*
 * Sets Global.puntuacion through a call and moves General to the results screen. It then checks
 * the texts, the saved score, the link and the buttons back to Juego or Entrada.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The results screen after a match that set the score, as the match would reach it.
/// </summary>
public class ResultadoPruebas
{
	static List<string> E(params string[] ordenes) { return Partida.Ejecuta(ordenes); }

	static string Texto(string objeto) { return GameObject.Find(objeto).GetComponent<TextMesh>().text; }

	static List<string> AlResultado(int puntos)
	{
		E("call Global.puntuacion " + puntos);
		return E("call General.Accion Resultado", "wait 1.1");
	}

	[Fact]
	public void ConUsuarioMuestraPuntosEquipoYGuardaLaPuntuacion()
	{
		Partida.AlJuego();
		List<string> salida = AlResultado(1500);
		Assert.Contains("GA: GA_Event event_id=PartidaFinalizada:WindowsWebPlayer, value=1500", salida);
		Assert.Contains("Partida guardada : True", salida);
		// The server keeps each score as id;team;points, and the last one belongs to this match.
		Assert.Equal("2345;1;1500", Partida.servidor.puntuaciones[Partida.servidor.puntuaciones.Count - 1]);
		Assert.Equal("1500 PUNTOS", Texto("Puntuacion Texto"));
		Assert.Equal("1500 PUNTOS", Texto("Puntuacion Sombra"));
		Assert.Equal("PARA LOS TITANES DE LECHE", Texto("Texto Abajo"));
		Assert.StartsWith("DESCUBRE AQUÍ EL PREMIO", Texto("Texto Boton Enlace"));
		// With a user, the link opens the ranking page from the top frame.
		Assert.Contains("Página: window.parent.top.location='" + Global.urlRanking + "';", E("click Fondo Boton Enlace"));
		Assert.Contains("Pantalla completa: sí", E("click Botones Superiores/Boton 1"));
		E("click Botones Superiores/Boton 2");
		Assert.False(Preferencias.sonidoActivado);
		Assert.Contains("Escena: Juego", E("click Boton Repetir", "wait 0.6"));
		AlResultado(10);
		Assert.Contains("Escena: Entrada", E("click Boton Menu", "wait 0.6"));
	}

	[Fact]
	public void SinUsuarioElEnlaceLlevaAlRegistro()
	{
		Partida.Lanza(RuntimePlatform.Android);
		// Skipping sign-in and choosing Azucar gives team 4 with id -1, and the saved score
		// carries both.
		E("wait 2", "click Boton Jugar", "wait 1.1", "click Boton Login Sin Registrarse", "wait 1.1", "click Azucar", "wait 1.5");
		AlResultado(70);
		Assert.Equal("PARA LOS HÉROES DE AZÚCAR", Texto("Texto Abajo"));
		// The bottom text names the team, and without a user the link asks the player to sign in.
		Assert.StartsWith("INICIA SESIÓN O REGÍSTRATE", Texto("Texto Boton Enlace"));
		Assert.Contains("URL: " + Global.urlRegistro, E("click Fondo Boton Enlace"));
		Assert.Equal("-1;4;70", Partida.servidor.puntuaciones[Partida.servidor.puntuaciones.Count - 1]);
	}
}
