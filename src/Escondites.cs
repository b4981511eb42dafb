using UnityEngine;

/// <summary>
/// The hiding spots are this object's children; escondite[0] is its own transform.
/// </summary>
public class Escondites : MonoBehaviour {

	public static Transform[] escondite;

	void Awake () {
		escondite = GetComponentsInChildren<Transform>();
	}
}
