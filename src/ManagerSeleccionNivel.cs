/*
 * Runs the level-select screen as a stage machine. Start finds the tagged menu and music manager
 * objects and fades music in. Escape, only while selecting, leads back to the main menu, and
 * CargarNivel is called with a scene name to start a level. Both paths fade music over
 * duracionFadeMusica/3, disable UI input and reverse the menu fade. They then Invoke the loader
 * after duracionFadeMusica/3.5, about 1.14 s with the default 4, just before the 1.33 s music fade
 * ends.
 */
using UnityEngine;

public class ManagerSeleccionNivel : MonoBehaviour {


	enum ETAPA_MENU_SELECCION{
		SELECCION_DE_NIVEL,
		CARGANDO_NUEVO_NIVEL,
		CARGANDO_MENU_PRINCIPAL,
		SALIENDO,
		FINAL
	}

	string nombreNivel;

	ETAPA_MENU_SELECCION etapa;
	MusicManager musicManager;
	FadeAlphaTweenUI fadeSeleccionNivel ;
	DesactivarInteractividadUI desactivarInteractividadUI;

	public float duracionFadeMusica = 4;

	// Use this for initialization
	void Start () {
		
		etapa = ETAPA_MENU_SELECCION.SELECCION_DE_NIVEL;
		
		GameObject menuSeleccionNivel = GameObject.FindGameObjectWithTag("MenuSeleccionNivel");
		
		fadeSeleccionNivel = menuSeleccionNivel.GetComponent<FadeAlphaTweenUI>();
		desactivarInteractividadUI = menuSeleccionNivel.GetComponent<DesactivarInteractividadUI>();

		musicManager = GameObject.FindGameObjectWithTag("MusicManager").GetComponent<MusicManager>();
		musicManager.PlayMusicaConFadeInGlobal( duracionFadeMusica,true);
	}
	
	// Update is called once per frame
	void Update () {
		
		// Limited to SELECCION_DE_NIVEL, so Escape only triggers one exit.
		if( etapa == ETAPA_MENU_SELECCION.SELECCION_DE_NIVEL && Input.GetKeyUp(KeyCode.Escape ) )
		{
			MostrarMenuDeSalida();
		}
		
	}


	public void MostrarMenuDeSalida(){

		nombreNivel = "MenuPrincipal";

		CambiarEstado( ETAPA_MENU_SELECCION.CARGANDO_MENU_PRINCIPAL );
	}
	
	public void SalirDelJuego(){
		
		CambiarEstado( ETAPA_MENU_SELECCION.SALIENDO );
		
	}



	void CambiarEstado( ETAPA_MENU_SELECCION nuevaEtapa ){
		
		switch( nuevaEtapa ){

		case ETAPA_MENU_SELECCION.SALIENDO:
			Application.Quit();
			break;
		case ETAPA_MENU_SELECCION.CARGANDO_NUEVO_NIVEL:
			PrepararCargaDeNuevoNivel();
			
			// CargarLevel and CargarScreen are invoked by name, using the nombreNivel set
			// beforehand.
			Invoke( "CargarLevel", ( duracionFadeMusica / 3.5f ) );

			break;


		case ETAPA_MENU_SELECCION.CARGANDO_MENU_PRINCIPAL:
			PrepararCargaDeNuevoNivel();
			
			Invoke( "CargarScreen", ( duracionFadeMusica / 3.5f ) );
			
			break;
	
		
		}
		
		// Overwrites the FINAL stage set by PrepararCargaDeNuevoNivel with the loading stage;
		// either way Update stops reacting to Escape.
		etapa = nuevaEtapa;
		
	}


	void PrepararCargaDeNuevoNivel(){


		musicManager.PlayMusicaConFadeOutGlobal( duracionFadeMusica/3,false);

		desactivarInteractividadUI.Activar( false );
		
		fadeSeleccionNivel.ResetReversa();

		etapa = ETAPA_MENU_SELECCION.FINAL;

	}

	public void CargarNivel( string nombreNivelACargar ){

		nombreNivel =nombreNivelACargar;

		CambiarEstado( ETAPA_MENU_SELECCION.CARGANDO_NUEVO_NIVEL);
	}

	void CargarLevel(){
		SMGameEnvironment.Instance.SceneManager.LoadLevel(nombreNivel, "SMFadeTransition");
		
	}

	void CargarScreen(){
		
		SMGameEnvironment.Instance.SceneManager.LoadScreen(nombreNivel, "SMFadeTransition");
		
	}

	void CargarNivelSinAnimacion(){
		Application.LoadLevel( nombreNivel );
	}


}
