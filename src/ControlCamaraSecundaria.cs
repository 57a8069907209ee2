using UnityEngine;

/// <summary>
/// The close-up camera for putting a fire out: it moves in to a view beside the ambulance and back
/// out to where it started.
/// </summary>
public class ControlCamaraSecundaria : MonoBehaviour {

	private enum ETAPA_CAMARA { FUERA, ENTRANDO, DENTRO, SALIENDO }

	public Transform transformAmbulancia;
	/// <summary>
	/// Where the view sits, in the ambulance's own axes: to its right, above and a little behind.
	/// </summary>
	public Vector3 distanciaAmbulancia = new Vector3( 8, 4, -4 );
	public float duracionAnimacion = 1.5f;

	private ETAPA_CAMARA etapa = ETAPA_CAMARA.FUERA;
	private Vector3 posicionInicial;
	private Vector3 desde;
	private Vector3 hasta;
	private float tiempo;

	void Update () {

		if( etapa == ETAPA_CAMARA.ENTRANDO || etapa == ETAPA_CAMARA.SALIENDO )
		{
			tiempo += Time.deltaTime;
			transform.position = Vector3.Lerp( desde, hasta, tiempo / duracionAnimacion );
			transform.LookAt( transformAmbulancia );

			if( tiempo >= duracionAnimacion )
			{
				etapa = etapa == ETAPA_CAMARA.ENTRANDO ? ETAPA_CAMARA.DENTRO : ETAPA_CAMARA.FUERA;
				// La camara solo se ve mientras esta junto a la ambulancia.
				GetComponent<Camera>().enabled = etapa == ETAPA_CAMARA.DENTRO;
			}
		}
	}

	public void AnimarInCamara(){

		if( etapa == ETAPA_CAMARA.FUERA )
		{
			posicionInicial = transform.position;
		}
		GetComponent<Camera>().enabled = true;
		Animar( ETAPA_CAMARA.ENTRANDO, transformAmbulancia.position + transformAmbulancia.rotation * distanciaAmbulancia );
	}

	public void AnimarOutCamara(){

		Animar( ETAPA_CAMARA.SALIENDO, posicionInicial );
	}

	private void Animar( ETAPA_CAMARA nuevaEtapa, Vector3 destino ){

		etapa = nuevaEtapa;
		desde = transform.position;
		hasta = destino;
		tiempo = 0;
	}

	public bool FinalizoAnimandoIn(){

		return etapa == ETAPA_CAMARA.DENTRO;
	}

	/// <summary>
	/// Also true when the camera never went in.
	/// </summary>
	public bool FinalizoAnimandoOut(){

		return etapa == ETAPA_CAMARA.FUERA;
	}
}
