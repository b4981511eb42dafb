/*
 * Shows four selectable cards that grow in and out horizontally and reports the chosen one as a
 * number from 1 to 4. On Awake each card's child receiver is found and scaled to zero width, and
 * hover and press handlers are wired. Hovering swaps the sprite to its back face and plays a
 * rollover sound, and exiting restores the front. Mostrar runs staggered scale tweens, and the
 * last one's completion raises onMostrado. A press plays a sound and passes the card's number to
 * onOpcion.
 */
using UnityEngine;

using ObleLor;

public class Seleccion:MonoBehaviour {

	public Delegado onMostrado;
	public DelegadoInt onOpcion;

	// Componentes internos
	private ReceptorEntrada seleccionLeche;
	private ReceptorEntrada seleccionCacao;
	private ReceptorEntrada seleccionAvellanas;
	private ReceptorEntrada seleccionAzucar;
	
	void Awake() {
		SetupSeleccion();
	}

	void SetupSeleccion() {
		// Componentes
		seleccionLeche = transform.FindChild("Leche").GetComponent<ReceptorEntrada>();
		seleccionCacao = transform.FindChild("Cacao").GetComponent<ReceptorEntrada>();
		seleccionAvellanas = transform.FindChild("Avellanas").GetComponent<ReceptorEntrada>();
		seleccionAzucar = transform.FindChild("Azucar").GetComponent<ReceptorEntrada>();

		// Zero x scale hides each card until Mostrar(true) tweens it to 1; y and z stay 1.
		seleccionLeche.transform.localScale = new Vector3(0, 1, 1);
		seleccionCacao.transform.localScale = new Vector3(0, 1, 1);
		seleccionAvellanas.transform.localScale = new Vector3(0, 1, 1);
		seleccionAzucar.transform.localScale = new Vector3(0, 1, 1);

		// Metodos
		seleccionLeche.onMouseEnterAction = delegate {
			seleccionLeche.GetComponent<tk2dSprite>().SetSprite("leche_dorso");
			Sonidos.Play(Sonidos.Audios.RollOver);
		};
		seleccionLeche.onMouseExitAction = delegate {
			seleccionLeche.GetComponent<tk2dSprite>().SetSprite("leche_frente");
		};
		seleccionCacao.onMouseEnterAction = delegate {
			seleccionCacao.GetComponent<tk2dSprite>().SetSprite("cacao_dorso");
			Sonidos.Play(Sonidos.Audios.RollOver);
		};
		seleccionCacao.onMouseExitAction = delegate {
			seleccionCacao.GetComponent<tk2dSprite>().SetSprite("cacao_frente");
		};
		seleccionAvellanas.onMouseEnterAction = delegate {
			seleccionAvellanas.GetComponent<tk2dSprite>().SetSprite("avellanas_dorso");
			Sonidos.Play(Sonidos.Audios.RollOver);
		};
		seleccionAvellanas.onMouseExitAction = delegate {
			seleccionAvellanas.GetComponent<tk2dSprite>().SetSprite("avellanas_frente");
		};
		seleccionAzucar.onMouseEnterAction = delegate {
			seleccionAzucar.GetComponent<tk2dSprite>().SetSprite("azucar_dorso");
			Sonidos.Play(Sonidos.Audios.RollOver);
		};
		seleccionAzucar.onMouseExitAction = delegate {
			seleccionAzucar.GetComponent<tk2dSprite>().SetSprite("azucar_frente");
		};

		// These numbers, 1 to 4 in this order, are what onOpcion receives; Entrada stores the
		// number as Global.userEquipo.
		seleccionLeche.onMouseDownAction = delegate {
			Sonidos.Sonidito();
			Selecciona(1);
		};
		seleccionCacao.onMouseDownAction = delegate {
			Sonidos.Sonidito();
			Selecciona(2);
		};
		seleccionAvellanas.onMouseDownAction = delegate {
			Sonidos.Sonidito();
			Selecciona(3);
		};
		seleccionAzucar.onMouseDownAction = delegate {
			Sonidos.Sonidito();
			Selecciona(4);
		};
	}

	/// <summary>
	/// Showing uses delays of 0, 0.15, 0.3 and 0.45 s and hiding uses 0, 0.1, 0.2 and 0.3 s, so
	/// with 0.3 s tweens the sequence ends after 0.75 s when showing and 0.6 s when hiding.
	/// </summary>
	public void Mostrar(bool mostrar) {

		iTween.ScaleTo(seleccionLeche.gameObject,iTween.Hash("x",mostrar?1f:0f,"time",0.3f,"delay",0f));
		iTween.ScaleTo(seleccionCacao.gameObject,iTween.Hash("x",mostrar?1f:0f,"time",0.3f,"delay",mostrar?0.15f:0.1f));
		iTween.ScaleTo(seleccionAvellanas.gameObject,iTween.Hash("x",mostrar?1f:0f,"time",0.3f,"delay",mostrar?0.30f:0.2f));
		// Only the last card carries onComplete, so onMostrado fires once per call, after the
		// final tween.
		iTween.ScaleTo(seleccionAzucar.gameObject,iTween.Hash("x",mostrar?1f:0f,"time",0.3f,"delay",mostrar?0.45f:0.3f,"onComplete","MostrarCompleto","onCompleteTarget",gameObject,"onCompleteParams",mostrar));


	}

	private void MostrarCompleto(bool mostrar) {

		if (onMostrado!=null) { onMostrado(); }
	}
	private void Selecciona(int personaje) {
		
		if (onOpcion!=null) { onOpcion(personaje); }
	}
}
