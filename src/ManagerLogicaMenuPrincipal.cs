/*
 * Main-menu logic. On start it restores the volume slider from PlayerPrefs, or from the current
 * listener volume, applies it through MusicManager and fades the music in. The buttons fade the
 * music out and change scene through the SMGameEnvironment scene manager with the SMFadeTransition
 * effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManagerLogicaMenuPrincipal : MonoBehaviour 
{

    string claveVolumen = "VOLUMEN";
    string claveTutorial = "JUGO_TUTORIAL";
    private string nombreNivel;

    public MusicManager musicManager;
    public Slider sliderVolumen;


	private int jugoTutorial;
    private bool cargando;

	public float duracionFadeMusica = 4.0f;
    

    void Start()
    {
        cargando = false;
        jugoTutorial = 0;


		if(PlayerPrefs.HasKey(claveTutorial))
		{
			jugoTutorial = 1;
		}
        
        if (PlayerPrefs.HasKey(claveVolumen))
		{
			sliderVolumen.value =  PlayerPrefs.GetFloat(claveVolumen);
		}
		else
		{
			sliderVolumen.value = AudioListener.volume;
		}

        musicManager.CambiarVolumenGlobal(sliderVolumen.value);

		// With the default of 4 s, the fade-in lasts 16 s.
		musicManager.PlayMusicaConFadeInGlobal(duracionFadeMusica * 4.0f,true);
        
    }

    public void SalirDePausa()
    {
        musicManager.GuardarVolumen();
    }

    public void CargarTutorial()
    {		
		// By default the fade-out takes 4 / 3 ≈ 1.33 s, and the load is scheduled after the same
		// delay, so the music ends as the scene changes.
		musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica / 3.0f,false);
        nombreNivel = "Tutorial";
        // cargando stops repeated presses from scheduling more loads, though each press still
        // restarts the fade.
        if (!cargando)
        {
            Invoke("CargarLevel", duracionFadeMusica / 3.0f);
            cargando = true;
        }
    }

    public void CargarNivel()
    {
		musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica / 3.0f,false);
        nombreNivel = "LevelSelect";
        // Unlike the tutorial path, this loads at once, without waiting for the fade-out.
        CargarScreen();
    }

    public void CambiarVolumen()
    {
        musicManager.CambiarVolumenGlobal(sliderVolumen.value);
    }

    public void GuardarVolumen()
    {
        musicManager.GuardarVolumen();
    }

    public void OnGameCloseMessage()
    {
        Application.Quit();
    }

    public void PlayMusicFadeOut()
    {
        musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica / 3.0f, false);
    }

    void CargarScreen()
    {
        SMGameEnvironment.Instance.SceneManager.LoadScreen(nombreNivel, "SMFadeTransition");
    }

    void CargarLevel()
    {
        SMGameEnvironment.Instance.SceneManager.LoadLevel(nombreNivel, "SMFadeTransition");
    }

    void CargarNivelSinAnimacion()
    {
        Application.LoadLevel(nombreNivel);
    }
}
