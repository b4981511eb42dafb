/*
 * Minimap that places a dot for the player and one for each hiding spot by scaling world
 * coordinates into a fixed rectangle in the map's local space. Start adds the hiding-spot dots
 * once. Each frame, Update moves the whole map right on wide screens and then repositions the
 * player dot.
 */
using UnityEngine;

public class MiniMapa : MonoBehaviour {
	
	private GameObject mapa;
	private GameObject personaje;
	
	private float tamanoAncho;
	private float tamanoAlto;
	private float tamanoRealAncho;
	private float tamanoRealAlto;
	
	private GameObject jugador;
	
	/// <summary>
	/// The minimap rectangle in local units: 627 wide (26 to 653) and 215 high (35 to 250).
	/// </summary>
	float limiteVerticalTecho = 250f;
	float limiteVerticalSuelo = 35f;
	float limiteLateralDerecha = 653f;
	float limiteLateralIzquierda = 26f;
	
	void Awake () {
		tamanoAncho = limiteLateralDerecha - limiteLateralIzquierda;
		tamanoAlto = limiteVerticalTecho - limiteVerticalSuelo;
		// The world area mapped onto the rectangle. World x is offset by 982 and y by 654, so that
		// point of the world falls on the rectangle's lower-left corner.
		tamanoRealAncho = 6938f;
		tamanoRealAlto = 2294f;
		
		mapa = transform.FindChild("Mapa").gameObject;
		personaje = transform.FindChild("Personaje").gameObject;
		
		jugador = GameObject.Find("Jugador").gameObject;
	}
	
	void Start () {
		// The loop starts at 1, so escondite[0] gets no dot.
		for(int i=1; i<Escondites.escondite.Length; i++){
			PonEscondite(Escondites.escondite[i].transform.position.x, Escondites.escondite[i].transform.position.y);
		}
	}
	
	void Update () {
		float camaraWidth = GameObject.Find("CamaraGUI").GetComponent<Camera>().pixelWidth;
		float camaraHeight = GameObject.Find("CamaraGUI").GetComponent<Camera>().pixelHeight;
		
		// Screen width scaled to a 480-high reference. At 1136x640 this gives 1704, so sobrante is
		// 127 and the map sits at x 637. At 1024x768 it gives 1280, sobrante clamps to 0 and x
		// stays 510. On iOS, x is always 510.
		float factorCorreccion = 2f * camaraWidth * (480f / camaraHeight);
		float sobrante = (factorCorreccion - 1450f) / 2f;
		
		if(sobrante<0f){
			sobrante = 0f;
		}
		
		if(Global.enIOS){
			sobrante = 0f;
		}
			
		float newX = 510f + sobrante;
		transform.localPosition = new Vector3(newX, transform.localPosition.y, transform.localPosition.z);
		
		// For example, a player at x = -982 lands at 26, and at x = 5956 lands at 653.
		float personajeX = ((jugador.transform.position.x + 982f) / tamanoRealAncho) * tamanoAncho + limiteLateralIzquierda;
		float personajeY = ((jugador.transform.position.y + 654f) / tamanoRealAlto) * tamanoAlto + limiteVerticalSuelo;
		
		personaje.transform.localPosition = new Vector3(personajeX, personajeY, personaje.transform.localPosition.z);
	}

	void PonEscondite (float esconditeX, float esconditeY) {
		// Each dot is a new instance of the PuntoEscondite resource, parented to the minimap so it
		// moves with it.
		GameObject escondite = (GameObject)Instantiate(Resources.Load("PuntoEscondite"));
		escondite.transform.parent = transform;
		
		float puntoX = (esconditeX + 982f) / tamanoRealAncho * tamanoAncho + limiteLateralIzquierda;
		float puntoY = (esconditeY + 654f) / tamanoRealAlto * tamanoAlto + limiteVerticalSuelo;
		
		escondite.transform.localPosition = new Vector3(puntoX, puntoY, escondite.transform.localPosition.z);
	}
}
