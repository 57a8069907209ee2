/*
 * Tutorial step showing the restart control, reached from Estado_Bienvenida. In the initial stage
 * it shows the message, then the restart highlight with button 3 disabled; a press removes the
 * highlight and moves to the final stage. There, camera follow is turned off once the player's
 * ambulance comes within 12 units of the main camera, and a further press switches to
 * Estado_MostrandoRadar.
 */
using UnityEngine;
using Extensions;

public class Estado_MostrandoReiniciar : Estado_Base, Estados_Tutorial {

	private Estado_MostrandoReiniciar(){}
	
	public static readonly Estado_MostrandoReiniciar Instancia = new Estado_MostrandoReiniciar();

   	/// <summary>
   	/// This latch makes the distance check turn camera follow off at most once. It is reset in
   	/// Start because the instance is shared.
   	/// </summary>
   	private bool desactivarCamara = false;
	#region implemented abstract members of IEstados

	public new void Start (ManagerTutorial manager)
	{
		base.Start (manager);
			
		desactivarCamara=false;
	}
	
	public void Ejecutar(ManagerTutorial manager)
	{
		switch(etapa)
		{
		case ETAPA.MOSTRANDO_MENSAJE_INICIAL:

			if(!mostrarMSJ && manager.mensajes.FinalizoAnimacion())
			{
				mostrarMSJ = true;
					manager.mensajes.MostrarPanel();
				manager.mensajes.EnviarMensaje (CadenaMensajes.mensajeTutorial_Reiniciar);
			}
			
			if(!mostrarMask)
			{
				if(mostrarMSJ && manager.mensajes.FinalizoAnimacion())
				{
					manager.mensajes.Animar(MensajesTutorial.NRO_ANIMACION.MOSTRANDO_REINICIAR);
					mostrarMask = true;
						manager.ActivarBotonNro(false,3);
					
				}
			}
			else if(manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton() && manager.mensajes.FinalizoAnimacionTextura())
			{
				manager.mensajes.QuitarAnimacion(MensajesTutorial.NRO_ANIMACION.MOSTRANDO_REINICIAR);
				etapa = ETAPA.MOSTRANDO_MENSAJE_FINAL;
					manager.ActivarBotonNro(true,3);
			}
			break;
		case ETAPA.MOSTRANDO_MENSAJE_FINAL:
				if(!desactivarCamara)
				{
					// For example, with the ambulance 10 units from the camera, follow is turned
					// off and the check stops running.
					if(Vector3.Distance(manager.ambulanciaJugador.transform.position, manager.camaraPrincipal.transform.position) <= 12)
					{
						manager.ActivarCameraFollow(false);
							desactivarCamara = true;
					}
				}
			if(manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
			{
				manager.CambiarEstado(Estado_MostrandoRadar.Instancia);
					// This turns follow off even when the ambulance never came within 12 units.
					manager.ActivarCameraFollow(false);
					desactivarCamara=true;
					}
			break;
		}
	}
	
	void Estados_Tutorial.Salir (ManagerTutorial manager)
	{
		base.Salir (manager);
	}
	#endregion
}
