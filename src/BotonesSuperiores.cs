/*
 * Shows one or two clickable buttons over a background and reports which button kind was clicked.
 * Awake finds the child objects and wires their hover and click delegates, and Configura then
 * stores the button kinds in botones and sets the matching sprites. Each click delegate reads
 * botones at click time, so Configura must run before the first click and a later Configura or
 * AudioIntercambia changes what is reported. AudioIntercambia flips every audio slot between on
 * and off and updates its sprite.
 */
using UnityEngine;
using System;

/// <summary>
/// Esta clase se encarga de manipular los botones superiores.
/// </summary>
public class BotonesSuperiores : MonoBehaviour {
    #region ENUMERACIONES

    //Las enumeraciones de los tipos de fondos:
    public enum Fondo {
        /// <summary>
        /// sencillo hides button 1 and draws only button 2; doble draws both buttons.
        /// </summary>
        sencillo,
        doble
    }

    //Las enumeraciones de los tipos de botones:
    public enum Boton {
        botonFullScreen,
        botonAudioOn,
        botonAudioOff,
        botonPause,
        /// <summary>
        /// botonNull has no sprite case in Configura, so a slot given it keeps whatever sprite it
        /// showed before.
        /// </summary>
        botonNull,
    }
    #endregion

    #region VARIABLES PÚBLICAS
    //Un evento "OnAccion":
    public DelegadoBoton onAccion;
    #endregion

    #region VARIABLES LOCALES

    //Variables que corresponden a los GameObjects:
    private GameObject fondo;
    /// <summary>
    /// Button 1 is the left or extra slot shown only with the doble background; button 2 is drawn
    /// with both backgrounds.
    /// </summary>
    private GameObject boton1;
    private GameObject boton2;
    //Array que almacena los Botones.
    private Boton[] botones;
    #endregion

    #region METODOS
    /// <summary>
    /// MÉTODO de Unity.
    /// Se está produciendo la inicialización de este Script.
    /// </summary>
	private void Awake(){
        //Encontramos los GameObjects:
        fondo = transform.Find("Fondo").gameObject;
        // Find returns null for a missing child, so a renamed child makes the .gameObject access
        // throw here.
        boton1 = transform.Find("Boton 1").gameObject;
        boton2 = transform.Find("Boton 2").gameObject;
        // Index 0 is never used; indexes 1 and 2 match the two button objects.
        botones = new Boton[3];

        //Revisamos que el componente ReceptorEntrada a los recibidores les sea suministrada los eventos delegados correspondientes:
        boton1.GetComponent<ReceptorEntrada>().onMouseEnterAction = delegate{
            // Hovering enlarges the button to 1.3 times its size, and the exit handlers below put
            // it back to 1.0.
            boton1.transform.localScale = new Vector3(1.3f, 1.3f, 1.0f);
        };
        boton2.GetComponent<ReceptorEntrada>().onMouseEnterAction = delegate{
            boton2.transform.localScale = new Vector3(1.3f, 1.3f, 1.0f);
        };
        boton1.GetComponent<ReceptorEntrada>().onMouseExitAction = delegate{
            boton1.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        };
        boton2.GetComponent<ReceptorEntrada>().onMouseExitAction = delegate{
            boton2.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        };
        boton1.GetComponent<ReceptorEntrada>().onMouseDownAction = delegate {
            // With no listener assigned the click does nothing; otherwise the listener receives
            // the kind stored for this slot, not a fixed value.
            if (onAccion != null) onAccion(botones[1]);
        };
        boton2.GetComponent<ReceptorEntrada>().onMouseDownAction = delegate {
            if (onAccion != null) onAccion(botones[2]);
        };  
    }


    /// <summary>
    /// MÉTODO usado para configurar el tipo de fondo y botón.
    /// </summary>
    public void Configura(Fondo opcFondo, Boton opcBoton1)
    {
        // The single button goes into slot 2, the one always drawn, and slot 1 gets botonNull; for
        // example Configura(sencillo, botonPause) shows the pause sprite on button 2.
        Configura(opcFondo, Boton.botonNull, opcBoton1);
    }

    public void Configura(Fondo opcFondo, Boton opcBoton1, Boton opcBoton2)
    {
        // Slots are stored before any sprite is set, so a click reports the new kinds even for
        // values that have no sprite case.
        botones[1] = opcBoton1;
        botones[2] = opcBoton2;

        //Revisamos el tipo de fondo que elegiremos:
        switch (opcFondo)
        {
            case Fondo.sencillo:
                fondo.GetComponent<tk2dSprite>().SetSprite("fondo_1_boton");

                //No aparece el boton 1.
                boton1.renderer.enabled = false;
                // With one background only button 2's sprite changes; opcBoton1 is stored but not
                // drawn.
                switch (opcBoton2)
                {
                    case Boton.botonPause:
                        boton2.GetComponent<tk2dSprite>().SetSprite("boton_pausa");
                        break;
                    case Boton.botonFullScreen:
                        boton2.GetComponent<tk2dSprite>().SetSprite("boton_full");
                        break;
                    case Boton.botonAudioOn:
                        boton2.GetComponent<tk2dSprite>().SetSprite("boton_sonido_on");
                        break;
                    case Boton.botonAudioOff:
                        boton2.GetComponent<tk2dSprite>().SetSprite("boton_sonido_off");
                        break;
                }
                break;
            case Fondo.doble:
                fondo.GetComponent<tk2dSprite>().SetSprite("fondo_2_botones");
                boton1.renderer.enabled = true;
                switch (opcBoton1)
                {
                    case Boton.botonPause:
                        boton1.GetComponent<tk2dSprite>().SetSprite("boton_pausa");
                        break;
                    case Boton.botonFullScreen:
                        boton1.GetComponent<tk2dSprite>().SetSprite("boton_full");
                        break;
                    case Boton.botonAudioOn:
                        boton1.GetComponent<tk2dSprite>().SetSprite("boton_sonido_on");
                        break;
                    case Boton.botonAudioOff:
                        boton1.GetComponent<tk2dSprite>().SetSprite("boton_sonido_off");
                        break;
                }
                switch (opcBoton2)
                {
                    case Boton.botonPause:
                        boton2.GetComponent<tk2dSprite>().SetSprite("boton_pausa");
                        break;
                    case Boton.botonFullScreen:
                        boton2.GetComponent<tk2dSprite>().SetSprite("boton_full");
                        break;
                    case Boton.botonAudioOn:
                        boton2.GetComponent<tk2dSprite>().SetSprite("boton_sonido_on");
                        break;
                    case Boton.botonAudioOff:
                        boton2.GetComponent<tk2dSprite>().SetSprite("boton_sonido_off");
                        break;
                }
                break;
        }
    }


    /// <summary>
    /// Intercambia el sonido entre ON y OFF.
    /// </summary>
    public void AudioIntercambia(){
        // Only slots holding an audio kind flip; for example doble with pause and audioOn becomes
        // pause and audioOff, and button 2 switches to the boton_sonido_off sprite.
        if (botones[1] == Boton.botonAudioOff || botones[1] == Boton.botonAudioOn){
            if (botones[1] == Boton.botonAudioOff){
                botones[1] = Boton.botonAudioOn;
                boton1.GetComponent<tk2dSprite>().SetSprite("boton_sonido_on");
            }
            else{
                botones[1] = Boton.botonAudioOff;
                boton1.GetComponent<tk2dSprite>().SetSprite("boton_sonido_off");
            }
        }
        if (botones[2] == Boton.botonAudioOn || botones[2] == Boton.botonAudioOff){
            if (botones[2] == Boton.botonAudioOff){
                botones[2] = Boton.botonAudioOn;
                boton2.GetComponent<tk2dSprite>().SetSprite("boton_sonido_on");
            }
            else{
                botones[2] = Boton.botonAudioOff;
                boton2.GetComponent<tk2dSprite>().SetSprite("boton_sonido_off");
            }
        }

    }

    public void AudioActivo(bool estado){
    }
    #endregion
}
