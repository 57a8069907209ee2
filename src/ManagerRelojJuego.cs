/*
 * Timer gauge. PlayAnimationIn slides the NGUI sprite in, and once the slide ends, Update fills it
 * from 0 to 1 over tiempoVida seconds. When it is full, or when TerminarConteo is called, it
 * slides back out and counting stops.
 */
using UnityEngine;

public class ManagerRelojJuego : MonoBehaviour
{

    #region Variables a referenciar
    public Transform posicionIN;
    public Transform posicionOUT;

    private UILabel label;
    private bool debeControlarTiempo;
    private UISprite sprite;
    private float tiempoTotal;
    
    private TweenTransform tweenTransformIN;

    private TweenTransform tweenTransformOUT;
    #endregion

    #region variables
    public float tiempoDuracion = 0.5f;
    #endregion

    #region funciones de unity

    void Start()
    {
        sprite = GetComponent<UISprite>();
    }

    public void PlayAnimationIn(float tiempoVida)
    {
        sprite.fillAmount = 0;
        tiempoTotal = tiempoVida;
        tweenTransformIN = TweenTransform.Begin(gameObject, tiempoDuracion, posicionOUT, posicionIN);
        tweenTransformIN.style = UITweener.Style.Once;

        // Counting starts only when the slide-in finishes.
        EventDelegate.Add(tweenTransformIN.onFinished, this.DebeControlarTiempo);
    }

    public void PlayAnimationOut()
    {
        // Requires PlayAnimationIn to have run first; removing the handler stops the in-tween's
        // finish from restarting the count.
        EventDelegate.Remove(tweenTransformIN.onFinished, this.DebeControlarTiempo);
        tweenTransformOUT = TweenTransform.Begin(gameObject, tiempoDuracion, posicionIN, posicionOUT);
        tweenTransformOUT.style = UITweener.Style.Once;
        debeControlarTiempo = false;
    }

    void Update()
    {
        if (debeControlarTiempo)
        {
            // Adds the share of the total time that passed this frame, so with tiempoVida 10 the
            // gauge fills in 10 s.
            sprite.fillAmount += Time.deltaTime / tiempoTotal;

            if (sprite.fillAmount >= 1)
            {
                sprite.fillAmount = 1;
                PlayAnimationOut();
            }
        }
    }

    public void DebeControlarTiempo()
    {
        debeControlarTiempo = true;
    }

    public void NoDebeControlarTiempo()
    {
        debeControlarTiempo = false;
    }

    public void TerminarConteo()
    {
        PlayAnimationOut();
    }

    public void DescontarTiempo(float tiempoPerdido)
    {
        if (debeControlarTiempo)
        {
            // Lowers the fill while counting, which delays the finish: with tiempoTotal 10 and
            // tiempoPerdido 2 the gauge drops by 0.2, two more seconds before it is full.
            sprite.fillAmount -= tiempoPerdido / tiempoTotal;
        }
    }


    #endregion
}
