/*
 * Shows a timed on-screen notice made of a uGUI image and text, faded by two FadeAlphaTweenUI
 * components. PlayAnimation sets the text, starts the fade-in and schedules PlayAnimationOut after
 * tiempoEnPantalla seconds. etapa records which fade is current, so Activar can pause or resume
 * that one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ManagerAvisosJuego : MonoBehaviour
{

    enum ETAPA_AVISO
    {
        ANIM_IN,
        ANIM_OUT,
        NADA
    };

    #region variables

    ETAPA_AVISO etapa;
    Image imagen;
    Text texto;
    public float tiempoDuracion = 0.5f;
    public float tiempoEnPantalla = 5.0f;

    #endregion



	#region 

    FadeAlphaTweenUI fadeIn;
    FadeAlphaTweenUI fadeOut;

    void Start()
    {
        etapa = ETAPA_AVISO.NADA;
        imagen = GetComponent<Image>();
        texto = GetComponentInChildren<Text>();
        // Hides the image and text almost at once, so nothing shows before the first notice.
        imagen.CrossFadeAlpha(0.0f, 0.01f, false);
        texto.CrossFadeAlpha(0.0f, 0.01f, false);
	    FadeAlphaTweenUI[] fadeArray = GetComponents<FadeAlphaTweenUI>();
	    // Relies on component order: the first FadeAlphaTweenUI is the fade-in and the second is
	    // the fade-out.
	    fadeIn = fadeArray[0];
        fadeOut = fadeArray[1];
        fadeIn.enabled = false;
        fadeOut.enabled = false;
    }

    public void PlayAnimation(string textoAMostrar)
    {
		if(etapa != ETAPA_AVISO.ANIM_IN) // No esta entrando
		{
			etapa = ETAPA_AVISO.ANIM_IN;
			texto.text = textoAMostrar;

			// Reset restarts a fade that already ran; enabling starts it the first time.
			if(fadeIn.enabled)
			{
				fadeIn.Reset();
			}
			else
			{
				fadeIn.enabled = true;
			}

            Invoke("PlayAnimationOut", tiempoEnPantalla);
		}
		else // Se puede interrumpir
		{
			CancelInvoke("PlayAnimationOut");
			etapa = ETAPA_AVISO.ANIM_IN;
			texto.text = textoAMostrar;
			
			if(fadeIn.enabled)
			{
                fadeIn.Reset();
			}
			else
			{
                fadeIn.enabled = true;
			}
            
            Invoke("PlayAnimationOut", tiempoEnPantalla);
		}
    }

    private void PlayAnimationOut()
    {
        // Guards against starting the fade-out again while it is already the current stage.
        if (etapa != ETAPA_AVISO.ANIM_OUT)
        {
            etapa = ETAPA_AVISO.ANIM_OUT;

            if (fadeOut.enabled)
            {
                fadeOut.Reset();
            }
            else
            {
                fadeOut.enabled = true;
            }
        }
    }

	#endregion

	#region funciones
	
    /// <summary>
    /// In the NADA stage no tween is touched.
    /// </summary>
    public void Activar(bool activar)
    {
        switch (etapa)
        {
		case ETAPA_AVISO.ANIM_IN:
			fadeIn.enabled = activar;
			break;
		case ETAPA_AVISO.ANIM_OUT:
			fadeOut.enabled = activar;
			break;
		}
    }

	#endregion

}
