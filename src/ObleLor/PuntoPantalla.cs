/*
 * Pins this object's local position to one of nine anchor points of an orthographic camera's view:
 * the corners, the edge midpoints or the centre. UpdatePosicion runs on Start and on every Update,
 * also in the editor, so the anchor follows changes in resolution or orthographic size. Any manual
 * move of x or y is overwritten, while z is kept.
 */
using UnityEngine;
namespace ObleLor
{
    [ExecuteInEditMode]
    public class PuntoPantalla : MonoBehaviour
    {
        // Posicion enumerada en la pantalla (la camara principal tiene que estar centrada en el 0,0,0)
        public Posicion posicion;
        /// <summary>
        /// When no camera is assigned, UpdatePosicion does nothing and the object stays where it
        /// is.
        /// </summary>
        public Camera camara;
        /// <summary>
        /// Half the view width in world units, recomputed on every update.
        /// </summary>
        private float lateral;

        public enum Posicion { ArribaIzquierda, ArribaCentro, ArribaDerecha, MedioIzquierda, MedioCentro, MedioDerecha, AbajoIzquierda, AbajoCentro, AbajoDerecha }

        void Start()
        {
            UpdatePosicion();
        }

        void Update()
        {
            UpdatePosicion();
        }

        void UpdatePosicion()
        {
            if (camara != null)
            {
                // Calculamos el lateral de la camara
                lateral = camara.pixelWidth * (camara.orthographicSize / camara.pixelHeight);

                // orthographicSize is half the view height, so scaling it by pixelWidth /
                // pixelHeight gives half the width: a 1920x1080 view with size 5 gives lateral ≈
                // 8.89, which places ArribaDerecha at (8.89, 5).
                switch (posicion)
                {
                    // Values are written to localPosition, so they land on the screen edges only
                    // while the parent's origin lines up with the camera's centre.
                    case ObleLor.PuntoPantalla.Posicion.ArribaIzquierda:
                        transform.localPosition = new Vector3(-lateral, camara.orthographicSize, transform.localPosition.z);
                        break;
                    case ObleLor.PuntoPantalla.Posicion.ArribaCentro:
                        transform.localPosition = new Vector3(0f, camara.orthographicSize, transform.localPosition.z);
                        break;
                    case ObleLor.PuntoPantalla.Posicion.ArribaDerecha:
                        transform.localPosition = new Vector3(lateral, camara.orthographicSize, transform.localPosition.z);
                        break;
                    case ObleLor.PuntoPantalla.Posicion.MedioIzquierda:
                        transform.localPosition = new Vector3(-lateral, 0f, transform.localPosition.z);
                        break;
                    case ObleLor.PuntoPantalla.Posicion.MedioCentro:
                        transform.localPosition = new Vector3(0f, 0f, transform.localPosition.z);
                        break;
                    case ObleLor.PuntoPantalla.Posicion.MedioDerecha:
                        transform.localPosition = new Vector3(lateral, 0f, transform.localPosition.z);
                        break;
                    case ObleLor.PuntoPantalla.Posicion.AbajoIzquierda:
                        transform.localPosition = new Vector3(-lateral, -camara.orthographicSize, transform.localPosition.z);
                        break;
                    case ObleLor.PuntoPantalla.Posicion.AbajoCentro:
                        transform.localPosition = new Vector3(0f, -camara.orthographicSize, transform.localPosition.z);
                        break;
                    case ObleLor.PuntoPantalla.Posicion.AbajoDerecha:
                        transform.localPosition = new Vector3(lateral, -camara.orthographicSize, transform.localPosition.z);
                        break;
                }
            }
        }
    }

}
