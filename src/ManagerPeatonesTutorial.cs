using UnityEngine; 

/// <summary>
/// Runs the tutorial's single building fire: wait, start the fire, wait for arrival, spray water,
/// pay out, then finish.
/// </summary>
public class ManagerPeatonesTutorial : MonoBehaviour
{
	/// <summary>
	/// Also sets the closing delay in FINAL: 10 / 2.5 gives 4 seconds.
	/// </summary>
	public float tiempo_entre_spawns = 10.0f; 
	public int cant_enfermos_en_nivel = 1;
	public float tiempo_vida_enfermo = 40f;
	/// <summary>
	/// Applied to the building in Spawn; with the default it gets 120 seconds.
	/// </summary>
	private float tiempoDuracionVidaEdificio = 120f;

	public Transform punto_de_inicio;
	public GameObject objeto_a_mover;
	public ManagerEdificioIncendiandose[] modelosPeaton;  
	public radar radar_activo;

	public ManagerAvisosJuego_Legacy avisos; 
	public ManagerRelojJuego reloj;
	private GameObject peaton_en_juego;
	private float timer;

	//Maquina de estados del script 
	private enum EstadoEnfermoTutorial{ENFERMO_EN_JUEGO,ESPERANDO_POR_ENFERMO_EN_JUEGO,FINAL,ESPERANDO_NUEVO_NIVEL,PREPARANDO_AGUA,PREPARANDO_FINAL_APAGADO_AGUA,VOLVIENDO_A_LA_ESTACION,PERDIENDO_EDIFICIO,APAGANDO_INCENDIO}
	private EstadoEnfermoTutorial estado_enfermo;
	private int enfermos_puestos_en_juego;

	public ManagerAmbulancia managerAmbulancia;
	private ManagerTutorial managerTutorial;

	private int cantEnfermosSalvados;

	// Sonido de la ambulancia
	public AudioClip clipNormal;
	private bool rescatoEnfermoTutorial;
	private ManagerEdificioIncendiandose edificioActual;
	
	void Start()
	{
		cantEnfermosSalvados = 0;
		managerTutorial = GameObject.FindGameObjectWithTag ("ManagerTutorial").GetComponent<ManagerTutorial> ();
		estado_enfermo = EstadoEnfermoTutorial.ESPERANDO_POR_ENFERMO_EN_JUEGO; 
		// Starting the timer at the full interval makes the first fire start on the first frame
		// instead of after a wait.
		timer = tiempo_entre_spawns;
	}
	
	void Update()
	{
		//Maquina de estados del script 
		switch (estado_enfermo){
		// edificioActual is assigned in Spawn, which always runs before this state is entered.
		case EstadoEnfermoTutorial.ENFERMO_EN_JUEGO:
			//Si el jugador llego a tocar el edificio en llamas, entonces comienzo a apagar el fuego
			if(edificioActual.ElJugadorLlego){
				//Acomodo el edificio. Que deje de incendiarse
				edificioActual.ApagandoElIncendio();
				//preparo la ambulancia
				managerAmbulancia.PreparandoParaApagarIncendio(edificioActual.transform);
				//espero a que este todo listo
				managerTutorial.PreparandoParaApagarElIncendio();
				//paso etapa de esperar agua
				estado_enfermo = EstadoEnfermoTutorial.PREPARANDO_AGUA;
			}
			break;
		case EstadoEnfermoTutorial.PREPARANDO_AGUA:
			//Apago el incendio
			if(managerTutorial.FinalizoAnimandoInCamaraSecundaria()){
				//Activo los efectos del agua
				managerAmbulancia.ActivarAgua();
				estado_enfermo = EstadoEnfermoTutorial.APAGANDO_INCENDIO;
			}
			break;
		case EstadoEnfermoTutorial.APAGANDO_INCENDIO:
			//Si el agua le pega al edificio... voy apagando el fuego
			if(managerAmbulancia.GolpeandoAlEdificioConAgua){
				//Voy apagando el fuego
				edificioActual.IrApagandoElFuego();
				//El edificio ha terminado de apagar su fuego y puede ser restaurado
				if(edificioActual.TerminoDeApagarElFuego()){
					// The order below matters: the water is turned off and the clock stopped
					// before paying out, and the radar refresh comes after FinalizarIncendio so it
					// sees the extinguished building.
					managerTutorial.FinalizandoApagarElIncendio();
					//Desactivo el agua
					managerAmbulancia.DesactivarAgua();
					managerAmbulancia.ActivarSirena(false);
					estado_enfermo = EstadoEnfermoTutorial.PREPARANDO_FINAL_APAGADO_AGUA;
					reloj.TerminarConteo();
					
					// Counted once only, because the state leaves APAGANDO_INCENDIO right after.
					cantEnfermosSalvados ++;
					rescatoEnfermoTutorial = true;
					//Cambio el audio
					managerTutorial.managerMusica.CambiarAudio(true);
					//Reproduzco el audio de las monedas
					managerAmbulancia.PlayMonedas();  
					//Le aviso que gane dinero
					managerAmbulancia.RecibiendoDineroPorSalvarEdificio();
					avisos.PlayAnimation(CadenaMensajes.pacienteSalvado);
					edificioActual.FinalizarIncendio();
					radar_activo.BuscarNuevosObjetosDinamicos(true);
					managerAmbulancia.TerminoLaTarea();
				}
			}
			break;
		case EstadoEnfermoTutorial.PREPARANDO_FINAL_APAGADO_AGUA:
			//Acomodo la camara
			if(managerTutorial.FinalizoAnimandoOutCamaraSecundaria()){
				estado_enfermo = EstadoEnfermoTutorial.ESPERANDO_POR_ENFERMO_EN_JUEGO;
				//Le aviso al mundo que he terminado de apagar el incendio
				managerTutorial.TerminarApagadoIncendio();
			}
			break;
		case EstadoEnfermoTutorial.PERDIENDO_EDIFICIO:
			if(managerTutorial.FinalizoAnimandoOutCamaraSecundaria()){
				estado_enfermo = EstadoEnfermoTutorial.ESPERANDO_POR_ENFERMO_EN_JUEGO;
				//Le aviso al mundo que he terminado de apagar el incendio
				managerTutorial.TerminarApagadoIncendio();
			}
			break;
		case EstadoEnfermoTutorial.ESPERANDO_POR_ENFERMO_EN_JUEGO:
			//Veo si ya no quedan mas elementos en juego
			if(enfermos_puestos_en_juego >= cant_enfermos_en_nivel){
				timer = 0.0f;
				estado_enfermo = EstadoEnfermoTutorial.FINAL;
			}else{
				timer += Time.deltaTime;
				//Esta funcion se ejecuta cada tiempo_entre_spawns segundos...
				if(timer >= tiempo_entre_spawns){
					Spawn();
					timer = 0.0f;
					estado_enfermo = EstadoEnfermoTutorial.ENFERMO_EN_JUEGO;
				}
			}  
			break; 
		case EstadoEnfermoTutorial.FINAL:  
			//Espero un rato antes de cerrar el nivel
			timer += Time.deltaTime;   
			// FINAL keeps running; ESPERANDO_NUEVO_NIVEL has no case, so the machine stops there
			// and the end notice plays once.
			if(timer >= tiempo_entre_spawns/2.5f){
				timer = 0.0f;
				estado_enfermo = EstadoEnfermoTutorial.ESPERANDO_NUEVO_NIVEL;
				avisos.PlayAnimation(CadenaMensajes.finalDelNivel);
			} 
			break; 
		}
	}
	
	
	/// <summary>
	/// Comienza el incendio del edificio
	/// </summary>
	void Spawn()
	{
		// Always uses the first building; modelosPeaton must have at least one element or this
		// throws.
		edificioActual = modelosPeaton[0];
		edificioActual.ComenzarIncendio();


		enfermos_puestos_en_juego++;
		avisos.PlayAnimation(CadenaMensajes.llamadaPaciente);
		managerAmbulancia.PlaySoundRing();
		edificioActual.TiempoVida = tiempoDuracionVidaEdificio;
		managerAmbulancia.ActivarSirena(true);
		radar_activo.BuscarNuevosObjetosDinamicos(true); 
	}   
	
	public void Activar(bool activar)
	{
		avisos.Activar (activar);
		gameObject.SetActive (activar);
	}

	public int CuantosEnfermosSalvo(){
		return cantEnfermosSalvados;
	}
	/// <summary>
	/// Disabling this component stops Update, which freezes the spawn timer and every state
	/// transition.
	/// </summary>
	public void PausarContadorTiempo(){
		reloj.enabled = false;
		enabled = false;
	}
	
	public void QuitarPausaContadorTiempo(){
		reloj.enabled = true;
		enabled = true;
	}

	public bool RescatoEnfermo(){
		return rescatoEnfermoTutorial;
	}

	/// <summary>
	/// True only during the short FINAL window; once it moves on to ESPERANDO_NUEVO_NIVEL this
	/// returns false again.
	/// </summary>
	public bool FinalizoElTutorial(){
		if(estado_enfermo == EstadoEnfermoTutorial.FINAL){
			return true;
		}
		return false;

	}

	public GameObject GetEdificioIncendioActual()
	{
		// Throws if called before the first Spawn, while edificioActual is still null.
		return edificioActual.gameObject;
	}
}
