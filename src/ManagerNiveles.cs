/*
 * Tracks level-select progress. Start publishes cantNiveles as CANT_NIVELES so ManagerJuego can
 * tell which level is last. CargarDatos reads each level's locked, passed and star keys into
 * niveles once per instance. PuedeDesbloquearNivel uses that data to decide whether level n may be
 * unlocked, and shows a message explaining the result.
 */
using UnityEngine;
public class ManagerNiveles : MonoBehaviour {


	private string claveNivelBloqueado = "ESTA_BLOQUEADO";
	private string claveNivelSuperado = "_NIVEL_SUPERADO";
	private string claveCantEstrellas = "_CANT_ESTRELLAS";
	private string claveCantNiveles = "CANT_NIVELES";

	public int cantNiveles = 20;
	private nivel[] niveles;
	private bool cargoDatos;

	private bool yaDesbloqueoUnNivel;

	public ManagerAvisosJuego avisos;

	private struct nivel{

		public bool bloqueado;
		public string nombreNivel;
		public int nroNivel;
		public int fueSuperado;
		public int cantEstrellas;

	}

	void Start () {
	
		cargoDatos = yaDesbloqueoUnNivel = false;
		PlayerPrefs.SetInt( claveCantNiveles, cantNiveles );
		PlayerPrefs.Save();

	}

	public void PuedeDesbloquearOtroNivel( bool puede )
	{

		yaDesbloqueoUnNivel = puede;

	}

	public void CargarDatos(){


		if( !cargoDatos ){
		
			niveles    = new nivel[ cantNiveles ];

		for (int i = 0; i < cantNiveles; i++) {

				// GetInt returns 0 for a missing key, so only levels explicitly stored as 1 start
				// locked.
				int bloqueado = PlayerPrefs.GetInt( claveNivelBloqueado + (i + 1).ToString() );
				
				
				if( bloqueado == 1){
					niveles[ i ].bloqueado = true;
					}else{
						niveles[ i ].bloqueado = false;
					}


				// nombreNivel holds the lock key string, for example "ESTA_BLOQUEADO5" for index
				// 4.
				niveles[ i ].nombreNivel = claveNivelBloqueado + (i + 1).ToString();
				niveles[ i ].nroNivel = i + 1;
				niveles[ i ].fueSuperado =    PlayerPrefs.GetInt(  claveNivelSuperado + (i+1).ToString() );

				niveles[ i ].cantEstrellas  =    PlayerPrefs.GetInt(  claveCantEstrellas + (i+1).ToString() );

			}

			cargoDatos = true;

			// The first level is forced unlocked after loading, whatever was saved.
			niveles[ 0 ].bloqueado = false; //se desbloquea el primer nivel.

		}
		

	}

	/// <summary>
	/// Level n is checked against level n-1 at index n-2. That level must be unlocked (else code 2)
	/// and passed (else code 3). For n=4 it reads niveles[2]. Level 1 always yields code 1, and a
	/// true yaDesbloqueoUnNivel yields code 0. nroNivel must not exceed cantNiveles + 1 for the
	/// index to exist.
	/// </summary>
	public bool PuedeDesbloquearNivel( int nroNivel ){

		int codigoResultado= 0; // 0 =  ya se desbloqueo un nivel,   1 = ya tiene desbloqueado el nivel, 2 = no se bloqueo el anterior, 3 = falta superar el nivel anterior 4 = puede desbloquear

		CargarDatos();

		if( !yaDesbloqueoUnNivel  ){

			codigoResultado = 1;

			if( nroNivel > 1 ){

				codigoResultado = 2;

				if(  !niveles[ nroNivel - 2 ].bloqueado ){

					codigoResultado = 3;

					if(  niveles[ nroNivel - 2 ].fueSuperado == 1 ){

						codigoResultado = 4;

						avisos.PlayAnimation( CadenaMensajes.desbloqueoInicio + nroNivel.ToString() + CadenaMensajes.desbloqueoFinal );

						return true;
					}
				}
			}
		}

		string mensajeAMostrar = string.Empty;

		// Code 4 has already returned, so only codes 0 to 3 reach this message switch.
		switch (  codigoResultado ) {
		
			case 0:
				mensajeAMostrar = CadenaMensajes.managerNiveles_Ya_Desbloqueo;
			break;
			case 1:
				mensajeAMostrar = CadenaMensajes.managerNiveles_Esta_Desbloqueado;
			break;
			case 2:
				mensajeAMostrar = CadenaMensajes.managerNiveles_Esta_Bloqueado_Anterior;
			break;
			case 3:
				mensajeAMostrar = CadenaMensajes.managerNiveles_Falta_Superar_Anterior ;
			break;
		
		};

		avisos.PlayAnimation( mensajeAMostrar  );

		return false;

	}




}
