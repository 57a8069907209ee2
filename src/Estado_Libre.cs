/*
 * Gameplay tutorial step reached from Estado_MostrandoEnfermo. Start runs only the base reset.
 * Ejecutar waits for the current animation to end, then shows the incoming-call message once and
 * enables the pedestrian manager. After the message and texture animations finish and the button
 * is pressed, it switches to Estado_SubidoEnfermo.
 */
using UnityEngine;
using Extensions;
using UnitySteer.Behaviors;

public class Estado_Libre : Estado_Base, Estados_Tutorial {
	
	
	private Estado_Libre(){}
	
	public static readonly Estado_Libre Instancia = new Estado_Libre();
	
	#region implemented abstract members of IEstados
	
	public void Ejecutar(ManagerTutorial manager)
	{
		switch(etapa)
		{
		case ETAPA.MOSTRANDO_MENSAJE_INICIAL:
			
			if(!mostrarMSJ)
			{
				if(manager.mensajes.FinalizoAnimacion())
				{
					mostrarMSJ = true;
					manager.mensajes.MostrarPanel();
					manager.mensajes.EnviarMensaje (CadenaMensajes.mensajeTutorial_Llamada_Recibida);
					manager.managerPeatones.enabled=true;

				}
			}
			else if(manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton() && manager.mensajes.FinalizoAnimacionTextura())
			{
				manager.CambiarEstado(Estado_SubidoEnfermo.Instancia);
			}
			break;

		}
	}
	
	void Estados_Tutorial.Start (ManagerTutorial manager)
	{
		base.Start (manager);
	}
	void Estados_Tutorial.Salir(ManagerTutorial manager)
	{
		base.Salir(manager);
	}
	#endregion
}
