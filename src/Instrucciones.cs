/*
 * Shows and hides the instructions panel by rotating its pivot child with a bounce, and reports
 * one click on the panel background through onClickFondo.
 */
using UnityEngine;

public class Instrucciones : MonoBehaviour {

	public ObleLor.Delegado onClickFondo;
	public ObleLor.Delegado onMostrado;
	
	private GameObject pivote;
	
	private ReceptorEntrada receptorEntrada;
	
	void Awake () {
		SetupInstrucciones();
	}
	
	void SetupInstrucciones(){
		pivote = transform.FindChild("Pivote").gameObject;
		
		receptorEntrada = pivote.transform.FindChild("Cartela Instrucciones").FindChild("Fondo").GetComponent<ReceptorEntrada>();
		
		// onClickFondo is cleared after it runs, so each assigned handler fires on one click at
		// most and must be assigned again for the next.
		receptorEntrada.onMouseDownAction = delegate {
			if(onClickFondo != null){
				onClickFondo();
				onClickFondo = null;
			}
		};
	}
	
	public void Mostrar(bool mostrar){
		if(mostrar){
			// z 0 shows the panel and z 90 swings it away, both over 1 s. MostrarComplete then
			// runs on this object, and there onMostrado is not cleared. The sound plays in both
			// directions.
			iTween.RotateTo(pivote, iTween.Hash("time",1f, "z", 0f, "EaseType", iTween.EaseType.easeOutBounce,
			                                    "onComplete", "MostrarComplete", "onCompleteTarget", gameObject));
		}else{
			iTween.RotateTo(pivote, iTween.Hash("time",1f, "z", 90f, "EaseType", iTween.EaseType.easeOutBounce,
			                                    "onComplete", "MostrarComplete", "onCompleteTarget", gameObject));
		}
		
		Sonidos.Play(Sonidos.Audios.Instrucc);
	}
	
	void MostrarComplete(){
		if(onMostrado != null){
			onMostrado();
		}
	}
}
