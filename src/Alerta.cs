using UnityEngine;


/// <summary>
/// Singleton: the last Alerta to run Awake becomes instancia. activo goes through instancia, so it
/// only works after that Awake.
/// </summary>
public class Alerta : MonoBehaviour
{
	//Export:
	public Camera camaraPrincipal;
	
	//Locales:
	private GameObject animacion;
	
	//Interfaz:
	public static Alerta instancia;
	public static bool activo{
		get{
			return instancia.animacion.renderer.enabled;
		}
		set{
			instancia.animacion.renderer.enabled = value;
			if (value){
				instancia.animacion.GetComponent<tk2dSpriteAnimator>().Play("Animacion");
			}
			else{
				instancia.animacion.GetComponent<tk2dSpriteAnimator>().Stop();
			}
		}
	}

	#region MÉTODOS PROPIOS DE UNITY

	/// <summary>
	/// MÉTODO de Unity y de uso interno.
	/// Se está produciendo la inicialización de este Script.
	/// </summary>
	private void Awake(){
		instancia = this;
		animacion = transform.FindChild("Alerta Borde").gameObject;
	}
	
	/// <summary>
	/// MÉTODO de Unity y de uso interno.
	/// Es el primer método que se llama una vez que la clase se Instancia.
	/// </summary>
	private void Start(){
		if (camaraPrincipal != null){
			animacion.transform.localScale = new Vector3(camaraPrincipal.pixelWidth / 400.0f,
		                                             camaraPrincipal.pixelHeight / 240.0f, 1);
		}
	}

	/// <summary>
	/// MÉTODO de Unity y de uso interno.
	/// Se llama cada frame. En Update colocaremos todo el código que se computa de manera ineludible.
	/// </summary>
	private void Update(){
		if (camaraPrincipal != null){
			// The border art is sized for 400x240 pixels, then scaled by 480 / pixelHeight. At
			// 800x480 the scale is 2 x 2. This replaces the value set in Start.
			float factorEscala = 480.0f / camaraPrincipal.pixelHeight;
			animacion.transform.localScale = new Vector3(camaraPrincipal.pixelWidth / 400.0f * factorEscala,
		                                            	 camaraPrincipal.pixelHeight / 240.0f * factorEscala, 1);
		}
		// While paused, the animation stops but the renderer stays on, so the border stays visible
		// and frozen. Play resumes it once the game is no longer paused.
		if (Juego.enPausa){
			if (activo){
				if (animacion.GetComponent<tk2dSpriteAnimator>().IsPlaying("Animacion")){
					animacion.GetComponent<tk2dSpriteAnimator>().Stop();
				}
			}
		}
		else{
			if (activo){
				if (!animacion.GetComponent<tk2dSpriteAnimator>().IsPlaying("Animacion")){
					animacion.GetComponent<tk2dSpriteAnimator>().Play("Animacion");
				}
			}
		}
	}

	#endregion
}
