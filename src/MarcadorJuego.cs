/*
 * In-game scoreboard that shows the time from Juego.instancia.tiempo each frame, plus three
 * opponent avatars with status marks. Awake finds the child sprites and dims the avatars to half
 * alpha. Start picks each avatar from Global.jugadoresContrarios and hides the marks. Estado then
 * lights an avatar when its player starts running, and shows a saved or caught mark when that
 * player arrives or is caught.
 */
using UnityEngine;

public class MarcadorJuego : MonoBehaviour {

	private TextMesh marcadorTiempo;
	private tk2dSprite enemigo1;
	private tk2dSprite enemigo2;
	private tk2dSprite enemigo3;
	private tk2dSprite marca1;
	private tk2dSprite marca2;
	private tk2dSprite marca3;
	
	public static MarcadorJuego instancia;
	
	void Awake () {
		marcadorTiempo = transform.FindChild("Texto Marcador").GetComponent<TextMesh>();
		
		enemigo1 = transform.FindChild("Enemigo 1").GetComponent<tk2dSprite>();
		enemigo2 = transform.FindChild("Enemigo 2").GetComponent<tk2dSprite>();
		enemigo3 = transform.FindChild("Enemigo 3").GetComponent<tk2dSprite>();
		
		marca1 = transform.FindChild("Marca 1").GetComponent<tk2dSprite>();
		marca2 = transform.FindChild("Marca 2").GetComponent<tk2dSprite>();
		marca3 = transform.FindChild("Marca 3").GetComponent<tk2dSprite>();
		
		enemigo1.color = new Color(1f,1f,1f,0.5f);
		enemigo2.color = new Color(1f,1f,1f,0.5f);
		enemigo3.color = new Color(1f,1f,1f,0.5f);
		
		instancia = this;
	}
	
	void Start () {
		// Reads entries 0 to 2, so jugadoresContrarios needs at least three entries; entry 0 is
		// enemy 1.
		enemigo1.SetSprite(CadenaSprite(Global.jugadoresContrarios[0]));
		enemigo2.SetSprite(CadenaSprite(Global.jugadoresContrarios[1]));
		enemigo3.SetSprite(CadenaSprite(Global.jugadoresContrarios[2]));
		
		marca1.renderer.enabled = false;
		marca2.renderer.enabled = false;
		marca3.renderer.enabled = false;
	}
	
	void Update () {
		marcadorTiempo.text = TiempoMMSS(Juego.instancia.tiempo);
	}
	
	/// <summary>
	/// Formats seconds as MM:SS using floor. For example, 125.7 gives minutos 2 and segundos 125 -
	/// 120 = 5, so "02:05". From 6000 seconds, the minutes take three digits.
	/// </summary>
	string TiempoMMSS (float tiempo) {
        string cadena = string.Empty;
        int minutos = Mathf.FloorToInt(tiempo / 60);
        int segundos = Mathf.FloorToInt(tiempo) - 60 * minutos;

        cadena += (minutos < 10) ? "0" : string.Empty;
        cadena += minutos.ToString();
        cadena += ":";
        cadena += (segundos < 10) ? "0" : string.Empty;
        cadena += segundos.ToString();

        return cadena;
    }
	
	/// <summary>
	/// Codes 1 to 4 map to avatar names; any other code gives an empty name.
	/// </summary>
	string CadenaSprite(int personaje){
		switch(personaje){
			case 1:
				return "avatar_leche";
			case 2:
				return "avatar_cacao";
			case 3:
				return "avatar_avellanas";
			case 4:
				return "avatar_azucar";
			default:
				return string.Empty;
		}
	}
	
	/// <summary>
	/// Only ids 1 to 3 and the three state strings take effect; anything else is ignored. Once a
	/// mark is shown, nothing here hides it again.
	/// </summary>
	public void Estado (string estado, int idJugador) {
		switch(estado){
			case "Corriendo":
				if(idJugador == 1){enemigo1.color = new Color(1f,1f,1f,1f);}
				if(idJugador == 2){enemigo2.color = new Color(1f,1f,1f,1f);}
				if(idJugador == 3){enemigo3.color = new Color(1f,1f,1f,1f);}
			break;
			
			case "Llegado":
				if(idJugador == 1){marca1.SetSprite("marca_salvado");marca1.renderer.enabled = true;}
				if(idJugador == 2){marca2.SetSprite("marca_salvado");marca2.renderer.enabled = true;}
				if(idJugador == 3){marca3.SetSprite("marca_salvado");marca3.renderer.enabled = true;}
			break;
			
			case "Pillado":
				if(idJugador == 1){marca1.SetSprite("marca_pillado");marca1.renderer.enabled = true;}
				if(idJugador == 2){marca2.SetSprite("marca_pillado");marca2.renderer.enabled = true;}
				if(idJugador == 3){marca3.SetSprite("marca_pillado");marca3.renderer.enabled = true;}
			break;
		}
	}
}
