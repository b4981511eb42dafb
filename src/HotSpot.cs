/*
 * Hides its renderer on Awake; inspector fields hold a direction action, a jump action and a home
 * flag.
 */
using UnityEngine;

public class HotSpot: MonoBehaviour {

	public enum AccionDireccion {Nada,Parar,CorrerALaDerecha,CorrerALaIzquierda}
	public enum AccionSalto {Nada,Saltar}

	public AccionDireccion accionDireccion;
	public AccionSalto accionSalto;
	public bool esCasa;

	private void Awake() {
		
		transform.renderer.enabled = false;
	}
}
