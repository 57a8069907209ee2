using UnityEngine;

/// <summary>
/// The tutorials' message panel: it slides in and out, writes each message letter by letter, counts
/// the presses of its button, and animates the masks that highlight parts of the screen.
/// </summary>
public class MensajesTutorial : MonoBehaviour {

	/// <summary>
	/// Index into mascaras.
	/// </summary>
	public enum NRO_ANIMACION { MOSTRANDO_RELOJ, MOSTRANDO_RADAR, MOSTRANDO_REINICIAR, MOSTRANDO_ACELERADOR_FRENO }

	public Transform posicionIn;
	public Transform posicionOut;
	public UILabel label;
	public float duracionAnimacion = 0.5f;
	public float letrasPorSegundo = 40f;
	public GameObject[] mascaras;
	public float duracionAnimacionTextura = 1f;
	public UISprite spriteTablet;
	public UISprite spriteRectangular;

	private string mensaje = string.Empty;
	private float letras;
	private bool presiono;
	private TweenAlpha animacionTextura;
	private GameObject mascaraSaliendo;

	void Update () {

		// Escribo el mensaje letra por letra
		if( letras < mensaje.Length )
		{
			letras += letrasPorSegundo * Time.deltaTime;
			label.text = mensaje.Substring( 0, Mathf.Min( mensaje.Length, (int)letras ) );
		}

		// La mascara que se fue se oculta al terminar su animacion
		if( mascaraSaliendo != null && FinalizoAnimacionTextura() )
		{
			mascaraSaliendo.SetActive( false );
			mascaraSaliendo = null;
		}
	}

	public void MostrarPanel(){

		TweenTransform.Begin( gameObject, duracionAnimacion, posicionOut, posicionIn );
	}

	public void QuitarPanel(){

		TweenTransform.Begin( gameObject, duracionAnimacion, posicionIn, posicionOut );
	}

	/// <summary>
	/// Starts writing texto; a press not yet read belongs to the previous message and is dropped.
	/// </summary>
	public void EnviarMensaje( string texto ){

		mensaje = texto;
		letras = 0;
		presiono = false;
		label.text = string.Empty;
	}

	/// <summary>
	/// True when the panel is not sliding and the whole message is written.
	/// </summary>
	public bool FinalizoAnimacion(){

		TweenTransform animacionPanel = GetComponent<TweenTransform>();
		return ( animacionPanel == null || !animacionPanel.enabled ) && letras >= mensaje.Length;
	}

	/// <summary>
	/// The panel's button calls this.
	/// </summary>
	public void PresionarBoton(){

		presiono = true;
	}

	/// <summary>
	/// True once for each press of the button.
	/// </summary>
	public bool PresionoBoton(){

		bool presionado = presiono;
		presiono = false;
		return presionado;
	}

	public void Animar( NRO_ANIMACION nro ){

		GameObject mascara = mascaras[ (int)nro ];
		if( mascara == mascaraSaliendo )
		{
			mascaraSaliendo = null;
		}
		mascara.SetActive( true );
		mascara.GetComponent<UIWidget>().alpha = 0;
		animacionTextura = TweenAlpha.Begin( mascara, duracionAnimacionTextura, 1 );
	}

	public void QuitarAnimacion( NRO_ANIMACION nro ){

		mascaraSaliendo = mascaras[ (int)nro ];
		animacionTextura = TweenAlpha.Begin( mascaraSaliendo, duracionAnimacionTextura, 0 );
	}

	public bool FinalizoAnimacionTextura(){

		return animacionTextura == null || !animacionTextura.enabled;
	}

	public void ActivarTabletSprite( bool mostrar, string nombreSprite, bool animar ){

		MostrarSprite( spriteTablet, mostrar, nombreSprite, animar );
	}

	public void ActivarSpriteRectangular( bool mostrar, string nombreSprite, bool animar ){

		MostrarSprite( spriteRectangular, mostrar, nombreSprite, animar );
	}

	private void MostrarSprite( UISprite sprite, bool mostrar, string nombreSprite, bool animar ){

		sprite.spriteName = nombreSprite;
		sprite.gameObject.SetActive( mostrar );
		sprite.alpha = animar ? 0 : 1;
		if( mostrar && animar )
		{
			TweenAlpha.Begin( sprite.gameObject, duracionAnimacion, 1 );
		}
	}
}
