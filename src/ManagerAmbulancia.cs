using UnityEngine;

/// <summary>
/// The ambulance: who may drive it, its sounds and siren, and its water for putting fires out.
/// </summary>
public class ManagerAmbulancia : MonoBehaviour {

	public AudioClip clipArranque;
	public AudioClip clipRing;
	public AudioClip clipMonedas;
	public AudioSource sirena;
	public GameObject agua;
	public Puntaje puntaje;
	/// <summary>
	/// Money paid into puntaje for each building saved.
	/// </summary>
	public int recompensa = 100;
	public float alcanceAgua = 12f;

	private CarControl control;
	private Transform edificio;
	private string tagCamaraSecundaria = "CamaraSecundaria";

	/// <summary>
	/// Other managers call in from their own Start, so CarControl is looked up on demand.
	/// </summary>
	private CarControl Control(){

		if( control == null )
		{
			control = GetComponent<CarControl>();
		}
		return control;
	}

	public void SePuedeControlar( bool puede ){

		Control().enabled = puede;
		if( !puede )
		{
			control.Detener();
		}
	}

	public void SePuedeControlarSinMovimiento( bool puede ){

		Control().Detener();
		SePuedeControlar( puede );
	}

	public void PlaySoundArranque(){

		GetComponent<AudioSource>().PlayOneShot( clipArranque );
	}

	public void PlaySoundArranqueDelay( float tiempo ){

		Invoke( "PlaySoundArranque", tiempo );
	}

	public void PlaySoundRing(){

		GetComponent<AudioSource>().PlayOneShot( clipRing );
	}

	public void PlayMonedas(){

		GetComponent<AudioSource>().PlayOneShot( clipMonedas );
	}

	public void ActivarSirena( bool activar ){

		if( activar )
		{
			sirena.loop = true;
			sirena.Play();
		}else{
			sirena.Stop();
		}
	}

	/// <summary>
	/// Stops and locks the ambulance, turns it to the building and sends the secondary camera in.
	/// </summary>
	public void PreparandoParaApagarIncendio( Transform edificioIncendiandose ){

		SePuedeControlarSinMovimiento( false );
		edificio = edificioIncendiandose;
		transform.LookAt( new Vector3( edificio.position.x, transform.position.y, edificio.position.z ) );
		GameObject.FindGameObjectWithTag( tagCamaraSecundaria ).GetComponent<ControlCamaraSecundaria>().AnimarInCamara();
	}

	public void ActivarAgua(){

		agua.SetActive( true );
	}

	public void DesactivarAgua(){

		agua.SetActive( false );
	}

	public bool GolpeandoAlEdificioConAgua {
		get {
			return agua.activeSelf && edificio != null && Vector3.Distance( transform.position, edificio.position ) <= alcanceAgua;
		}
	}

	public void RecibiendoDineroPorSalvarEdificio(){

		puntaje.ActualizarPuntaje( recompensa );
	}

	public void TerminoLaTarea(){

		edificio = null;
		SePuedeControlar( true );
	}
}
