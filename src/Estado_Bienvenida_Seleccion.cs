/*
 * Opening step of the level-select tutorial, moving one stage forward per qualifying Ejecutar
 * call. After the message animation ends and the button is pressed, it hides the panel. When
 * FinalizoAnimacion next reports true, it shows the locked-level message with the NivelActivado
 * tablet sprite. A further press clears the sprite and switches to
 * Estado_NivelBloqueado_Seleccion.
 */
using UnityEngine;
using Extensions;

public class Estado_Bienvenida_Seleccion : Estado_Base_Seleccion, Estados_Seleccion_Nivel_Tutorial {
	
	
	private Estado_Bienvenida_Seleccion(){}
	
	/// <summary>
	/// The constructor is private, so this is the only instance, and its stage and flags persist
	/// between uses.
	/// </summary>
	public static readonly Estado_Bienvenida_Seleccion Instancia = new Estado_Bienvenida_Seleccion();
	
	
	#region implemented abstract members of IEstados
	/// <summary>
	/// Neither this Start nor the base one resets etapa, so entering this state again resumes from
	/// the stage it last reached.
	/// </summary>
	public new void Start (ManagerSeleccionNivel_Tutorial manager)
	{
		base.Start (manager);
		
		manager.mensajes.MostrarPanel();
		manager.mensajes.EnviarMensaje (CadenaMensajes.mensajeTutorialSeleccion_Bienvenida);
	}
	
	public void Ejecutar(ManagerSeleccionNivel_Tutorial manager)
	{
		switch(etapa)
		{
		case ETAPA_SELECCION.MOSTRANDO_MENSAJE_INICIAL:
			
			if(manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
			{
				manager.mensajes.QuitarPanel();
				etapa = ETAPA_SELECCION.ESPERANDO_INTERACCION_JUGADOR;
			}
			break;
		case ETAPA_SELECCION.ESPERANDO_INTERACCION_JUGADOR:
			
			if(manager.mensajes.FinalizoAnimacion())
			{
				manager.mensajes.MostrarPanel();
				manager.mensajes.EnviarMensaje (CadenaMensajes.mensajeTutorial_Nivel_Bloqueado);
				manager.mensajes.ActivarTabletSprite(true, "NivelActivado", false);
				
				etapa = ETAPA_SELECCION.MOSTRANDO_MENSAJE_FINAL;
			}
			break;
		case ETAPA_SELECCION.MOSTRANDO_MENSAJE_FINAL:
			
			if(manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
			{
				manager.mensajes.ActivarTabletSprite(false, "NivelActivado", false);
				manager.CambiarEstado(Estado_NivelBloqueado_Seleccion.Instancia);
			}
			break;
		default:
			break;
			
		}
	}
	void Estados_Seleccion_Nivel_Tutorial.Salir (ManagerSeleccionNivel_Tutorial manager)
	{
		base.Salir(manager);
	}
	#endregion
}
