using UnityEngine;

/// <summary>
/// Runs the level's fires one after another: wait, start a fire at the next building, wait for
/// the ambulance or lose the building, spray water, pay out; when every fire is over it shows the
/// level's summary.
/// </summary>
public class Manager_Peatones : MonoBehaviour
{
	public float tiempo_entre_spawns = 10.0f;
	public int cant_enfermos_en_nivel = 3;
	/// <summary>
	/// Seconds each building burns before it is lost; the clock shows the same time.
	/// </summary>
	public float tiempo_vida_enfermo = 40f;

	public ManagerEdificioIncendiandose[] modelosPeaton;
	public radar radar_activo;

	public ManagerAvisosJuego_Legacy avisos;
	public ManagerRelojJuego reloj;
	public ManagerAmbulancia managerAmbulancia;
	private ManagerJuego managerJuego;
	private float timer;

	//Maquina de estados del script
	private enum EstadoEnfermo{ENFERMO_EN_JUEGO,ESPERANDO_POR_ENFERMO_EN_JUEGO,FINAL,ESPERANDO_NUEVO_NIVEL,PREPARANDO_AGUA,PREPARANDO_FINAL_APAGADO_AGUA,APAGANDO_INCENDIO}
	private EstadoEnfermo estado_enfermo;
	private int enfermos_puestos_en_juego;
	private int cantEnfermosSalvados;
	private ManagerEdificioIncendiandose edificioActual;

	void Start()
	{
		cantEnfermosSalvados = 0;
		managerJuego = GameObject.FindGameObjectWithTag ("ManagerJuego").GetComponent<ManagerJuego> ();
		estado_enfermo = EstadoEnfermo.ESPERANDO_POR_ENFERMO_EN_JUEGO;
		// The first fire starts on the first frame of play.
		timer = tiempo_entre_spawns;
	}

	void Update()
	{
		switch (estado_enfermo){
		case EstadoEnfermo.ENFERMO_EN_JUEGO:
			if(edificioActual.ElJugadorLlego){
				edificioActual.ApagandoElIncendio();
				managerAmbulancia.PreparandoParaApagarIncendio(edificioActual.transform);
				managerJuego.PreparandoParaApagarElIncendio();
				estado_enfermo = EstadoEnfermo.PREPARANDO_AGUA;
			}else if(edificioActual.SeQuemo()){
				//Nadie llego a tiempo: el edificio se pierde
				edificioActual.FinalizarIncendio();
				managerAmbulancia.ActivarSirena(false);
				managerJuego.managerMusica.CambiarAudio(true);
				avisos.PlayAnimation(CadenaMensajes.edificioPerdido);
				radar_activo.BuscarNuevosObjetosDinamicos(true);
				estado_enfermo = EstadoEnfermo.ESPERANDO_POR_ENFERMO_EN_JUEGO;
			}
			break;
		case EstadoEnfermo.PREPARANDO_AGUA:
			if(managerJuego.FinalizoAnimandoInCamaraSecundaria()){
				managerAmbulancia.ActivarAgua();
				estado_enfermo = EstadoEnfermo.APAGANDO_INCENDIO;
			}
			break;
		case EstadoEnfermo.APAGANDO_INCENDIO:
			if(managerAmbulancia.GolpeandoAlEdificioConAgua){
				edificioActual.IrApagandoElFuego();
				if(edificioActual.TerminoDeApagarElFuego()){
					// Same order as the tutorial: water off and clock stopped before paying out.
					managerJuego.FinalizandoApagarElIncendio();
					managerAmbulancia.DesactivarAgua();
					managerAmbulancia.ActivarSirena(false);
					estado_enfermo = EstadoEnfermo.PREPARANDO_FINAL_APAGADO_AGUA;
					reloj.TerminarConteo();

					cantEnfermosSalvados ++;
					managerJuego.managerMusica.CambiarAudio(true);
					managerAmbulancia.PlayMonedas();
					managerAmbulancia.RecibiendoDineroPorSalvarEdificio();
					avisos.PlayAnimation(CadenaMensajes.pacienteSalvado);
					edificioActual.FinalizarIncendio();
					radar_activo.BuscarNuevosObjetosDinamicos(true);
					managerAmbulancia.TerminoLaTarea();
					managerJuego.GUISalvoEnfermo();
				}
			}
			break;
		case EstadoEnfermo.PREPARANDO_FINAL_APAGADO_AGUA:
			if(managerJuego.FinalizoAnimandoOutCamaraSecundaria()){
				estado_enfermo = EstadoEnfermo.ESPERANDO_POR_ENFERMO_EN_JUEGO;
				managerJuego.TerminarApagadoIncendio();
			}
			break;
		case EstadoEnfermo.ESPERANDO_POR_ENFERMO_EN_JUEGO:
			if(enfermos_puestos_en_juego >= cant_enfermos_en_nivel){
				timer = 0.0f;
				estado_enfermo = EstadoEnfermo.FINAL;
			}else{
				timer += Time.deltaTime;
				if(timer >= tiempo_entre_spawns){
					Spawn();
					timer = 0.0f;
					estado_enfermo = EstadoEnfermo.ENFERMO_EN_JUEGO;
				}
			}
			break;
		case EstadoEnfermo.FINAL:
			//Espero un rato antes de mostrar el resumen
			timer += Time.deltaTime;
			if(timer >= tiempo_entre_spawns/2.5f){
				estado_enfermo = EstadoEnfermo.ESPERANDO_NUEVO_NIVEL;
				managerJuego.MostrarResumenNivel();
			}
			break;
		}
	}

	/// <summary>
	/// Starts the fire at the next building, going round the list.
	/// </summary>
	void Spawn()
	{
		edificioActual = modelosPeaton[enfermos_puestos_en_juego % modelosPeaton.Length];
		edificioActual.ComenzarIncendio();
		edificioActual.TiempoVida = tiempo_vida_enfermo;
		reloj.PlayAnimationIn(tiempo_vida_enfermo);

		enfermos_puestos_en_juego++;
		avisos.PlayAnimation(CadenaMensajes.llamadaPaciente);
		managerAmbulancia.PlaySoundRing();
		managerAmbulancia.ActivarSirena(true);
		managerJuego.managerMusica.CambiarAudio(false);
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
}
