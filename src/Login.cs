/*
 * Login screen that slides a panel and its buttons in or out and draws user and password fields
 * with IMGUI only while input is active. Button presses go to onOpcion as "Jugar", "Registrarse"
 * or "JugarSinRegistrarse". Awake wires the buttons and hides the screen at once. Mostrar disables
 * input during the slide, and MostrarCompleto enables it again only if the screen was shown, then
 * fires onMostrado once. The typed text is kept in static fields that are read through usuario and
 * password.
 */
using UnityEngine;

public class Login : MonoBehaviour {
	public ObleLor.DelegadoString onOpcion;
	public ObleLor.Delegado onMostrado;
	
	/// <summary>
	/// Static, so this flag and the entered text are shared by every Login instance.
	/// </summary>
	private static bool _inputActivo;
	
	private ReceptorEntrada botonJugar;
	private ReceptorEntrada botonRegistrarse;
	private ReceptorEntrada botonJugarSinRegistrarse;
	private GameObject mensajeError;
	
	private static string entradaUsuario;
	private static string entradaPassword;
	
	private float cpw;
	private float cph;
	
	private GUIStyle loginEstilo;
	
	void Awake () {
		inputActivo = false;
		
		cpw = Camera.main.camera.pixelWidth;
		cph = Camera.main.camera.pixelHeight;
		
		botonJugar = GameObject.Find("Boton Login Jugar").GetComponent<ReceptorEntrada>();
		botonRegistrarse = GameObject.Find("Boton Login Registrarse").GetComponent<ReceptorEntrada>();
		botonJugarSinRegistrarse = GameObject.Find("Boton Login Sin Registrarse").GetComponent<ReceptorEntrada>();
		mensajeError = GameObject.Find("Mensaje Error").gameObject;
		
		// Each button changes inputActivo only when an onOpcion handler is set. "Registrarse"
		// opens the fields, and the other two close them.
		botonJugar.onMouseDownAction = delegate {
			if(onOpcion != null){
				onOpcion("Jugar");
				inputActivo = false;
			}
		};
		
		botonRegistrarse.onMouseDownAction = delegate {
			if(onOpcion != null){
				onOpcion("Registrarse");
				inputActivo = true;
			}
		};
		
		botonJugarSinRegistrarse.onMouseDownAction = delegate {
			if(onOpcion != null){
				onOpcion("JugarSinRegistrarse");
				inputActivo = false;
			}
		};
		
		loginEstilo = new GUIStyle();
		loginEstilo.alignment = TextAnchor.MiddleCenter;
		loginEstilo.normal.textColor = Color.black;
		// Sizes scale by screen height over 640: at 1280 pixels high the font is 52, and at 640 it
		// is 26.
		loginEstilo.fontSize = Mathf.FloorToInt(26f * (cph / 640f));
		
		entradaUsuario = string.Empty;
		entradaPassword = string.Empty;
		
		SetupInicial();
	}
	
	void OnGUI () {
		if(inputActivo){
			entradaUsuario = GUI.TextField(new Rect(((cpw-258.5f*(cph/640f))/2f),184f*(cph/640f), 263f*(cph/640f), 65f*(cph/640f)),entradaUsuario,32,loginEstilo);
			entradaPassword = GUI.PasswordField(new Rect(((cpw-261f*(cph/640f))/2f),303f*(cph/640f), 263f*(cph/640f), 65f*(cph/640f)), entradaPassword,'•',32,loginEstilo);
		}
	}

	void SetupInicial(){
		// Time 0 moves the screen to its hidden place at once.
		Mostrar(false, 0f);
	}

	public void Mostrar (bool mostrar) {
		Mostrar(mostrar, 0.5f);
	}
	
	public void Mostrar (bool mostrar, float tiempo) {
		inputActivo = false;
		mensajeError.renderer.enabled = false;
		
		// MoveBy is relative. Showing moves the panel down 800 and the buttons up 300, and hiding
		// reverses this, so calls must alternate or the offsets add up.
		iTween.MoveBy(gameObject, iTween.Hash("y", mostrar? -800:800, "time", tiempo));
		
		iTween.MoveBy(botonRegistrarse.gameObject, iTween.Hash("y", mostrar? 300:-300, "time", tiempo));
		// Only this last tween reports completion; it has the same duration as the others.
		iTween.MoveBy(botonJugarSinRegistrarse.gameObject, iTween.Hash("y", mostrar? 300:-300, "time", tiempo,
	                                                         "onComplete", "MostrarCompleto", "onCompleteParams", mostrar,
	                                                     	"onCompleteTarget", gameObject));
	}

	void MostrarCompleto (bool mostrar) {
		inputActivo = mostrar;
		
		if(onMostrado != null){
			onMostrado();
			// Cleared so that each handler runs for one show or hide only.
			onMostrado = null;
		}
	}
	
	public static bool inputActivo {
		get {
			return _inputActivo;
		} set {
			_inputActivo = value;
		}
	}
	
	public static string usuario {
		get {
			return entradaUsuario;
		} set {
			entradaUsuario = value;
		}
	}
	
	public static string password {
		get { 
			return entradaPassword;
		} set {
			entradaPassword = value;
		}
	}
	
	public bool error {
		get {
			return mensajeError.renderer.enabled;
		} set {
			mensajeError.renderer.enabled = value;
		}
	}
}
