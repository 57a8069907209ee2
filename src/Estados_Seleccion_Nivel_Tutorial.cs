/// <summary>
/// A step of the level-select tutorial, run by ManagerSeleccionNivel_Tutorial.
/// </summary>
public interface Estados_Seleccion_Nivel_Tutorial {

	void Start (ManagerSeleccionNivel_Tutorial manager);
	void Ejecutar (ManagerSeleccionNivel_Tutorial manager);
	void Salir (ManagerSeleccionNivel_Tutorial manager);
}
