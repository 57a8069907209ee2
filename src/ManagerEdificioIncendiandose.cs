using UnityEngine;

/// <summary>
/// A building that can catch fire. While it burns its life time runs down until the ambulance
/// starts putting it out; at zero it is burnt down, though its fire stays and can still be put out
/// until FinalizarIncendio.
/// </summary>
public class ManagerEdificioIncendiandose : MonoBehaviour {

	public GameObject fuego;
	public Transform ambulancia;
	/// <summary>
	/// How near the ambulance must come for ElJugadorLlego.
	/// </summary>
	public float radioLlegada = 10f;
	/// <summary>
	/// Seconds of water that a full fire needs.
	/// </summary>
	public float duracionApagado = 3f;

	/// <summary>
	/// Seconds left before the building burns down; it counts only while the fire burns unattended.
	/// </summary>
	public float TiempoVida { get; set; }

	private bool incendiandose;
	private bool apagando;
	private bool quemado;
	private float intensidadFuego;

	void Update () {

		if( incendiandose && !apagando )
		{
			TiempoVida -= Time.deltaTime;
			if( TiempoVida <= 0 )
			{
				TiempoVida = 0;
				quemado = true;
			}
		}
	}

	public void ComenzarIncendio(){

		incendiandose = true;
		apagando = false;
		quemado = false;
		intensidadFuego = 1;
		fuego.SetActive( true );
	}

	public bool Incendiandose {
		get { return incendiandose; }
	}

	public bool ElJugadorLlego {
		get {
			return incendiandose && Vector3.Distance( ambulancia.position, transform.position ) <= radioLlegada;
		}
	}

	public void ApagandoElIncendio(){

		apagando = true;
	}

	public void IrApagandoElFuego(){

		intensidadFuego -= Time.deltaTime / duracionApagado;
	}

	public bool TerminoDeApagarElFuego(){

		return intensidadFuego <= 0;
	}

	public void FinalizarIncendio(){

		incendiandose = false;
		apagando = false;
		fuego.SetActive( false );
	}

	/// <summary>
	/// True once the fire burnt the building down before help came.
	/// </summary>
	public bool SeQuemo(){

		return quemado;
	}
}
