/*
 * Drives the main menu. Start restores the saved volume, or the current AudioListener volume, and
 * applies it to the music manager. It then fades music in over four times duracionFadeMusica.
 * Buttons fade the music out and load either the tutorial, when it has not been played, or the
 * level-select screen. Whether the tutorial was played depends only on the JUGO_TUTORIAL key
 * existing, not on its value.
 */
using UnityEngine;

public class ManagerMenuPrincipal : MonoBehaviour {

	public UICamera camaraNGUI;
	
	private string nombreNivel;
	public MusicManager musicManager;
	public float duracionFadeMusica = 4;
	private string claveVolumen = "VOLUMEN";
	public UIProgressBar sliderVolumen;
	private string claveTutorial = "JUGO_TUTORIAL";
	private int jugoTutorial;

	private bool cargando;

	// Use this for initialization
	void Start () {

		cargando = false;
		
		jugoTutorial=0;
		
		if( PlayerPrefs.HasKey(claveTutorial) )
		{
			jugoTutorial=1;
		}
		
		if( PlayerPrefs.HasKey(claveVolumen) )
		{
			sliderVolumen.value = PlayerPrefs.GetFloat(claveVolumen);
		}else{
			sliderVolumen.value =  AudioListener.volume;
		}
		
		musicManager.CambiarVolumenGlobal( sliderVolumen.value );
		musicManager.PlayMusicaConFadeInGlobal( duracionFadeMusica*4, true);
		
		camaraNGUI.useMouse = false;
		
	}
	
	public void SalirDePausa(){
		
		
		musicManager.GuardarVolumen();
		
		
	}
	
	public void CargarTutorial(){
		
		musicManager.PlayMusicaConFadeOutGlobal( duracionFadeMusica / 3, false );
		nombreNivel = "Tutorial";
		
		// cargando keeps repeated clicks from scheduling several loads, though the music fade
		// restarts on each call.
		if( !cargando ){ 

			Invoke( "CargarLevel", ( duracionFadeMusica / 3 ) );
			cargando = true;
		}
		
	}


	/// <summary>
	/// LevelSelect loads immediately, without waiting for the fade, unlike the tutorial path which
	/// waits duracionFadeMusica/3.
	/// </summary>
	public void CargarNivel(){

		
		if( jugoTutorial == 0 )
		{
			CargarTutorial();
		}else{

			musicManager.PlayMusicaConFadeOutGlobal( duracionFadeMusica / 3, false );
			nombreNivel = "LevelSelect";
			CargarScreen();
		}
		
		
	}
	
	public void CambiarVolumen(){
		
		musicManager.CambiarVolumenGlobal( sliderVolumen.value );
	}
	
	public void GuardarVolumen(){
		
		musicManager.GuardarVolumen();
		
	}
	
	public void OnGameCloseMessage(){
		
		Application.Quit();
	}
	
	public void PlayMusicFadeOut(){
		
		musicManager.PlayMusicaConFadeOutGlobal( duracionFadeMusica / 3, false );
	}




	private void CargarScreen(){
		
		SMGameEnvironment.Instance.SceneManager.LoadScreen(nombreNivel, "SMFadeTransition");
		
	}
	private void CargarLevel(){
		SMGameEnvironment.Instance.SceneManager.LoadLevel(nombreNivel, "SMFadeTransition");
		
	}

	private void CargarNivelSinAnimacion(){
		Application.LoadLevel( nombreNivel );
	}
}
