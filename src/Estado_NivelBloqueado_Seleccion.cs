/*
 * Level-select tutorial step entered from Estado_Bienvenida_Seleccion. Once the current animation
 * ends, it shows the unlocked-level message with the NivelDesactivado tablet sprite. After another
 * finished animation and a button press, it hides the panel and sprite and switches to
 * Estado_Superado_Seleccion.
 */
using UnityEngine;
using Extensions;

public class Estado_NivelBloqueado_Seleccion : Estado_Base_Seleccion , Estados_Seleccion_Nivel_Tutorial {
	
	
	private Estado_NivelBloqueado_Seleccion(){}
	
	public static readonly Estado_NivelBloqueado_Seleccion Instancia = new Estado_NivelBloqueado_Seleccion();
	
	#region implemented abstract members of IEstados
	
	public void Ejecutar(ManagerSeleccionNivel_Tutorial manager)
	{
		switch(etapa)
		{
		case ETAPA_SELECCION.MOSTRANDO_MENSAJE_INICIAL:
			
			if(manager.mensajes.FinalizoAnimacion())
			{
				manager.mensajes.MostrarPanel();
				manager.mensajes.EnviarMensaje (CadenaMensajes.mensajeTutorial_Nivel_Desbloqueado);
				manager.mensajes.ActivarTabletSprite(true, "NivelDesactivado", false);
				// Advancing the stage right away means the message is sent once, not on every
				// later call while the animation stays finished.
				etapa = ETAPA_SELECCION.ESPERANDO_INTERACCION_JUGADOR;
			}
			break;
		case ETAPA_SELECCION.ESPERANDO_INTERACCION_JUGADOR:
			
			if(manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
			{
				manager.mensajes.QuitarPanel();
				manager.mensajes.ActivarTabletSprite(false, "NivelDesactivado", false);
				manager.CambiarEstado(Estado_Superado_Seleccion.Instancia);
			}
			break;
		}
	}
	
	void Estados_Seleccion_Nivel_Tutorial.Start (ManagerSeleccionNivel_Tutorial manager)
	{
		base.Start (manager);
	}
	void Estados_Seleccion_Nivel_Tutorial.Salir (ManagerSeleccionNivel_Tutorial manager)
	{
		base.Salir(manager);
	}
	#endregion
}
