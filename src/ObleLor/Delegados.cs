/*
 * Declares callback signatures: one with no arguments, plus one each for bool, GameObject,
 * HotSpot, int and string.
 */
using UnityEngine;

namespace ObleLor
{
	public delegate void Delegado();

	public delegate void DelegadoBool(bool valor);

	public delegate void DelegadoGO(GameObject valor);

	public delegate void DelegadoHotSpot(HotSpot valor);

	public delegate void DelegadoInt(int valor);

	public delegate void DelegadoString(string valor);
}
