using UnityEngine;

/// <summary>
/// Music and effects, on the General object that lives across scenes. Silence mutes everything,
/// the theme included.
/// </summary>
public class Sonidos : MonoBehaviour {

	public enum Audios { Theme, Instrucc, RollOver, Click }

	private static Sonidos instancia;
	private AudioSource musica;
	private AudioSource efectos;

	void Awake () {
		instancia = this;
		musica = gameObject.AddComponent<AudioSource>();
		musica.loop = true;
		efectos = gameObject.AddComponent<AudioSource>();
		AudioListener.volume = Preferencias.sonidoActivado ? 1f : 0f;
	}

	/// <summary>
	/// The theme loops and is not restarted while it plays; the others play once.
	/// </summary>
	public static void Play (Audios audio) {
		AudioClip clip = (AudioClip)Resources.Load("Sonidos/" + audio, typeof(AudioClip));
		if (audio == Audios.Theme) {
			if (!instancia.musica.isPlaying) {
				instancia.musica.clip = clip;
				instancia.musica.Play();
			}
		} else {
			instancia.efectos.PlayOneShot(clip);
		}
	}

	/// <summary>
	/// The click of a team card.
	/// </summary>
	public static void Sonidito () {
		Play(Audios.Click);
	}

	/// <summary>
	/// Also stored in Preferencias.
	/// </summary>
	public static bool sonidoActivado {
		get { return Preferencias.sonidoActivado; }
		set {
			Preferencias.sonidoActivado = value;
			AudioListener.volume = value ? 1f : 0f;
		}
	}
}
