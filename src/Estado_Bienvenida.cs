/*
 * Welcome step of the gameplay tutorial, used through its single shared instance. Start shows the
 * welcome message and starts the clock animation. Ejecutar is called repeatedly: once the message
 * animation ends it highlights the throttle and brake with the Tablet sprite one time. On a later
 * button press it clears both and switches to Estado_MostrandoReiniciar.
 */
using UnityEngine;
using Extensions;

public class Estado_Bienvenida : Estado_Base, Estados_Tutorial {
	
	
	private Estado_Bienvenida(){}
	
	public static readonly Estado_Bienvenida Instancia = new Estado_Bienvenida();
	
	#region implemented abstract members of IEstados
	
	/// <summary>
	/// This hides the base Start, and because it is public it also serves as the interface's Start.
	/// </summary>
	public new void Start (ManagerTutorial manager)
	{
		base.Start (manager);
		
		manager.mensajes.MostrarPanel();
		manager.mensajes.EnviarMensaje (CadenaMensajes.mensajeTutorial_Bienvenida);
		
		// The flag is set true here to mean the highlight is still pending; Ejecutar consumes it
		// once.
		mostrarMask = true;
		
		manager.managerReloj.PlayAnimationIn(40f);
	}
	
	public void Ejecutar(ManagerTutorial manager)
	{
		switch(etapa)
		{
		case ETAPA.MOSTRANDO_MENSAJE_INICIAL:

			if(manager.mensajes.FinalizoAnimacion())
			{
				if(mostrarMask)
				{
					mostrarMask = false;
					manager.mensajes.Animar(MensajesTutorial.NRO_ANIMACION.MOSTRANDO_ACELERADOR_FRENO);
					manager.mensajes.ActivarSpriteRectangular(true, "Tablet", true);
				}
				if(manager.mensajes.PresionoBoton())
				{
					manager.mensajes.QuitarAnimacion(MensajesTutorial.NRO_ANIMACION.MOSTRANDO_ACELERADOR_FRENO);
					manager.mensajes.ActivarSpriteRectangular(false, "Tablet", false);
					manager.CambiarEstado(Estado_MostrandoReiniciar.Instancia);
				}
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
