/*
 * Tutorial step explaining the radar, reached from Estado_MostrandoReiniciar. Ejecutar shows the
 * radar message and the simbolo_O_radar sprite once the previous animation ends, then starts the
 * radar highlight and disables button 3. When the animation and texture animation have finished
 * and the button is pressed, it removes the highlight and switches to Estado_MostrandoEnfermo.
 */
using UnityEngine;
using Extensions;

public class Estado_MostrandoRadar : Estado_Base, Estados_Tutorial {

	private Estado_MostrandoRadar(){}
	
	public static readonly Estado_MostrandoRadar Instancia = new Estado_MostrandoRadar();

	#region implemented abstract members of IEstados

	public void Ejecutar(ManagerTutorial manager)
	{
		switch(etapa)
		{
		case ETAPA.MOSTRANDO_MENSAJE_INICIAL:
			
			if(!mostrarMSJ && manager.mensajes.FinalizoAnimacion())
			{
				mostrarMSJ = true;
				manager.mensajes.MostrarPanel();
				manager.mensajes.EnviarMensaje (CadenaMensajes.mensajeTutorial_Radar);
				manager.mensajes.ActivarTabletSprite(true, "simbolo_O_radar", false);
			}
			
			if(!mostrarMask)
			{
				if(mostrarMSJ && manager.mensajes.FinalizoAnimacion())
				{
					manager.mensajes.Animar(MensajesTutorial.NRO_ANIMACION.MOSTRANDO_RADAR);
					mostrarMask = true;
						manager.ActivarBotonNro(false,3);

				}
			}
			else if(manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton()&& manager.mensajes.FinalizoAnimacionTextura())
			{
				manager.mensajes.QuitarAnimacion(MensajesTutorial.NRO_ANIMACION.MOSTRANDO_RADAR);
				
				manager.CambiarEstado(Estado_MostrandoEnfermo.Instancia);
				// These run after CambiarEstado returns, so the sprite is hidden and button 3 ends
				// enabled, whatever the state change did.
				manager.mensajes.ActivarTabletSprite(false, "simbolo_O_radar", false);
					manager.ActivarBotonNro(true,3);
			}
			break;

		}
	}
	
	void Estados_Tutorial.Start (ManagerTutorial manager)
	{
		base.Start (manager);
	}
	void Estados_Tutorial.Salir (ManagerTutorial manager)
	{
		base.Salir (manager);
	}
	#endregion
}
