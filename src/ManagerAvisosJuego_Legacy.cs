/*
 * Older NGUI version of the notice. It slides the object from posicionOUT to posicionIN with a
 * TweenTransform. When that tween finishes, it starts the slide back, delayed by tiempoEnPantalla,
 * so the text stays on screen for that long.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class ManagerAvisosJuego_Legacy : MonoBehaviour
{
	public enum ETAPA_AVISO
	{
		ANIM_IN,
		ANIM_OUT,
		NADA
	};
	
	#region Variables a referenciar
	public Transform posicionIN;
	public Transform posicionOUT;
	
	private UILabel label;
	
	private TweenTransform tweenTransformIN;
	
	private TweenTransform tweenTransformOUT;
	
	private ETAPA_AVISO etapa;
	
	#endregion
	
	#region variables
	public float tiempoDuracion = 0.5f;
	public float tiempoEnPantalla = 5.0f;
	#endregion
	
	#region funciones de unity
	
	void Start()
	{
		label = GetComponentInChildren<UILabel> ();
		etapa = ETAPA_AVISO.NADA;
	}
	
	#endregion
	
	#region funciones
	
	public void PlayAnimation(string texto)
	{
		
		
		// A notice that arrives while one is sliding in is dropped; once etapa is ANIM_OUT, a new
		// one is accepted.
		if(etapa != ETAPA_AVISO.ANIM_IN)
		{

			etapa = ETAPA_AVISO.ANIM_IN;
			tweenTransformIN = TweenTransform.Begin(gameObject,tiempoDuracion,posicionOUT,posicionIN);
			tweenTransformIN.style = UITweener.Style.Once;
			
			EventDelegate.Add(tweenTransformIN.onFinished, this.PlayAnimationOut);
			
			label.text = texto;
			tweenTransformIN.delay = 0.0f;
		}
		
	}
	
	public void PlayAnimationOut()
	{
		
	    if (etapa != ETAPA_AVISO.ANIM_OUT)
	    {
	          etapa = ETAPA_AVISO.ANIM_OUT;
	          // Removing the handler keeps the in-tween's finish from calling this method again.
	          EventDelegate.Remove(tweenTransformIN.onFinished, this.PlayAnimationOut);
			tweenTransformOUT = TweenTransform.Begin (gameObject, tiempoDuracion, posicionIN, posicionOUT);
			tweenTransformOUT.delay = tiempoEnPantalla;
			tweenTransformOUT.style = UITweener.Style.Once;
	    }

		
	}
	
	/// <summary>
	/// Needs PlayAnimation to have run, so that the current stage's tween exists.
	/// </summary>
	public void Activar(bool activar)
	{
		switch (etapa)
		{
	case ETAPA_AVISO.ANIM_IN:
		tweenTransformIN.enabled = activar;
		break;
	case ETAPA_AVISO.ANIM_OUT:
		tweenTransformOUT.enabled = activar;
		break;
		}
	}
	
	#endregion
}
