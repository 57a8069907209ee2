/*
 * Runs one level as a small stage machine: presentation, play, pause and end-of-level summary.
 * Start freezes traffic, pedestrians, the clock and the ambulance, and builds the per-level
 * PlayerPrefs keys. UI callbacks such as IniciarJuego, MostrarMenuPausa, SacarPausa and
 * MostrarResumenNivel all go through CambiarEstado, which switches the entities on or off and
 * slides the NGUI panels. Update calls ProcesarEstado every frame; in the summary stage it fills
 * the progress bar, awards up to three stars, saves progress and sets the advance button's sprite.
 * Scene changes fade the music out and use Invoke to load once a third of duracionFadeSonido has
 * passed.
 */
using UnityEngine;
using UnitySteer.Behaviors;

public class ManagerJuego : MonoBehaviour {

	/// <summary>
	/// SUBIENDO_ENFERMO and BAJANDO_ENFERMO have no case in CambiarEstado or ProcesarEstado, so
	/// entering them only records the stage.
	/// </summary>
	private enum ETAPA_JUEGO {

		PRESENTACION,
		EN_JUEGO,
		EN_PAUSA,
		MOSTRANDO_RESUMEN,
		SUBIENDO_ENFERMO,
		BAJANDO_ENFERMO
	}

	private CarControl controlAmbulancia;
	private ManagerAmbulancia managerAmbulancia;
	public GameObject ambulanciaJugador;
	public Camera camaraPrincipal;
	public Camera camaraSecundaria;
	public MusicManager managerMusica;
	public UICamera camaraNGUI; 
	public Manager_Peatones managerPeatones;

	private string tagCamaraPrincipal = "MainCamera";
	private string tagCamaraSecundaria = "CamaraSecundaria";

	public GameObject panelPresentacionInicial;
	private GameObject[] vehiculos;
	private GameObject[] caminantes;
	public ManagerRelojJuego managerReloj;

	public UIPanel panelPausa;

	/// <summary>
	/// CambiarEstado reads this as the stage being left before overwriting it. Panel tweens
	/// therefore only play on EN_JUEGO to EN_PAUSA, EN_PAUSA to EN_JUEGO and EN_JUEGO to
	/// MOSTRANDO_RESUMEN.
	/// </summary>
	private ETAPA_JUEGO etapa = ETAPA_JUEGO.PRESENTACION;
	public Puntaje puntaje;

	public Transform posicionInPausa;
	public Transform posicionOutPausa;
	public Transform posicionOutGUI;
	public UIPanel panelIzq;
	public UIPanel panelDer;

	private TweenTransform tweenEventDelegate;
	public UIPanel panelResumen;
	public UIPanel panelResumenSecundario;
	public float duracionFadeSonido = 5f;
	public float duracionAnimacionPausa = 0.7f;
	private bool mostrandoResumen;
	/// <summary>
	/// Kept as float so that enfermosSalvados/enfermosTotales in ProcesarResumen yields a fraction
	/// rather than an integer division.
	/// </summary>
	private float enfermosSalvados;
	private float enfermosTotales;
	public UIProgressBar sliderResumen;
	public GameObject[] estrellasNGUI;
	public GameObject sistemaParticulasSliderResumen;
	public UIButton botonAvanzar;

	/// <summary>
	/// One flag per bar threshold (0.3, 0.6, 0.9), so each star is granted once even though
	/// ProcesarResumen runs every frame.
	/// </summary>
	private bool[] estrellas = new bool[3];
	private int cantEstrellas;
	public int nroDeEstrellasParaGanarNivel = 1;
	public UILabel labelEstrellasNecesarias;

	public ManagerAvisosJuego_Legacy avisos;

	/// <summary>
	/// Start appends a level number to these prefixes. With loaded level 3 the keys become
	/// "_NIVEL_SUPERADO3", "_CANT_ESTRELLAS3" and "ESTA_BLOQUEADO4", the same formats
	/// ManagerNiveles reads.
	/// </summary>
	private string claveNivelSuperado = "_NIVEL_SUPERADO";
	private string claveCantEstrellas = "_CANT_ESTRELLAS";
	private string claveCantNiveles = "CANT_NIVELES";
	private string  claveNivelBloqueadoSiguiente = "ESTA_BLOQUEADO";

	private string nombreNivel;

	public GameObject panelAvisoInicial;
	TweenTransform transf;

	public UILabel labelEnfermosGUI;

	public TweenTransform[] tweenInicialPanelDer;
	public TweenTransform[] tweenInicialPanelIzq;

	public string nombreSpriteEnfermoLlamando = "EnfermoLlamado";
	public string nombreSpriteEnfermoPerdido = "EnfermoPerdido";
	public string nombreSpriteEnfermoSalvado = "EnfermoSalvado";
	public string nombreSpriteEnfermoNecesarioSalvar = "EnfermoNecesarioSalvar";

	private int enfermosNecesariosSalvar;
	private int cantidadDeNiveles;
	private int nroNivelActual;

	private IAS_Handler ias_handler;
	private ControlCamaraSecundaria controlCamaraSecundaria;

	// Use this for initialization
	void Start () {

		// CANT_NIVELES is written by ManagerNiveles.Start. Without it the count defaults to 1, so
		// in AvanzarDeEscena any passed level with build index 1 or more counts as the last one.
		if( PlayerPrefs.HasKey( claveCantNiveles ) )
		{

			cantidadDeNiveles = PlayerPrefs.GetInt( claveCantNiveles );

		}else{

			cantidadDeNiveles = 1;

		}


		// Build index of the scene, compared against cantidadDeNiveles in AvanzarDeEscena.
		nroNivelActual = Application.loadedLevel;
		claveNivelBloqueadoSiguiente +=  ( nroNivelActual + 1 ).ToString();
		claveCantEstrellas  += Application.loadedLevel.ToString();
		claveNivelSuperado += Application.loadedLevel.ToString();
		cantEstrellas = 0;

		mostrandoResumen =false;

		etapa =  ETAPA_JUEGO.PRESENTACION;
		managerAmbulancia = ambulanciaJugador.GetComponent<ManagerAmbulancia>();
		vehiculos = GameObject.FindGameObjectsWithTag("Vehiculo");
		caminantes = GameObject.FindGameObjectsWithTag("Caminante");
		// Everything stays frozen until IniciarJuego.
		LasEntidadesSeMueven( false );
		managerAmbulancia.SePuedeControlar( false );
		managerPeatones.enabled = false;
		managerReloj.enabled =false;
		managerMusica.PlayMusicaConFadeInGlobal( duracionFadeSonido, true );

		tweenInicialPanelDer = panelDer.gameObject.GetComponentsInChildren< TweenTransform>();
		tweenInicialPanelIzq = panelIzq.gameObject.GetComponentsInChildren< TweenTransform>();


		camaraNGUI.useMouse = false;

		// IAS_Handler sits on the summary panel's own GameObject, so deactivating it also hides
		// the panel. ComenzarProcesadoResumen turns it back on.
		panelResumen.gameObject.SetActive( true );
		ias_handler = panelResumen.gameObject.GetComponent<IAS_Handler>();
		if( ias_handler )
		{

			ias_handler.gameObject.SetActive( false );

		}

		panelResumen.gameObject.SetActive( false );


		controlCamaraSecundaria= camaraSecundaria.GetComponent<ControlCamaraSecundaria>();
		// The secondary camera follows the player's ambulance.
		controlCamaraSecundaria.transformAmbulancia=  managerAmbulancia.gameObject.transform;


	}

	
	// Update is called once per frame
	void Update () {

		ProcesarEstado();

		if(  etapa == ETAPA_JUEGO.EN_JUEGO && Input.GetKeyUp(KeyCode.Escape ) )
		{
			MostrarMenuPausa();
		}

	}

	public void MostrarMenuPausa(){

		CambiarEstado( ETAPA_JUEGO.EN_PAUSA );


	}

	public void SacarPausa(){

		CambiarEstado( ETAPA_JUEGO.EN_JUEGO );

	}

	/// <summary>
	/// Save flushes pending PlayerPrefs writes before the application exits.
	/// </summary>
	public void SalirDelJuego(){
	
		PlayerPrefs.Save();
		Application.Quit();

	}

	/// <summary>
	/// Called while in PRESENTACION, so CambiarEstado plays no panel tweens here. Its EN_JUEGO case
	/// then also gives full control and starts the clock.
	/// </summary>
	public void IniciarJuego(){


		managerAmbulancia.SePuedeControlarSinMovimiento( true );
		LasEntidadesSeMueven( true );
		managerPeatones.enabled = true;
		Destroy( panelPresentacionInicial );

		CambiarEstado( ETAPA_JUEGO.EN_JUEGO );

	}


	public void HacerArrancarAmbulancia(){


		managerAmbulancia.PlaySoundArranque();

	}




	/// <summary>
	/// Tags are queried again on each call, so objects that appeared or vanished since Start are
	/// handled. Every "Vehiculo" must carry SteerForPathSimplified and AutonomousVehicle. Every
	/// "Caminante" must carry SteerForPathSimplified and Biped.
	/// </summary>
	private void LasEntidadesSeMueven( bool seMueven ){

		vehiculos = GameObject.FindGameObjectsWithTag("Vehiculo");
		caminantes = GameObject.FindGameObjectsWithTag("Caminante");

		for (int i = 0; i < vehiculos.Length; i++) {
			vehiculos [i].GetComponent<SteerForPathSimplified> ().enabled = seMueven;
			vehiculos [i].GetComponent<AutonomousVehicle> ().enabled = seMueven;
		}
		for (int i = 0; i < caminantes.Length; i++) {
			caminantes [i].GetComponent<SteerForPathSimplified> ().enabled = seMueven;
			caminantes [i].GetComponent<Biped> ().enabled = seMueven;
		}

	}


	/// <summary>
	/// Only EN_JUEGO and MOSTRANDO_RESUMEN have per-frame work. The summary only animates after
	/// ComenzarProcesadoResumen sets mostrandoResumen.
	/// </summary>
	void ProcesarEstado(){
	
		switch( etapa  ){
		
			case ETAPA_JUEGO.EN_JUEGO:

				if(  Input.GetKeyUp(KeyCode.Escape ) )
				{
					MostrarMenuPausa();

				}
		
			break;

			case ETAPA_JUEGO.MOSTRANDO_RESUMEN:
			if( mostrandoResumen ){

				ProcesarResumen();

			}

			break;
		


			
		}
		
	}

	/// <summary>
	/// Applies the effects of entering nuevaEtapa, choosing tweens by the old etapa. etapa is
	/// assigned only at the end so those checks still see the previous stage.
	/// </summary>
	private void CambiarEstado( ETAPA_JUEGO nuevaEtapa ){
	
		switch( nuevaEtapa ){
		case ETAPA_JUEGO.EN_PAUSA:

				LasEntidadesSeMueven( false );
				managerAmbulancia.SePuedeControlar( false );
				managerPeatones.Activar( false );
				managerReloj.enabled =false;

				if( etapa == ETAPA_JUEGO.EN_JUEGO )
				{
			
					// The pause panel moves from posicionInPausa to posicionOutPausa. The side
					// panels move to posicionOutGUI in duracionAnimacionPausa/1.5, about 0.47 s
					// with the default 0.7.
					TweenTransform finalTween = TweenTransform.Begin( panelPausa.gameObject, duracionAnimacionPausa, posicionInPausa );
					finalTween.from = posicionInPausa;
					finalTween.to = posicionOutPausa;


					TweenTransform finalTween2 = TweenTransform.Begin(  panelDer.gameObject , duracionAnimacionPausa/1.5f, posicionInPausa);
					finalTween2.from = posicionInPausa;
					finalTween2.to = posicionOutGUI;


					finalTween2 = TweenTransform.Begin(  panelIzq.gameObject, duracionAnimacionPausa/1.5f, posicionInPausa);
					finalTween2.from = posicionInPausa;
					finalTween2.to = posicionOutGUI;

				}

		break;

		case ETAPA_JUEGO.EN_JUEGO:

				LasEntidadesSeMueven( true );
				managerAmbulancia.SePuedeControlar( true );
				managerPeatones.Activar( true );
				managerReloj.enabled =true;

				if( etapa == ETAPA_JUEGO.EN_PAUSA )
				{
					
					// Mirror of the pause tweens: the pause panel goes back to posicionInPausa and
					// the side panels return from posicionOutGUI to posicionOutPausa.
					TweenTransform finalTween = TweenTransform.Begin( panelPausa.gameObject, duracionAnimacionPausa, posicionOutPausa );
					finalTween.from = posicionOutPausa;
					finalTween.to = posicionInPausa;

					TweenTransform finalTween2 = TweenTransform.Begin(  panelDer.gameObject, duracionAnimacionPausa/1.5f, posicionOutGUI);
					finalTween2.from = posicionOutGUI;
					finalTween2.to = posicionOutPausa;
					
					
					finalTween2 = TweenTransform.Begin(  panelIzq.gameObject, duracionAnimacionPausa / 1.5f, posicionOutGUI);
					finalTween2.from = posicionOutGUI;
					finalTween2.to = posicionOutPausa;
					
				}


		break;

			case ETAPA_JUEGO.MOSTRANDO_RESUMEN:
				panelResumen.gameObject.SetActive( true );

				LasEntidadesSeMueven( false );
				managerAmbulancia.SePuedeControlar( false );
				managerPeatones.Activar( false );
				managerReloj.enabled =false;

				if( etapa == ETAPA_JUEGO.EN_JUEGO )
				{
				
					labelEstrellasNecesarias.text = CadenaMensajes.estrellasNecesarias + enfermosNecesariosSalvar.ToString();
				
			
					// The tween is kept in a field so ComenzarResumen can detach itself from it.
					// The side panels leave in half the duration, 0.35 s by default.
					tweenEventDelegate = TweenTransform.Begin( panelResumen.gameObject, duracionAnimacionPausa, posicionInPausa );
					tweenEventDelegate.from = posicionInPausa;
					tweenEventDelegate.to = posicionOutPausa;
			
			
					TweenTransform finalTween2 = TweenTransform.Begin(  panelDer.gameObject, duracionAnimacionPausa/2, posicionInPausa);
					finalTween2.from = posicionInPausa;
					finalTween2.to = posicionOutGUI;
			
			
					finalTween2 = TweenTransform.Begin(  panelIzq.gameObject, duracionAnimacionPausa/2, posicionInPausa);
					finalTween2.from = posicionInPausa;
					finalTween2.to = posicionOutGUI;
			
					// ComenzarResumen runs when the summary panel finishes sliding in.
					EventDelegate.Add( tweenEventDelegate.onFinished, new EventDelegate.Callback( ComenzarResumen ) );
			
				}


				break;

		}

		etapa = nuevaEtapa;

	}

	public void PlayCutsceneSubiendoEnfermo(){

		CambiarEstado(  ETAPA_JUEGO.SUBIENDO_ENFERMO);

	}

	public void PlayCutsceneBajandoEnfermo(){
	
		CambiarEstado(  ETAPA_JUEGO.BAJANDO_ENFERMO);
	
	}

	public void TerminoDeBajarEnfermo(){

		CambiarEstado( ETAPA_JUEGO.EN_JUEGO  );
	}


	public void TerminoDeSubirEnfermo(){
	
		CambiarEstado( ETAPA_JUEGO.EN_JUEGO  );
	}



	public void ActualizarPuntaje( decimal puntajeAModificar ){

		puntaje.ActualizarPuntaje( puntajeAModificar );

	}


	public void MostrarResumenNivel(){

		CambiarEstado(  ETAPA_JUEGO.MOSTRANDO_RESUMEN);
		
		// Particles stay off until ComenzarProcesadoResumen starts the bar.
		sistemaParticulasSliderResumen.SetActive( false );

	}

	private void ComenzarResumen(){

		// Removes its own callback from the finish list, then reveals the secondary summary panel.
		EventDelegate.Remove( tweenEventDelegate.onFinished, new EventDelegate.Callback( ComenzarResumen ) );
		panelResumenSecundario.gameObject.SetActive( true );

	}



	public void ComenzarProcesadoResumen(){

		mostrandoResumen = true;
		
		// Snapshot of saved and total patients that ProcesarResumen and AvanzarDeEscena compare
		// against.
		enfermosSalvados = managerPeatones.CuantosEnfermosSalvo();
		enfermosTotales = managerPeatones.cant_enfermos_en_nivel;
		
		sistemaParticulasSliderResumen.SetActive( true );

		if( ias_handler )
		{
			
			ias_handler.gameObject.SetActive( true );

		}

	}


	void ProcesarResumen(){


		// Grows by deltaTime/5 per frame, so an empty bar fills in about 5 seconds. Stars depend
		// only on how far the bar gets, not on enfermosNecesariosSalvar.
		sliderResumen.value += ( Time.deltaTime / 5 );
			
		if( sliderResumen.value >= 0.3 && !estrellas[0]){
				
				estrellas[0] = true;
				estrellasNGUI[0].SetActive( true );
				cantEstrellas++;
				
			}
			if( sliderResumen.value >= 0.6f && !estrellas[1]){
					
					estrellas[1]=true;
				estrellasNGUI[1].SetActive( true );
				cantEstrellas++;
				
			}
			if( sliderResumen.value >= 0.9f  && !estrellas[2]){
					
					estrellas[2] = true;
				estrellasNGUI[2].SetActive( true );
				cantEstrellas++;
					
			}


		// The bar stops at the saved ratio. With 7 of 10 saved it stops at 0.7 after about 3.5 s,
		// with two stars lit. Clearing mostrandoResumen ends further calls, so the save below runs
		// once.
		if( sliderResumen.value >= enfermosSalvados/enfermosTotales || sliderResumen.value >= 1 ){

			mostrandoResumen = false;
			sistemaParticulasSliderResumen.particleSystem.Stop();

			// The level counts as passed when the saved count reaches the required count. The
			// button then shows the play sprite; otherwise it shows the restart sprite.
			if( enfermosSalvados >= enfermosNecesariosSalvar )
			{

				botonAvanzar.GetComponent<UISprite>().spriteName="BotonPlay";

			}else{

				botonAvanzar.GetComponent<UISprite>().spriteName="BotonReiniciarNivel";

			}

			botonAvanzar.gameObject.SetActive( true );

			GuardarDatosResumen();
		}

	}

	/// <summary>
	/// On a pass it marks the level passed, unlocks the next level (its ESTA_BLOQUEADO key set to
	/// 0) and stores the stars. On a failure it writes 0 for both the passed flag and the stars,
	/// replacing earlier values.
	/// </summary>
	private void GuardarDatosResumen(  ){
	
		if( enfermosSalvados >= enfermosNecesariosSalvar )
		{	

			PlayerPrefs.SetInt( claveNivelSuperado, 1  );
			PlayerPrefs.SetInt( claveNivelBloqueadoSiguiente, 0 );
			PlayerPrefs.SetInt( claveCantEstrellas, cantEstrellas ) ;
			avisos.PlayAnimation( CadenaMensajes.nivelSuperado );
		}else{
			
			PlayerPrefs.SetInt( claveNivelSuperado, 0  );
			PlayerPrefs.SetInt( claveCantEstrellas, 0 ) ;
			avisos.PlayAnimation( CadenaMensajes.nivelNoSuperado );
		}
		
		PlayerPrefs.Save();

	}

	public void AvanzarDeEscena(){

		// The summary panel slides from its current transform to posicionInPausa over 2 seconds.
		TweenTransform finalTween = TweenTransform.Begin( panelResumen.gameObject, 2 , panelResumen.transform );
		finalTween.from = panelResumen.transform;
		finalTween.to = posicionInPausa;
		
		// There are three outcomes: passed on the last level loads the "Escena_AD" screen, passed
		// otherwise loads the next level, and failed reloads the current scene by name. Each waits
		// duracionFadeSonido/3 (about 1.67 s with the default 5) for the music fade.
		if( enfermosSalvados >= enfermosNecesariosSalvar ){

			if( nroNivelActual >= cantidadDeNiveles )
			{
				
				managerMusica.PlayMusicaConFadeOutGlobal( duracionFadeSonido/3, false );
				nombreNivel = "Escena_AD";

				Invoke( "CargarScreen", ( duracionFadeSonido/3 )  );

			}else{


				managerMusica.PlayMusicaConFadeOutGlobal( duracionFadeSonido/3, false );
				Invoke( "CargarNextLevel", ( duracionFadeSonido/3 ) );

			}
			
		}else{

			managerMusica.PlayMusicaConFadeOutGlobal( duracionFadeSonido/3, false );
			nombreNivel = Application.loadedLevelName;
			Invoke( "CargarLevel", ( duracionFadeSonido/3 ) );

		}




	}

	/// <summary>
	/// Reloads the current scene through LoadScreen after the pause panel slides back and the music
	/// fades.
	/// </summary>
	public void ReiniciarNivel(){

		TweenTransform finalTween = TweenTransform.Begin( panelPausa.gameObject, duracionAnimacionPausa, posicionOutPausa );
		finalTween.from = posicionOutPausa;
		finalTween.to = posicionInPausa;
		
		managerMusica.PlayMusicaConFadeOutGlobal( duracionFadeSonido/3, false );
		nombreNivel = Application.loadedLevelName;
		Invoke( "CargarScreen", ( duracionFadeSonido/3 ) );

	}

	public void ReiniciarAmbulancia(){
		// HUD and pause panels are hidden at once instead of being tweened.
		panelDer.gameObject.SetActive( false );
		panelIzq.gameObject.SetActive( false );
		panelPausa.gameObject.SetActive( false );
		managerMusica.PlayMusicaConFadeOutGlobal( duracionFadeSonido/3, false );
		nombreNivel = Application.loadedLevelName;
		Invoke( "CargarScreen", ( duracionFadeSonido/3 ) );
		

	}

	public void VolverAlMenuPrincipal(){

		TweenTransform finalTween = TweenTransform.Begin( panelPausa.gameObject, duracionAnimacionPausa, posicionOutPausa );
		finalTween.from = posicionOutPausa;
		finalTween.to = posicionInPausa;
		
		
		managerMusica.PlayMusicaConFadeOutGlobal( duracionFadeSonido/3, false );

		nombreNivel = "MenuPrincipal";

	
		Invoke( "CargarScreen", ( duracionFadeSonido/3 ) );

	}

	/// <summary>
	/// These loaders are reached through Invoke by method name, so renaming them silences those
	/// calls.
	/// </summary>
	private void CargarScreen(){
		
		SMGameEnvironment.Instance.SceneManager.LoadScreen(nombreNivel, "SMFadeTransition");
		
	}
	private void CargarLevel(){
		SMGameEnvironment.Instance.SceneManager.LoadLevel(nombreNivel, "SMFadeTransition");
		
	}

	private void CargarNextLevel(){

		// LoadNextLevel takes no transition argument, so the transition is set on the SceneManager
		// first.
		SMGameEnvironment.Instance.SceneManager.TransitionPrefab = "SMFadeTransition";
		SMGameEnvironment.Instance.SceneManager.LoadNextLevel();

	}

	public void PausarPaneles(){

		// Index 1 of the TweenTransform arrays collected in Start, so each panel needs at least
		// two of them. ActivarPanelesJuego re-enables the same entries.
		tweenInicialPanelDer[1].enabled = false;
		tweenInicialPanelIzq[1].enabled = false;




	}

	/// <summary>
	/// The required count is a share of the level's patients: 30%, 60% or 90% for 1, 2 or any other
	/// star setting. With 10 patients that gives 3, 6 or 9.
	/// </summary>
	public void ActivarPanelAvisoInicial(){

		panelAvisoInicial.SetActive( true );

		if( nroDeEstrellasParaGanarNivel == 1 )
		{
		
			// RoundToInt rounds halves to even: 5 patients at 30% gives 1.5, which rounds to 2,
			// while 15 at 30% gives 4.5, which rounds to 4.
			enfermosNecesariosSalvar = Mathf.RoundToInt( 30f * managerPeatones.cant_enfermos_en_nivel/100f );

		}else if( nroDeEstrellasParaGanarNivel == 2 )
		{
			
			enfermosNecesariosSalvar = Mathf.RoundToInt(  60f * managerPeatones.cant_enfermos_en_nivel/100f );
			
		}else{
			
			enfermosNecesariosSalvar =  Mathf.RoundToInt(90f * managerPeatones.cant_enfermos_en_nivel/100f );
		}

		UITable tabla = panelAvisoInicial.GetComponentInChildren<UITable>();
		// GetComponentsInChildren includes the table's own Transform at index 0. Hiding from
		// enfermosNecesariosSalvar + 1 onward therefore leaves exactly that many icons, assuming
		// one Transform per icon.
		Transform[] hijos = tabla.gameObject.GetComponentsInChildren<Transform>();
		

		for (int i = enfermosNecesariosSalvar + 1;  i < hijos.Length; i++) {

			hijos[i].gameObject.SetActive( false );
		}

	}

	public void ActivarPanelesJuego(){

		tweenInicialPanelDer[1].enabled = true;
		tweenInicialPanelIzq[1].enabled = true;

	
		// The intro notice slides from posicionOutPausa back to posicionInPausa, and
		// QuitarAvisoInicial runs once it finishes.
		transf = TweenTransform.Begin(  panelAvisoInicial, duracionAnimacionPausa, posicionOutPausa);
		transf.from = posicionOutPausa;
		transf.to = posicionInPausa;

		EventDelegate.Add( transf.onFinished, new EventDelegate.Callback( QuitarAvisoInicial ));


		ActualizarLabelEnfermos();


	}

	/// <summary>
	/// Detaches itself, destroys the notice and plays the engine start sound after half a second.
	/// </summary>
	void QuitarAvisoInicial(){

		EventDelegate.Remove( transf.onFinished, new EventDelegate.Callback( QuitarAvisoInicial ));
		Destroy( panelAvisoInicial );

		managerAmbulancia.PlaySoundArranqueDelay( 0.5f );
	}

	public void GUISalvoEnfermo(){
		
		ActualizarLabelEnfermos();
		
	}

	void ActualizarLabelEnfermos(){

		// Shows progress such as "3 / 10", read fresh from the pedestrian manager.
		labelEnfermosGUI.text = managerPeatones.CuantosEnfermosSalvo() + " / " + managerPeatones.cant_enfermos_en_nivel;
		
	}
	
	public void PreparandoParaApagarElIncendio(){
		
	}
	
	public void FinalizandoApagarElIncendio(){
		
		controlCamaraSecundaria.AnimarOutCamara();
	}

	/// <summary>
	/// Polling wrappers so callers can wait on the secondary camera's in/out animations.
	/// </summary>
	public bool FinalizoAnimandoInCamaraSecundaria(){
		
		return controlCamaraSecundaria.FinalizoAnimandoIn();

	}
	public bool FinalizoAnimandoOutCamaraSecundaria(){
		return controlCamaraSecundaria.FinalizoAnimandoOut();
	}

	public void TerminarApagadoIncendio(){

	}


}
