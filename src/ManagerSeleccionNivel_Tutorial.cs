using UnityEngine;

/// <summary>
/// Drives the tutorial's pause, exit and skip menu, plus a separate state machine for the selection
/// steps.
/// </summary>
public class ManagerSeleccionNivel_Tutorial : MonoBehaviour
{
	public UICamera camaraNGUI;
	private string nombreNivel;
		
	public UIPanel panelFondo;
	public UIPanel panelPausa;
	public MusicManager musicManager;
	public UIPanel panelTutorial;
	public Transform posicionIn, posicionOut, posicionOutPanelPrincipal;

	private ETAPA_MENU_TUTORIAL etapa;
	public MensajesTutorial mensajes;
	private Estados_Seleccion_Nivel_Tutorial estado;

	public float duracionFadeMusica = 4;
	public float tiempoAnimacionesMenu = 0.7f;
	private bool enPausa;
	public UIButton botonSkip;
	
	public enum ETAPA_MENU_TUTORIAL {EN_PAUSA, SALIENDO, NORMAL}
	
	void Start()
	{
		enPausa = false;
		etapa = ETAPA_MENU_TUTORIAL.NORMAL;
		musicManager.PlayMusicaConFadeInGlobal(duracionFadeMusica/2, true);
		// Mouse input is turned off in NGUI, so the menus respond to touch.
		camaraNGUI.useMouse = false;
		CambiarEstado(Estado_Bienvenida_Seleccion.Instancia);
	}
	
	
	void Update()
	{
		// Escape is ignored while paused so the pause tweens are not restarted.
		if(!enPausa){
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				MostrarMenuDeSalida();			
			}
		}
		estado.Ejecutar(this);
	}
	
	//Metodos publicos
	public void CambiarEstado(Estados_Seleccion_Nivel_Tutorial nuevoEstado){
		// The first call has no previous state, so Salir is skipped.
		if(estado!= null)
			estado.Salir(this);
		estado = nuevoEstado;
		estado.Start(this);
	}
	
	public bool EstaEnElEstado(Estados_Tutorial otroEstado){
		return estado.Equals(otroEstado);
	}
	
	
	/// <summary>
	/// Apreto el botoncito para ir al mneu de pausa
	/// </summary>
	public void MostrarMenuDeSalida()
	{
		// This calls the private overload that takes an ETAPA_MENU_TUTORIAL, not the state-machine
		// one.
		CambiarEstado(ManagerSeleccionNivel_Tutorial.ETAPA_MENU_TUTORIAL.EN_PAUSA);	 
		enPausa = true;
	}
	
	/// <summary>
	/// Presiona salir en el menu de pausa
	/// </summary>
	public void SalirDelJuego()
	{
		CambiarEstado(ManagerSeleccionNivel_Tutorial.ETAPA_MENU_TUTORIAL.SALIENDO);
	}
	
	/// <summary>
	/// Salgo del menu de pausa
	/// </summary>
	public void SalirDePausa()
	{
		CambiarEstado(ManagerSeleccionNivel_Tutorial.ETAPA_MENU_TUTORIAL.NORMAL);
		// The volume is saved when leaving pause, so changes made in the menu are kept.
		musicManager.GuardarVolumen();
		enPausa = false;
	}

	/// <summary>
	/// Cambio el estado 
	/// </summary>
	/// <param name='nuevaEtapa'>
	/// Nueva etapa del menu
	/// </param>
	void CambiarEstado(ETAPA_MENU_TUTORIAL nuevaEtapa)
	{
		switch(nuevaEtapa){
		case ETAPA_MENU_TUTORIAL.EN_PAUSA:
		{
			//Animo el panel principal para salir
			TweenTransform animacionPanelPrincipal = TweenTransform.Begin(panelTutorial.gameObject, tiempoAnimacionesMenu, posicionOut);
			animacionPanelPrincipal.from = posicionIn;
			animacionPanelPrincipal.to = posicionOutPanelPrincipal;

			//Animo el panel secundario para entrar
			TweenTransform animacionPanelSecundario = TweenTransform.Begin(panelPausa.gameObject, tiempoAnimacionesMenu, posicionOut);
			animacionPanelSecundario.from = posicionOut;
			animacionPanelSecundario.to = posicionIn;

			break;
		}
		case ETAPA_MENU_TUTORIAL.NORMAL:
		{
			// The pause panel is only moved out when the menu was actually paused.
			if(etapa == ETAPA_MENU_TUTORIAL.EN_PAUSA){
				//Animo el panel para salir
				TweenTransform animacionPanelSecundario = TweenTransform.Begin(panelPausa.gameObject, tiempoAnimacionesMenu, posicionOut);
				animacionPanelSecundario.from = posicionIn;
				animacionPanelSecundario.to = posicionOutPanelPrincipal;
			}

			//Animo el panel principal para entrar
			TweenTransform animacionPanelPrincipal = TweenTransform.Begin(panelTutorial.gameObject, tiempoAnimacionesMenu, posicionOut);
			animacionPanelPrincipal.from = posicionOut;
			animacionPanelPrincipal.to = posicionIn;

			
			break;
		}
		case ETAPA_MENU_TUTORIAL.SALIENDO:
			//Saimos del juego...
			Application.Quit();
			break;
		}
		// Assigned after the switch so the NORMAL case can still see the previous stage.
		etapa = nuevaEtapa; 
	}
	
	/// <summary>
	/// Apreto el boton de quitar
	/// </summary>
	public void SkipTutorial()
	{

		//Animo los paneles para salir
		TweenTransform animacionPanelSecundario = TweenTransform.Begin(panelPausa.gameObject, tiempoAnimacionesMenu, posicionIn);
		animacionPanelSecundario.from = posicionIn;
		animacionPanelSecundario.to = posicionOut;

		animacionPanelSecundario = TweenTransform.Begin(mensajes.gameObject, tiempoAnimacionesMenu, posicionOut);
		animacionPanelSecundario.from = posicionIn;
		animacionPanelSecundario.to = posicionOut;

		// The fade-out and the Invoke delay share duracionFadeMusica/4 (1 second by default), so
		// the scene loads just as the music goes silent.
		musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica/4);

		nombreNivel = "LevelSelect";
		// Invoke finds the method by name; renaming CargarScreen breaks this call without a
		// compile error.
		Invoke("CargarScreen", duracionFadeMusica/4);
	}

	public void PlayMusicFadeOut(){
		musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica/3);
	}
	/// <summary>
	/// Carga el nuevo nivel
	/// </summary>
	private void CargarScreen()
	{ 
		SMGameEnvironment.Instance.SceneManager.LoadScreen(nombreNivel, "SMFadeTransition"); 
	}

	public void CargarNivel(string nombreNivelNuevo)
	{
		//Animo el panel de mensajes para salir
		TweenTransform animacionPanelSecundario = TweenTransform.Begin(mensajes.gameObject, tiempoAnimacionesMenu, posicionIn);
		animacionPanelSecundario.from = posicionIn;
		animacionPanelSecundario.to = posicionOut;


		musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica/4);
		
		// The level name is fixed here, so nombreNivelNuevo has no effect.
		nombreNivel = "LevelSelect";
		Invoke("CargarScreen", duracionFadeMusica/4);
	}
	private void CargarNivelSinAnimacion()
	{
		Application.LoadLevel(nombreNivel);
	}

	/// <summary>
	/// Le saco quita el boton de skip al tutorial
	/// </summary>
	public void SacarBotonSkip(){
		// GetComponents returns an array; indexing [0] throws if the button has no TweenAlpha.
		if(botonSkip != null && botonSkip.GetComponents<TweenAlpha>()[0]!=null){
			botonSkip.GetComponents<TweenAlpha>()[0].enabled = true;
		}
	}
}
