/// <summary>
/// Callback signature that receives the BotonesSuperiores.Boton value of the pressed button.
/// </summary>
public delegate void DelegadoBoton(BotonesSuperiores.Boton boton);
