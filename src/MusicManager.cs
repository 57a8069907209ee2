using UnityEngine;

/// <summary>
/// Plays the scene's music with fades, and keeps the global volume the player chose.
/// </summary>
public class MusicManager : MonoBehaviour {

	public AudioClip musicaNormal;
	public AudioClip musicaEmergencia;

	private string claveVolumen = "VOLUMEN";
	private AudioSource fuente;
	// Volumen al que va el fade y cuanto sube o baja por segundo
	private float volumenDestino;
	private float velocidadFade;

	void Start () {

		Fuente();
	}

	void Update () {

		if( fuente.volume != volumenDestino )
		{
			fuente.volume = Mathf.MoveTowards( fuente.volume, volumenDestino, velocidadFade * Time.deltaTime );

			// Al terminar un fade out la musica se detiene.
			if( fuente.volume <= 0 )
			{
				fuente.Stop();
			}
		}
	}

	/// <summary>
	/// The fades can be asked for before Start runs, so the source is looked up on first use.
	/// </summary>
	private AudioSource Fuente(){

		if( fuente == null )
		{
			fuente = GetComponent<AudioSource>();
			volumenDestino = fuente.volume;
		}
		return fuente;
	}

	public void PlayMusicaConFadeInGlobal( float duracion, bool loop ){

		Fuente().loop = loop;
		if( fuente.clip == null )
		{
			fuente.clip = musicaNormal;
		}
		fuente.volume = 0;
		fuente.Play();
		Fade( 1, duracion );
	}

	public void PlayMusicaConFadeOutGlobal( float duracion, bool loop = false ){

		Fuente().loop = loop;
		Fade( 0, duracion );
	}

	private void Fade( float destino, float duracion ){

		volumenDestino = destino;
		// Una duracion de 0 cambia el volumen en el proximo frame.
		velocidadFade = duracion > 0 ? 1 / duracion : float.MaxValue;
	}

	public void CambiarVolumenGlobal( float volumen ){

		AudioListener.volume = volumen;
	}

	public void GuardarVolumen(){

		PlayerPrefs.SetFloat( claveVolumen, AudioListener.volume );
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Switches between the normal and the emergency music, going on at the same volume.
	/// </summary>
	public void CambiarAudio( bool normal ){

		AudioClip nuevoClip = normal ? musicaNormal : musicaEmergencia;
		if( Fuente().clip != nuevoClip )
		{
			fuente.clip = nuevoClip;
			fuente.Play();
		}
	}
}
