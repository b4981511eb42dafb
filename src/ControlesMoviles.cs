/*
 * Turns mouse or touch presses, seen through the GUI camera, into three per-frame button flags
 * (right, left and jump) that other code reads through static properties. Each Update clears the
 * flags, casts one ray for the mouse and one for every touch, and sets the flag of each named
 * control on layer 14 that a ray hits.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlesMoviles : MonoBehaviour {
	
	private Camera camara;
	private List<Ray> rayos;
	private bool click;
	private static bool _botonDerecha;
	private static bool _botonIzquierda;
	private static bool _botonSalto;
	private bool escuchandoSalto;
	
	/// <summary>
	/// When false, Update leaves all three flags cleared.
	/// </summary>
	public static bool activos = true;
	
	void Awake () {
		camara = GameObject.Find("CamaraGUI").GetComponent<Camera>();
		escuchandoSalto = true;
	}
	
	void Update () {
		// The flags are cleared every frame, so each stays true only while a press is held on its
		// control.
		click = false;
		_botonDerecha = false;
		_botonIzquierda = false;
		_botonSalto = false;
		
		if(activos){
			//EDITOR
			if(Input.GetMouseButton(0)){
				rayos = new List<Ray>();
				rayos.Add(camara.ScreenPointToRay(Input.mousePosition));
				click = true;
			}
			//DEVICE
			if(Input.touchCount > 0){
				rayos = new List<Ray>();
				for(int i=0; i<Input.touchCount; i++){
					rayos.Add(camara.ScreenPointToRay(Input.GetTouch(i).position));
				}
				click = true;
			}
			
			if(click){
				RaycastHit info;
				// Mask for layer 14 only.
				int afectados = (1 << 14);
				
				for(int i = 0; i < rayos.Count; i++){
					if(Physics.Raycast(rayos[i], out info, Mathf.Infinity, afectados)){
						GameObject objeto = info.collider.gameObject;
						
						if(objeto.name == "Control Derecha"){
							_botonDerecha = true;
						}
						if(objeto.name == "Control Izquierda"){
							_botonIzquierda = true;
						}
						if(objeto.name == "Control Salto"){
							_botonSalto = true;
						}
					}
				}
			}
		}
	}
	
	public static bool Izquierda {
		get { return _botonIzquierda; }
	}
	public static bool Derecho {
		get { return _botonDerecha; }
	}
	public static bool Salto {
		get { return _botonSalto; }
	}
}
