/*
 * Drives one tutorial step as a shared singleton that ManagerTutorial calls repeatedly through
 * Ejecutar, branching on the inherited etapa and mostrarMSJ. In the initial stage it waits for the
 * previous message animation to end, shows the control message, and hands control straight to
 * Estado_Final.
 */
using UnityEngine;

public class Estado_BajandoEnfermo : Estado_Base, Estados_Tutorial {

	private Estado_BajandoEnfermo (){
	}

	public static readonly Estado_BajandoEnfermo Instancia = new Estado_BajandoEnfermo ();
	
	public void Ejecutar (ManagerTutorial manager)
	{
		switch(etapa){
		case ETAPA.MOSTRANDO_MENSAJE_INICIAL:
			if(!mostrarMSJ && manager.mensajes.FinalizoAnimacion()){
				mostrarMSJ = true;
				manager.mensajes.MostrarPanel ();
				manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_Iniciando_Control);
				manager.CambiarEstado (Estado_Final.Instancia);
			}
			break;
		case ETAPA.ESPERANDO_INTERACCION_JUGADOR:
			if(manager.mensajes.FinalizoAnimacion()){
				manager.mensajes.MostrarPanel ();
				manager.mensajes.EnviarMensaje (CadenaMensajes.mensajeTutorial_Explicacion_Dinero);
				etapa = ETAPA.MOSTRANDO_MENSAJE_FINAL;
			}
			break;
		case ETAPA.MOSTRANDO_MENSAJE_FINAL:
			// Both the ended animation and a button press are required, so the panel closes only
			// after the player has had the text in front of them.
			if(manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton()){
				manager.mensajes.QuitarPanel();
				manager.CambiarEstado (Estado_Final.Instancia);	
			
			}
			break;
		}
	}

    void Estados_Tutorial.Start(ManagerTutorial manager)
    {
        this.Start(manager);
    }

    void Estados_Tutorial.Salir(ManagerTutorial manager)
    {
        this.Salir(manager);
    }
}
