/*
 * Pause menu with four action buttons and a sound toggle, all of which grow on hover. The action
 * buttons report "SeguirJugando", "Reiniciar", "Salir" or "Instrucciones" through onAccion. Awake
 * moves the menu 1000 units up out of view with clicks off. Mostrar(true) slides it to y 0 and
 * turns clicks on when the slide ends; Mostrar(false) slides it back and leaves clicks as they
 * are. Each action button turns clicks off before reporting, so a shown menu reports one action at
 * most until it is shown again or clickeable reopens it.
 */
using UnityEngine;
using System.Collections;

public class MenuPausa : MonoBehaviour {

	public ObleLor.DelegadoString onAccion;
	
	private ReceptorEntrada botonSeguirJugando;
	private ReceptorEntrada botonReiniciar;
	private ReceptorEntrada botonSalir;
	private ReceptorEntrada botonInstrucciones;
	private ReceptorEntrada botonSonido;
	
	/// <summary>
	/// Gate for all buttons. It is false while the menu is hidden, while it slides in, and after an
	/// action.
	/// </summary>
	private bool clickActivo;
	/// <summary>
	/// Extra gate for the sound toggle. It is off for 0.5 s after each toggle, so one held press
	/// cannot flip it twice.
	/// </summary>
	private bool clickActivoSonido;
	
	void Awake () {
		botonSeguirJugando = transform.FindChild("Boton SeguirJugando").GetComponent<ReceptorEntrada>();
		botonReiniciar = transform.FindChild("Boton Reiniciar").GetComponent<ReceptorEntrada>();
		botonSalir = transform.FindChild("Boton Salir").GetComponent<ReceptorEntrada>();
		botonInstrucciones = transform.FindChild("Boton Instrucciones").GetComponent<ReceptorEntrada>();
		botonSonido = transform.FindChild("Boton Sonido").GetComponent<ReceptorEntrada>();
		
		botonSeguirJugando.onMouseEnterAction = delegate {
			botonSeguirJugando.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
		};
		botonReiniciar.onMouseEnterAction = delegate {
			botonReiniciar.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
		};
		botonSalir.onMouseEnterAction = delegate {
			botonSalir.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
		};
		botonInstrucciones.onMouseEnterAction = delegate {
			botonInstrucciones.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
		};
		botonSonido.onMouseEnterAction = delegate {
			botonSonido.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
		};
		
		botonSeguirJugando.onMouseExitAction = delegate {
			botonSeguirJugando.transform.localScale = new Vector3(1f, 1f, 1f);
		};
		botonReiniciar.onMouseExitAction = delegate {
			botonReiniciar.transform.localScale = new Vector3(1f, 1f, 1f);
		};
		botonSalir.onMouseExitAction = delegate {
			botonSalir.transform.localScale = new Vector3(1f, 1f, 1f);
		};
		botonInstrucciones.onMouseExitAction = delegate {
			botonInstrucciones.transform.localScale = new Vector3(1f, 1f, 1f);
		};
		botonSonido.onMouseExitAction = delegate {
			botonSonido.transform.localScale = new Vector3(1f, 1f, 1f);
		};
		
		// The icon starts from the saved preference.
		if(Preferencias.sonidoActivado){
			botonSonido.GetComponent<tk2dSprite>().SetSprite("boton_sonido_on");
		}else{
			botonSonido.GetComponent<tk2dSprite>().SetSprite("boton_sonido_off");
		}
		
		botonSeguirJugando.onMouseDownAction = delegate {
			if(clickActivo){
				clickActivo = false;
				
				if(onAccion != null){
					onAccion("SeguirJugando");
				}
			}
		};
		
		botonReiniciar.onMouseDownAction = delegate {
			if(clickActivo){
				clickActivo = false;
				
				if(onAccion != null){
					onAccion("Reiniciar");
				}
			}
		};
		
		botonSalir.onMouseDownAction = delegate {
			if(clickActivo){
				clickActivo = false;
				
				if(onAccion != null){
					onAccion("Salir");
				}
			}
		};
		
		botonInstrucciones.onMouseDownAction = delegate {
			if(clickActivo){
				clickActivo = false;
				
				if(onAccion != null){
					onAccion("Instrucciones");
				}
			}
		};
		
		botonSonido.onMouseDownAction = delegate {
			// The toggle leaves clickActivo on, so the other buttons stay usable after it.
			if(clickActivo && clickActivoSonido){
				clickActivoSonido = false;

				if(Preferencias.sonidoActivado){ 
					Sonidos.sonidoActivado = false;
					botonSonido.GetComponent<tk2dSprite>().SetSprite("boton_sonido_off");
				}else{
					Sonidos.sonidoActivado = true;
					botonSonido.GetComponent<tk2dSprite>().SetSprite("boton_sonido_on");
				}
				
				StartCoroutine(ActivaSonido());
			}
		};
		
		transform.position += new Vector3(0f,1000f,0f);
		clickActivo = false;
		clickActivoSonido = false;
	}
	
	IEnumerator ActivaSonido () {
		yield return new WaitForSeconds(0.5f);
		clickActivoSonido = true;
	}
	
	public void Mostrar(bool sentido){
		if(sentido){
			// With no onCompleteTarget set, MostrarComplete runs on this object, which is the one
			// that moves.
			iTween.MoveTo(gameObject, iTween.Hash("y", 0, "time", 0.5f,
			                                      "onComplete", "MostrarComplete", "onCompleteParams", sentido));
		}else{
			iTween.MoveTo(gameObject, iTween.Hash("y", 1000, "time", 0.5f,
			                                      "onComplete", "MostrarComplete", "onCompleteParams", sentido));
		}
	}
	
	void MostrarComplete (bool sentido) {
		if(sentido){
			// Clicks turn on only when a show ends; the end of a hide leaves them as they were.
			clickActivo = true;
			clickActivoSonido = true;
		}
	}
	
	/// <summary>
	/// Write-only; it lets other code open or block clicks without a slide.
	/// </summary>
	public bool clickeable {
		set { clickActivo = value; }
	}
}
