/*
 * Runs the last tutorial step. It shows the control message, and on the player's press hands over
 * the ambulance, camera follow, buttons 0 to 5 and the pedestrian manager. It then polls
 * ManagerPeatonesTutorial until that reports its FINAL state and shows the completion message.
 * After a second press and the panel's exit animation, it loads LevelSelect.
 */
using UnityEngine;
public class Estado_Final : Estado_Base, Estados_Tutorial
{
	private Estado_Final (){
	}
	public static readonly Estado_Final Instancia = new Estado_Final ();

	/// <summary>
	/// final and cargandoNivel make closing the panel and loading the level each happen once a visit,
	/// even though Ejecutar runs every frame; Start clears them, as the instance is shared.
	/// </summary>
	bool final = false;
	bool cargandoNivel = false;

	public void Ejecutar (ManagerTutorial manager)
	{
		switch(etapa){
		case ETAPA.MOSTRANDO_MENSAJE_INICIAL:
			// The first branch opens the panel once the prior animation ends; because mostrarMSJ
			// is then true, later calls wait for the button press instead.
			if(!mostrarMSJ){
				if(manager.mensajes.FinalizoAnimacion()){
					mostrarMSJ = true;
					manager.mensajes.MostrarPanel ();
					manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_Iniciando_Control);
				}
			}else{
				if(manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton()){

					manager.mensajes.QuitarPanel ();
					etapa = ETAPA.ESPERANDO_INTERACCION_JUGADOR;

					manager.ControlarAmbulancia (true);
					manager.ActivarCameraFollow(true);
					manager.ActivarBotonNro(true, 0);
					manager.ActivarBotonNro(true, 1);
					manager.ActivarBotonNro(true, 2);
					manager.ActivarBotonNro(true, 3);
					manager.ActivarBotonNro(true, 4);
					manager.ActivarBotonNro(true, 5);

					manager.managerPeatones.enabled = true;
					manager.managerAmbulancia.ActivarSirena(true);
					etapa = ETAPA.ESPERANDO_INTERACCION_JUGADOR;
					manager.managerAmbulancia.PlaySoundArranque();
				}
			}
			break;
		case ETAPA.ESPERANDO_INTERACCION_JUGADOR:
			// This is true once the pedestrian manager has placed its quota of fires and returned
			// to waiting. It stays true only until that manager's timer moves it on after
			// tiempo_entre_spawns/2.5 seconds, 4 with a value of 10. Here the player also loses
			// ambulance control and the GUI panels.
			if(manager.managerPeatones.FinalizoElTutorial()){
				etapa = ETAPA.MOSTRANDO_MENSAJE_FINAL;
				manager.mensajes.MostrarPanel ();
				manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_Tutorial_Completado);
				manager.SacarBotonSkip();
				manager.OcultarPanelesGUI();
                manager.managerAmbulancia.SePuedeControlar(false);
			}
			break;
		case ETAPA.MOSTRANDO_MENSAJE_FINAL:
			if (!final)
			{
				if (manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton()){
					final = true;
					manager.mensajes.QuitarPanel ();
				}
			}else if(!cargandoNivel)
			{
				// Waiting for FinalizoAnimacion lets the panel's exit animation finish before the
				// scene load starts.
				if(manager.mensajes.FinalizoAnimacion()){
					cargandoNivel = true;
					manager.CargarNivel("LevelSelect");
				}
			}
			break;
		}
		
	}

    void Estados_Tutorial.Start(ManagerTutorial manager)
    {
        this.Start(manager);
        final = cargandoNivel = false;
    }

    void Estados_Tutorial.Salir(ManagerTutorial manager)
    {
        this.Salir(manager);
    }
}
