using UnityEngine;

public class Camara2D : MonoBehaviour {
    #region VARIABLES EXPORTADAS
    //La cámara objetivo a enfocarse:
    public GameObject objetivo;
	#endregion

	#region VARIABLES LOCALES
    Camera camara2d;
    public Vector2 nuevaPosicion = new Vector2(0, 0);
    /// <summary>
    /// This stays at -1 while camara2d is null, and the horizontal limits are then computed with
    /// that value.
    /// </summary>
    float aspectRatio = -1;
	#endregion
	
	#region MÉTODOS PROPIOS DE UNITY
	/// <summary>
    /// MÉTODO de Unity y de uso interno.
	/// Se está produciendo la inicialización de este Script.
	/// </summary>
	private void Awake ()
    {
        camara2d = GameObject.Find("Camara2D").GetComponent<Camera>();
	}
	
	/// <summary>
    /// MÉTODO de Unity y de uso interno.
	/// Se llama cada frame. En Update colocaremos todo el código que se computa de manera ineludible.
	/// </summary>
	private void Update ()
    {
        if (camara2d != null)
        {
            aspectRatio = camara2d.aspect;
        }

        if (objetivo != null)
        {
            // Each frame moves deltaTime * 3 of the remaining gap. At 60 fps that is 5% per frame,
            // so the camera eases toward the target.
            nuevaPosicion.x = transform.position.x + (objetivo.transform.position.x - transform.position.x) * Time.deltaTime * 3;
            nuevaPosicion.y = transform.position.y + (objetivo.transform.position.y - transform.position.y) * Time.deltaTime * 3;
            
            // Only a lower limit is applied vertically.
            if (nuevaPosicion.y < -475)
            {
                nuevaPosicion.y = -475;
            }
            // The horizontal limits grow with the aspect ratio so a wider view still stays inside
            // the level. At aspect 1.6 the left limit is 400 - 1040 + 10 = -630 and the right
            // limit is 5966 - 380.8 - 10 = 5575.2.
            if (nuevaPosicion.x < aspectRatio * 250 - 1040 + 10)
            {
                nuevaPosicion.x = aspectRatio * 250 - 1040 + 10;
            }
            if (nuevaPosicion.x > 5966 - aspectRatio * 238 - 10)
            {
                nuevaPosicion.x = 5966 - aspectRatio * 238 - 10;
            }
            // The position is rounded to whole units on x and y, and z is kept.
            transform.position = new Vector3(Mathf.RoundToInt(nuevaPosicion.x),
                                             Mathf.RoundToInt(nuevaPosicion.y),
                                             transform.position.z);

        }
	}
	#endregion
}
