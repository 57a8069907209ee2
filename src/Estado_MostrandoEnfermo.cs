/*
 * Tutorial step that points out the patient on the radar, reached from Estado_MostrandoRadar.
 * Ejecutar works in phases gated by mostrarMSJ and mostrarMask. First it shows the message and the
 * simbolo_red_radar sprite once the animations finish. Then it starts the radar highlight and
 * disables button 3. On a press it removes the highlight, switches to Estado_Libre and re-enables
 * button 3.
 */
using UnityEngine;
using Extensions;

public class Estado_MostrandoEnfermo : Estado_Base, Estados_Tutorial {
	
	private Estado_MostrandoEnfermo(){}
	
	public static readonly Estado_MostrandoEnfermo Instancia = new Estado_MostrandoEnfermo();
	
	#region implemented abstract members of IEstados
	
	public void Ejecutar(ManagerTutorial manager)
	{
		switch(etapa)
		{
		case ETAPA.MOSTRANDO_MENSAJE_INICIAL:
			
			if(!mostrarMSJ && manager.mensajes.FinalizoAnimacionTextura() && manager.mensajes.FinalizoAnimacion())
			{
				mostrarMSJ = true;
				manager.mensajes.MostrarPanel();
				manager.mensajes.EnviarMensaje (CadenaMensajes.mensajeTutorial_MostrarEnfermo);
					manager.mensajes.ActivarTabletSprite(true, "simbolo_red_radar", false);
			}
			
			if(!mostrarMask && manager.mensajes.FinalizoAnimacionTextura())
			{
				if(mostrarMSJ && manager.mensajes.FinalizoAnimacion())
				{
					manager.mensajes.Animar(MensajesTutorial.NRO_ANIMACION.MOSTRANDO_RADAR);
					mostrarMask = true;
					manager.ActivarBotonNro(false,3);
				}
			}
			else if(manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton() && manager.mensajes.FinalizoAnimacionTextura())
			{
				manager.mensajes.QuitarAnimacion(MensajesTutorial.NRO_ANIMACION.MOSTRANDO_RADAR);
				manager.CambiarEstado(Estado_Libre.Instancia);
				
				manager.ActivarBotonNro(true,3);

			}
			break;
			
		}
	}
		public void Salir (ManagerTutorial manager)
	{
			base.Salir (manager);
			// Here the sprite is hidden on exit, whereas Estado_MostrandoRadar hides its sprite on
			// the press.
			manager.mensajes.ActivarTabletSprite(false, "simbolo_red_radar", false);
	}
	
	void Estados_Tutorial.Start (ManagerTutorial manager)
	{
		base.Start (manager);
	}

	#endregion
	}
