using UnityEngine;
/**
 * Script que se encarga de gestionar la entrada y salida
 */
namespace ObleLor
{

    /// <summary>
    /// Full-screen black tk2d sprite whose alpha iTween animates, with a one-shot callback when a
    /// fade ends.
    /// </summary>
    public class Fader : MonoBehaviour
    {
        public const float FADE_IN = 0.0f;   // Inicio del fade: Imagen en negro
        public const float FADE_OUT = 1.0f;  // Fin del fade: Imagen normal
        public const float FADE_HALF = 0.5f;   // Fade medio
        public float inicioFade = FADE_OUT;  // Alpha con el que se inicia el fade

        public Delegado onFadeCompleto;

        /// <summary>
        /// If false, the overlay starts at alpha 0 and inicioFade is ignored.
        /// </summary>
        public bool inicioFadeado;  // El objeto comienza con la textura fadeada

        public float inicioZ; // La z al comienzo

        // Use this for initialization
        void Awake()
        {
            // Redimensionamos la textura de fade
            float anchoPixeles = Camera.allCameras[0].camera.pixelWidth;
            float altoPixeles = Camera.allCameras[0].camera.pixelHeight;
            // orthographicSize is half the view height in world units. Example: 1024x768 at size 5
            // gives ratioCamara 6.67, and the x scale is 6.67/90.
            float altoCamara = Camera.allCameras[0].camera.orthographicSize;

            // Proporcion de relieve de la camara
            float ratioCamara = (anchoPixeles / altoPixeles) * altoCamara;

            // Aplicamos el resize a la textura, teniendo en cuenta que el sprite
            // llamado no mide 20x20, sino 90x90 pixeles
            transform.localScale = new Vector3(ratioCamara / 90.0f, altoCamara / 90.0f, 1.0f);

            // Si el inicio está fadeado
            if (inicioFadeado)
                GetComponent<tk2dSprite>().color = new Color(0, 0, 0, inicioFade);
            // Si no lo está
            else
                GetComponent<tk2dSprite>().color = new Color(0, 0, 0, 0);

            // Aplicamos el valor inicial de la z
            transform.position = new Vector3(transform.position.x, transform.position.y, inicioZ);
        }

        /// <summary>
        /// Hace que la imagen se vaya fadeando con el valor indicado durante cierto tiempo y se situa en la z indicada
        /// </summary>
        public void Fadea(float destino, float tiempo, float fade_z)
        {
            Fadea(destino, tiempo, fade_z, 0f);
        }

        /// <summary>
        /// z changes at once, before the delay runs. The tween starts from the alpha read now, even
        /// when the delay is long.
        /// </summary>
        public void Fadea(float destino, float tiempo, float fade_z, float retraso)
        {
            // Le aplicamos la nueva z
            z = fade_z;

            // Usamos iTween para animar cambios en la alpha:
            iTween.ValueTo(this.gameObject,
                          iTween.Hash("from", alpha, // Valor inicial de la alpha: Valor actual
                                              "time", tiempo, // Tiempo
                                              "to", destino, // A donde queremos que llegue
                                              "delay", retraso, // Retraso
                                              "onupdate", "FadeUpdate", // Funcion de actualizacion
                                              "onupdategameobject", this.gameObject, // Conectamos la actualizacion a este objeto
                                              "oncomplete", "FadeComplete", // Funcion de finalizacion
                                              "oncompletegameobject", this.gameObject)); // Conectamos la finalizacion a este objeto
        }

        /// <summary>
        /// Actualiza el valor del a alpha del fade
        /// </summary>
        void FadeUpdate(float valor)
        {
            // iTween calls FadeUpdate and FadeComplete by name, so renaming either one stops the
            // fade updates or the completion.
            alpha = valor;
        }

        /// <summary>
        /// Al acabar de fadear, aplicamos un desplazamiento en la z acorde con el del contenedor
        /// </summary>
        void FadeComplete()
        {
            // Si ha llegado al negro
            if (alpha == 0)
            {
                // Le aplicamos la misma z que al pivote y lo atrasamos en uno más
                float zPivote = transform.parent.transform.position.z;
                // This needs a parent transform. Only a fade that ends at exactly alpha 0 moves
                // behind the parent's z.
                transform.position = new Vector3(transform.position.x, transform.position.y, zPivote - 1);
            }


            if (onFadeCompleto != null)
            {
                onFadeCompleto();
                // The handler is cleared after it runs, so it fires once per assignment. A handler
                // assigned inside the callback is also wiped here.
                onFadeCompleto = null;
            }
        }


        /// <summary>
        /// Modifica su posicion z
        /// </summary>
        public float z
        {
            set
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, value);
            }

            get
            {
                return transform.position.z;
            }
        }

        /// <summary>
        /// Aplica un valor de alpha sobre este fade
        /// </summary>
        public float alpha
        {
            set
            {
                // Any tint is lost: RGB is always reset to black.
                GetComponent<tk2dSprite>().color = new Color(0f, 0f, 0f, value);
            }

            get
            {
                return GetComponent<tk2dSprite>().color.a;
            }
        }
    }

}
