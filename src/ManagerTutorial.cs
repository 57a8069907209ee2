using UnityEngine;

/// <summary>
/// Runs the driving tutorial: a state machine of Estados_Tutorial steps over the message panel,
/// the on-screen buttons, the ambulance and the camera, and the same fire calls as ManagerJuego.
/// </summary>
public class ManagerTutorial : MonoBehaviour
{
	public MensajesTutorial mensajes;
	public ManagerPeatonesTutorial managerPeatones;
	public ManagerRelojJuego managerReloj;
	public ManagerAmbulancia managerAmbulancia;
	public MusicManager managerMusica;
	public GameObject ambulanciaJugador;
	public Camera camaraPrincipal;
	public Camera camaraSecundaria;

	/// <summary>
	/// The on-screen buttons that the states switch by number; 3 is the skip button.
	/// </summary>
	public UIButton[] botones;
	public UIButton botonSkip;
	public UIPanel panelIzq;
	public UIPanel panelDer;

	public float duracionFadeMusica = 4;

	private Estados_Tutorial estado;
	private string nombreNivel;
	private string claveTutorial = "JUGO_TUTORIAL";
	private bool seguirAmbulancia = true;
	private Vector3 distanciaCamara;
	private ControlCamaraSecundaria controlCamaraSecundaria;

	void Start()
	{
		managerMusica.PlayMusicaConFadeInGlobal(duracionFadeMusica/2, true);
		// The camera keeps the offset it has from the ambulance in the scene.
		distanciaCamara = camaraPrincipal.transform.position - ambulanciaJugador.transform.position;
		controlCamaraSecundaria = camaraSecundaria.GetComponent<ControlCamaraSecundaria>();
		controlCamaraSecundaria.transformAmbulancia = ambulanciaJugador.transform;
		CambiarEstado(Estado_Bienvenida.Instancia);
	}

	void Update()
	{
		estado.Ejecutar(this);

		if(seguirAmbulancia)
		{
			camaraPrincipal.transform.position = ambulanciaJugador.transform.position + distanciaCamara;
		}
	}

	public void CambiarEstado(Estados_Tutorial nuevoEstado){
		// The first call has no previous state, so Salir is skipped.
		if(estado != null)
			estado.Salir(this);
		estado = nuevoEstado;
		estado.Start(this);
	}

	public void ActivarBotones(bool activar){
		for(int i = 0; i < botones.Length; i++)
		{
			botones[i].isEnabled = activar;
		}
	}

	public void ActivarBotonNro(bool activar, int nro){
		botones[nro].isEnabled = activar;
	}

	public void ControlarAmbulancia(bool controlar){
		managerAmbulancia.SePuedeControlar(controlar);
	}

	public void ActivarCameraFollow(bool activar){
		seguirAmbulancia = activar;
	}

	/// <summary>
	/// Le saco quita el boton de skip al tutorial
	/// </summary>
	public void SacarBotonSkip(){
		if(botonSkip != null && botonSkip.GetComponents<TweenAlpha>()[0]!=null){
			botonSkip.GetComponents<TweenAlpha>()[0].enabled = true;
		}
	}

	public void OcultarPanelesGUI(){
		panelIzq.gameObject.SetActive(false);
		panelDer.gameObject.SetActive(false);
	}

	/// <summary>
	/// Loads the scene once the music fades out, and records that the tutorial was played, so the
	/// main menu's Play goes to the level select from now on.
	/// </summary>
	public void CargarNivel(string nombreNivelNuevo)
	{
		mensajes.QuitarPanel();
		managerMusica.PlayMusicaConFadeOutGlobal(duracionFadeMusica/4);

		PlayerPrefs.SetInt(claveTutorial, 1);
		PlayerPrefs.Save();

		nombreNivel = nombreNivelNuevo;
		Invoke("CargarScreen", duracionFadeMusica/4);
	}

	private void CargarScreen()
	{
		SMGameEnvironment.Instance.SceneManager.LoadScreen(nombreNivel, "SMFadeTransition");
	}

	public void PreparandoParaApagarElIncendio(){
	}

	public bool FinalizoAnimandoInCamaraSecundaria(){
		return controlCamaraSecundaria.FinalizoAnimandoIn();
	}

	public void FinalizandoApagarElIncendio(){
		controlCamaraSecundaria.AnimarOutCamara();
	}

	public bool FinalizoAnimandoOutCamaraSecundaria(){
		return controlCamaraSecundaria.FinalizoAnimandoOut();
	}

	public void TerminarApagadoIncendio(){
	}
}
