/*
 * Walks the player through three explanation messages: the clock, whose animation is shown while
 * button 3 is disabled, then the building, then a closing building message, before handing over to
 * Estado_BajandoEnfermo. In the later stages mostrarMSJ is reused as a toggle: it is true while
 * the next message still has to be shown and false while a button press is awaited.
 */
using UnityEngine;
public class Estado_SubidoEnfermo : Estado_Base, Estados_Tutorial
{

	private Estado_SubidoEnfermo ()
	{
	}

	public static readonly Estado_SubidoEnfermo Instancia = new Estado_SubidoEnfermo ();
	
	public void Ejecutar (ManagerTutorial manager)
	{
		switch (etapa) {
		case ETAPA.MOSTRANDO_MENSAJE_INICIAL:
			if (!mostrarMSJ && manager.mensajes.FinalizoAnimacion()) {
					mostrarMSJ = true;
					manager.mensajes.MostrarPanel ();
					manager.mensajes.EnviarMensaje (CadenaMensajes.mensajeTutorial_Explicacion_Reloj);
			}
			// mostrarMask keeps the clock animation from restarting. The animation starts only
			// after the panel animation ends, and the stage ends only when the press and both
			// animations are done.
			if (!mostrarMask) {
					if (mostrarMSJ && manager.mensajes.FinalizoAnimacion()) {
							manager.mensajes.Animar (MensajesTutorial.NRO_ANIMACION.MOSTRANDO_RELOJ);
							mostrarMask = true;
							manager.ActivarBotonNro (false, 3);
					}
			} else {
					if (manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton() && manager.mensajes.FinalizoAnimacionTextura()) {
							manager.mensajes.QuitarAnimacion (MensajesTutorial.NRO_ANIMACION.MOSTRANDO_RELOJ);
							manager.mensajes.QuitarPanel ();
							manager.ActivarBotonNro (true, 3);
							etapa = ETAPA.ESPERANDO_INTERACCION_JUGADOR;
							// Setting mostrarMSJ here makes the next stage open its message first
							// instead of waiting on a press.
							mostrarMSJ = true;
					}
			}

			break;
		case ETAPA.ESPERANDO_INTERACCION_JUGADOR:
			if (mostrarMSJ) {
					if (manager.mensajes.FinalizoAnimacion()) {
							manager.mensajes.MostrarPanel ();
							manager.mensajes.EnviarMensaje (CadenaMensajes.mensajeTutorial_Explicacion_Edificio);
							mostrarMSJ = false;
					}
			} else {
					if (manager.mensajes.PresionoBoton()) {
							mostrarMSJ = true;
							manager.mensajes.QuitarPanel ();
							etapa = ETAPA.MOSTRANDO_MENSAJE_FINAL;
					}
			}
			break;

		case ETAPA.MOSTRANDO_MENSAJE_FINAL:
			if (mostrarMSJ) {
					if (manager.mensajes.FinalizoAnimacion()) {
							manager.mensajes.MostrarPanel ();
							manager.mensajes.EnviarMensaje (CadenaMensajes.mensajeTutorial_Explicacion_Edificio_final);
							mostrarMSJ = false;
					}
			} else {
					if (manager.mensajes.PresionoBoton()) {
							manager.CambiarEstado (Estado_BajandoEnfermo.Instancia);
					}
			}
			break;
		}
	}

	public void Salir (ManagerTutorial manager)
	{
	}

    void Estados_Tutorial.Start(ManagerTutorial manager)
    {
        this.Start(manager);
    }
}
