/*
 * Base for the gameplay tutorial states, and all of them share this reset. Start returns the stage
 * to the initial message, clears both flags, disables the buttons and ambulance control, and then
 * turns button 3 back on. Salir removes the message panel.
 */
using UnityEngine;
using Extensions;

public abstract class Estado_Base{
	
	protected enum ETAPA {MOSTRANDO_MENSAJE_INICIAL, ESPERANDO_INTERACCION_JUGADOR, MOSTRANDO_MENSAJE_FINAL};

	
	protected bool mostrarMSJ, mostrarMask;
	
	protected ETAPA etapa;
	
	public void Start (ManagerTutorial manager)
	{
		manager.ActivarBotones (false);
		etapa = ETAPA.MOSTRANDO_MENSAJE_INICIAL;
		mostrarMSJ = false;
		mostrarMask = false;
		
		manager.ControlarAmbulancia (false);

		// This comes after the blanket disable above, so button 3 ends up enabled.
		manager.ActivarBotonNro(true,3);
}

	public void Salir(ManagerTutorial manager)
	{
		manager.mensajes.QuitarPanel();
		}	
	
	
	protected void MostrarFelicitacion(ManagerTutorial manager, string mensaje)
	{
		manager.mensajes.MostrarPanel();
		manager.mensajes.EnviarMensaje (mensaje);
	
	}
	
}
