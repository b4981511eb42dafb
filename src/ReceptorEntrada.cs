/*
 * Relays Unity's mouse callbacks for this object to delegate fields that other code assigns. Each
 * handler checks for null first, so an unassigned action does nothing. Unity only sends these
 * callbacks when the object has a collider.
 */
using UnityEngine;

using ObleLor;

/**
 * Script que se encarga de lanzar los delegados en las entradas y salidas sobre el cursor
 */
public class ReceptorEntrada : MonoBehaviour
{
    public Delegado onMouseEnterAction;
    public Delegado onMouseDownAction;
    public Delegado onMouseUpAction;
    public Delegado onMouseExitAction;
    public Delegado onMouseOverAction;

    void OnMouseEnter()
    {
        if (onMouseEnterAction != null)
            onMouseEnterAction();
    }

    void OnMouseDown()
    {
        if (onMouseDownAction != null)
            onMouseDownAction();
    }

    void OnMouseExit()
    {
        if (onMouseExitAction != null)
            onMouseExitAction();
    }

    void OnMouseOver()
    {
        if (onMouseOverAction != null)
            onMouseOverAction();
    }

    void OnMouseUp()
    {
        if (onMouseUpAction != null)
            onMouseUpAction();
    }
}
