/*
 * Base for the level-select tutorial states. Unlike Estado_Base, Start only clears the two flags
 * and leaves etapa at the stage it last held; Salir removes the message panel.
 */
using UnityEngine;
using Extensions;


public abstract class Estado_Base_Seleccion {
	protected enum ETAPA_SELECCION {MOSTRANDO_MENSAJE_INICIAL, ESPERANDO_INTERACCION_JUGADOR, MOSTRANDO_MENSAJE_FINAL};
	
	protected bool mostrarMSJ, mostrarMask;
	
	protected ETAPA_SELECCION etapa;
	
	#region implemented abstract members of IEstados

	public void Start (ManagerSeleccionNivel_Tutorial manager)
	{
		mostrarMSJ = false;
		mostrarMask = false;
	}
	
	public void Salir(ManagerSeleccionNivel_Tutorial manager)
	{
		manager.mensajes.QuitarPanel();
	}
	#endregion
}
