using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes the buttons under this object pressable or not.
/// </summary>
public class DesactivarInteractividadUI : MonoBehaviour {

	public void Activar( bool activar ){

		foreach( Button boton in GetComponentsInChildren<Button>() )
		{
			boton.interactable = activar;
		}
	}
}
