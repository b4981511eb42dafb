/*
 * Shows a two-line caption, a title and a subtitle with a dark shadow copy of each, that fades in,
 * stays for a set time and fades out. The static Cartela calls go through the instance recorded in
 * Awake. PonTexto sets the four texts, starts a 0.1 s fade-in and starts a timer coroutine that
 * later begins a 0.3 s fade-out. Both fades call PonTextoUpdate, which sets all four alphas
 * together.
 */
using UnityEngine;
using System.Collections;

public class Cartelas : MonoBehaviour {
	private TextMesh textoGrande;
	private TextMesh textoGrandeSombra;
	private TextMesh textoSub;
	private TextMesh textoSubSombra;
	
	/// <summary>
	/// Set in Awake. The static Cartela methods use it, so they must not run before this component
	/// has woken.
	/// </summary>
	public static Cartelas instancia;
	
	void Awake () {
		instancia = this;
		
		textoGrande = GameObject.Find("Texto Grande").GetComponent<TextMesh>();
		textoGrandeSombra = GameObject.Find("Texto Grande Sombra").GetComponent<TextMesh>();
		textoSub = GameObject.Find("Texto Sub").GetComponent<TextMesh>();
		textoSubSombra = GameObject.Find("Texto Sub Sombra").GetComponent<TextMesh>();
		
		textoGrande.color = new Color(1f,1f,1f,0f);
		textoGrandeSombra.color = new Color(0f,0f,0f,0f);
		textoSub.color = new Color(1f,1f,1f,0f);
		textoSubSombra.color = new Color(0f,0f,0f,0f);
	}
	
	void PonTexto(string texto, string subtexto, float tiempo){
		textoGrande.text = texto;
		textoGrandeSombra.text = texto;
		textoSub.text = subtexto;
		textoSubSombra.text = subtexto;
		
		// onComplete calls the update once more with the end value 1, so the alphas land exactly
		// on the target.
		iTween.ValueTo(gameObject, iTween.Hash("from",0f,"to",1f,"time",0.1f,"onUpdate","PonTextoUpdate", "onComplete", "PonTextoUpdate","onCompleteParams",1f));
		// The timer starts together with the fade-in, so tiempo is counted from the start of the
		// fade-in.
		StartCoroutine(QuitaTexto(tiempo));
	}
	
	IEnumerator QuitaTexto(float tiempo){
		yield return new WaitForSeconds(tiempo);
		iTween.ValueTo(gameObject, iTween.Hash("from",1f,"to",0f,"time",0.3f,"onUpdate","PonTextoUpdate", "onComplete", "PonTextoUpdate","onCompleteParams",0f));
	}
	
	void PonTextoUpdate(float valor){
		// Shadows trail the text by 0.37 alpha, clamped at zero. At valor 0.5 the shadow gets
		// 0.13, and at full 1 it reaches only 0.63.
		float valorTextosSombra = (valor - 0.37f < 0f) ? 0f:(valor - 0.37f);
		
		textoGrande.color = new Color(1f,1f,1f,valor);
		textoGrandeSombra.color = new Color(0f,0f,0f,valorTextosSombra);
		textoSub.color = new Color(1f,1f,1f,valor);
		textoSubSombra.color = new Color(0f,0f,0f,valorTextosSombra);
	}
	
	public static void Cartela (string texto, float duracion) {
		instancia.PonTexto(texto, string.Empty, duracion);
	}

	public static void Cartela (string texto, string subtexto, float duracion) {
		instancia.PonTexto(texto, subtexto, duracion);
	}
}
