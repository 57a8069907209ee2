using UnityEngine;

/// <summary>
/// The player's money, shown on this object's label.
/// </summary>
public class Puntaje : MonoBehaviour {

	private decimal puntaje;

	public void ActualizarPuntaje( decimal puntajeAModificar ){

		puntaje += puntajeAModificar;
		GetComponent<UILabel>().text = puntaje.ToString();
	}
}
