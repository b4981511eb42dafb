// Stand-in for the iTween plug-in: moves, turns, scales and values tweened over frames, with the
// onupdate and oncomplete messages. The easing is linear whatever the ease type.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutElastic, easeOutBounce }

	private string tipo;
	private Hashtable args;
	private float tiempo;
	private float retraso;
	private float transcurrido;
	private bool empezado;
	private Vector3 inicio;
	private Vector3 fin;

	/// <summary>
	/// Keys are taken in any case.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable tabla = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) { tabla[args[i].ToString().ToLowerInvariant()] = args[i + 1]; }
		return tabla;
	}

	/// <summary>
	/// Moves by x, y and z, relative to where the object is when the tween starts.
	/// </summary>
	public static void MoveBy(GameObject target, Hashtable args) { Lanza(target, "moveby", args); }

	/// <summary>
	/// Moves the world position's given axes to x, y and z.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args) { Lanza(target, "moveto", args); }

	public static void RotateTo(GameObject target, Hashtable args) { Lanza(target, "rotateto", args); }

	public static void ScaleTo(GameObject target, Hashtable args) { Lanza(target, "scaleto", args); }

	/// <summary>
	/// Sends onupdate with the value going from "from" to "to".
	/// </summary>
	public static void ValueTo(GameObject target, Hashtable args) { Lanza(target, "valueto", args); }

	private static void Lanza(GameObject objetivo, string tipo, Hashtable args)
	{
		iTween tween = objetivo.AddComponent<iTween>();
		tween.tipo = tipo;
		tween.args = new Hashtable();
		foreach (DictionaryEntry e in args) { tween.args[e.Key.ToString().ToLowerInvariant()] = e.Value; }
		tween.tiempo = tween.Numero("time", 1f);
		tween.retraso = tween.Numero("delay", 0f);
	}

	private float Numero(string clave, float defecto)
	{
		return args.Contains(clave) ? Convert.ToSingle(args[clave]) : defecto;
	}

	private Vector3 Destino(Vector3 actual)
	{
		return new Vector3(Numero("x", actual.x), Numero("y", actual.y), Numero("z", actual.z));
	}

	void Update()
	{
		transcurrido += Time.deltaTime;
		if (transcurrido < retraso) { return; }
		if (!empezado)
		{
			empezado = true;
			switch (tipo)
			{
				case "moveby": inicio = transform.localPosition; fin = inicio + new Vector3(Numero("x", 0f), Numero("y", 0f), Numero("z", 0f)); break;
				case "moveto": inicio = transform.position; fin = Destino(inicio); break;
				case "rotateto": inicio = transform.localEulerAngles; fin = Destino(inicio); break;
				case "scaleto": inicio = transform.localScale; fin = Destino(inicio); break;
				case "valueto": inicio = new Vector3(Numero("from", 0f), 0f, 0f); fin = new Vector3(Numero("to", 0f), 0f, 0f); break;
			}
		}
		float t = tiempo <= 0f ? 1f : (transcurrido - retraso) / tiempo;
		if (t > 0.9999f) { t = 1f; }
		Vector3 valor = t >= 1f ? fin : inicio + (fin - inicio) * t;
		switch (tipo)
		{
			case "moveby": transform.localPosition = valor; break;
			case "moveto": transform.position = valor; break;
			case "rotateto": transform.localEulerAngles = valor; break;
			case "scaleto": transform.localScale = valor; break;
			case "valueto": Mensaje("onupdate", "onupdatetarget", valor.x); break;
		}
		if (t >= 1f)
		{
			Destroy(this);
			Mensaje("oncomplete", "oncompletetarget", args["oncompleteparams"]);
		}
	}

	private void Mensaje(string clave, string claveObjetivo, object valor)
	{
		if (!args.Contains(clave)) { return; }
		GameObject objetivo = args[claveObjetivo] as GameObject ?? gameObject;
		objetivo.SendMessage((string)args[clave], valor);
	}
}
