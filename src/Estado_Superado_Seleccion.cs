/*
 * Last step of the level-select tutorial. It shows the get-stars message; a press hides it,
 * removes the skip button and sets mostrarMSJ. The final stage then shows the completion message
 * once, and on another press hides the panel and calls CargarNivel with LevelSelect.
 */
using UnityEngine;
using Extensions;

public class Estado_Superado_Seleccion : Estado_Base_Seleccion, Estados_Seleccion_Nivel_Tutorial {
	
	
	/// <summary>
	/// Nothing in this class sets this flag to false, so the switch body runs on every call.
	/// </summary>
	bool ejecutar = true;
	
	private Estado_Superado_Seleccion(){}
	
	public static readonly Estado_Superado_Seleccion Instancia = new Estado_Superado_Seleccion();
	
	#region implemented abstract members of IEstados
	
	public void Ejecutar(ManagerSeleccionNivel_Tutorial manager)
	{
		if(ejecutar)
		{

		
		switch(etapa)
		{
		case ETAPA_SELECCION.MOSTRANDO_MENSAJE_INICIAL:
			
			if(manager.mensajes.FinalizoAnimacion())
			{
					manager.mensajes.MostrarPanel();
					manager.mensajes.EnviarMensaje (CadenaMensajes.mensajeTutorial_Obtener_Estrellas);
				etapa = ETAPA_SELECCION.ESPERANDO_INTERACCION_JUGADOR;
			}
			break;
		case ETAPA_SELECCION.ESPERANDO_INTERACCION_JUGADOR:
			
			if(manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
			{
				manager.mensajes.QuitarPanel();
				etapa = ETAPA_SELECCION.MOSTRANDO_MENSAJE_FINAL;
				manager.SacarBotonSkip();
					mostrarMSJ=true;
			}
			break;
		case ETAPA_SELECCION.MOSTRANDO_MENSAJE_FINAL:
			
			// mostrarMSJ goes from true to false once the message is sent, so this stage first
			// shows the completion text and only on later calls accepts the press.
			if(mostrarMSJ)
				{
					if(manager.mensajes.FinalizoAnimacion())
					{
						manager.mensajes.MostrarPanel();
						manager.mensajes.EnviarMensaje (CadenaMensajes.mensajeTutorialSeleccion_Completado);
						mostrarMSJ = false;
					}
				}
			else if(manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
			{
				manager.mensajes.QuitarPanel();
				manager.CargarNivel("LevelSelect");
			}
			break;
		}
		}
	}
	
	void Estados_Seleccion_Nivel_Tutorial.Start (ManagerSeleccionNivel_Tutorial manager)
	{
		base.Start (manager);
	}
	void Estados_Seleccion_Nivel_Tutorial.Salir (ManagerSeleccionNivel_Tutorial manager)
	{
		base.Salir (manager);
	}
	#endregion
}
