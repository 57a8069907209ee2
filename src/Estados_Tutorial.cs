/// <summary>
/// A step of the driving tutorial; ManagerTutorial calls Start on entry, Ejecutar every frame and
/// Salir on leaving.
/// </summary>
public interface Estados_Tutorial {

	void Start (ManagerTutorial manager);
	void Ejecutar (ManagerTutorial manager);
	void Salir (ManagerTutorial manager);
}
