using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Enabled, it fades the graphics of its object and children from desde to hasta over duracion,
/// and stays enabled; Reset plays it again and ResetReversa plays it backwards.
/// </summary>
public class FadeAlphaTweenUI : MonoBehaviour {

	public float desde = 0f;
	public float hasta = 1f;
	public float duracion = 1f;

	void OnEnable () {

		Reset();
	}

	public void Reset(){

		Fundir( desde, hasta );
	}

	public void ResetReversa(){

		Fundir( hasta, desde );
	}

	private void Fundir( float alphaInicial, float alphaFinal ){

		foreach( Graphic grafico in GetComponentsInChildren<Graphic>() )
		{
			grafico.CrossFadeAlpha( alphaInicial, 0f, true );
			grafico.CrossFadeAlpha( alphaFinal, duracion, true );
		}
	}
}
