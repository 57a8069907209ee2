using UnityEngine;

/// <summary>
/// Drives the ambulance while enabled: the vertical axis speeds up or brakes (and reverses), the
/// horizontal axis turns it while it moves.
/// </summary>
public class CarControl : MonoBehaviour {

	public float velocidadMaxima = 15f;
	public float aceleracion = 6f;
	public float frenado = 12f;
	public float velocidadGiro = 60f;

	private float velocidad;

	void Update () {

		float vertical = Input.GetAxis( "Vertical" );
		float horizontal = Input.GetAxis( "Horizontal" );

		if( vertical > 0 )
		{
			velocidad += aceleracion * vertical * Time.deltaTime;
		}else if( vertical < 0 )
		{
			// Frena mas fuerte de lo que acelera, y marcha atras a un tercio de la velocidad.
			velocidad += ( velocidad > 0 ? frenado : aceleracion ) * vertical * Time.deltaTime;
		}else{
			// Sin pedal la ambulancia se va deteniendo sola.
			velocidad = Mathf.MoveTowards( velocidad, 0, aceleracion / 2 * Time.deltaTime );
		}
		velocidad = Mathf.Clamp( velocidad, -velocidadMaxima / 3, velocidadMaxima );

		// Solo gira en movimiento; en marcha atras el giro se invierte.
		transform.Rotate( 0, horizontal * velocidadGiro * Time.deltaTime * Mathf.Clamp( velocidad, -1, 1 ), 0 );
		transform.position += transform.forward * velocidad * Time.deltaTime;
	}

	public void Detener(){

		velocidad = 0;
	}
}
