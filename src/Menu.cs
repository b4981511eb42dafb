/*
 * Main menu with two buttons. Hovering a button swaps the menu sprite to highlight that option and
 * plays a roll-over sound. Leaving restores the normal sprite. A press reports "Jugar" or
 * "Instrucciones" through onOpcion when a handler is set.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public ObleLor.DelegadoString onOpcion;
	
	private tk2dSprite spriteMenu;
	private ReceptorEntrada botonJugar;
	private ReceptorEntrada botonInstrucciones;
	
	void Awake () {
		SetupMenu();
	}

	void SetupMenu(){
		spriteMenu = transform.FindChild("Sprite Menu").GetComponent<tk2dSprite>();
		botonJugar = transform.FindChild("Boton Jugar").GetComponent<ReceptorEntrada>();
		botonInstrucciones = transform.FindChild("Boton Instrucciones").GetComponent<ReceptorEntrada>();
		
		botonJugar.onMouseEnterAction = delegate {
			Over("Jugar");
		};
		
		botonJugar.onMouseExitAction = delegate {
			Out();
		};
		
		botonInstrucciones.onMouseEnterAction = delegate {
			Over("Instrucciones");
		};

		botonInstrucciones.onMouseExitAction = delegate {
			Out();
		};
		
		botonJugar.onMouseDownAction = delegate {
			if(onOpcion != null){
				onOpcion("Jugar");
			}
		};
		
		botonInstrucciones.onMouseDownAction = delegate {
			if(onOpcion != null){
				onOpcion("Instrucciones");
			}
		};
	}
	
	/// <summary>
	/// Any other option string changes nothing.
	/// </summary>
	void Over(string opcion){
		switch(opcion){
			case "Jugar":
				spriteMenu.SetSprite("botones_jugar");
				
				Sonidos.Play(Sonidos.Audios.RollOver);
			break;
			
			case "Instrucciones":
				spriteMenu.SetSprite("botones_instrucciones");
				
				Sonidos.Play(Sonidos.Audios.RollOver);
			break;
			
			// "Nada" restores the sprite without a sound; Out uses it for both buttons.
			case "Nada":
				spriteMenu.SetSprite("botones_normal");
			break;
		}
	}
	
	void Out () {
		Over("Nada");
	}
}
