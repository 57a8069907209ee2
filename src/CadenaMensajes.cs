/// <summary>
/// Every text the game shows, in one place.
/// </summary>
public static class CadenaMensajes {

	// Tutorial de manejo
	public static string mensajeTutorial_Bienvenida = "Bienvenido, conductor! Con el acelerador y el freno manejas la ambulancia.";
	/// <summary>
	/// Every field is a public static string that is not readonly, so any code can replace a text
	/// at run time and every later reader sees the new one.
	/// </summary>
	public static string mensajeTutorial_Reiniciar = "Si la ambulancia queda atascada, este boton la reinicia.";
	public static string mensajeTutorial_Radar = "El radar te muestra donde estan los edificios en llamas.";
	public static string mensajeTutorial_MostrarEnfermo = "Un punto rojo en el radar es un edificio que se esta incendiando.";
	public static string mensajeTutorial_Llamada_Recibida = "Atencion! Recibimos una llamada de emergencia.";
	public static string mensajeTutorial_Explicacion_Reloj = "El reloj marca el tiempo que queda antes de que el edificio se queme.";
	public static string mensajeTutorial_Explicacion_Edificio = "Maneja hasta el edificio en llamas y detente a su lado.";
	public static string mensajeTutorial_Explicacion_Edificio_final = "Al llegar, el agua apagara el fuego.";
	public static string mensajeTutorial_Explicacion_Dinero = "Por cada edificio salvado recibes dinero.";
	public static string mensajeTutorial_Iniciando_Control = "Ahora tienes el control. Ve a apagar el incendio!";
	public static string mensajeTutorial_Tutorial_Completado = "Tutorial completado! Ya puedes jugar los niveles.";

	// Tutorial de seleccion de nivel
	public static string mensajeTutorialSeleccion_Bienvenida = "Aqui eliges el nivel que quieres jugar.";
	/// <summary>
	/// These two sit in the selection group but share the driving tutorial's mensajeTutorial_
	/// prefix, while the rest of the group uses mensajeTutorialSeleccion_.
	/// </summary>
	public static string mensajeTutorial_Nivel_Bloqueado = "Los niveles activados se pueden jugar.";
	public static string mensajeTutorial_Nivel_Desbloqueado = "Los niveles desactivados se desbloquean superando el nivel anterior.";
	public static string mensajeTutorial_Obtener_Estrellas = "Salva mas edificios para ganar hasta tres estrellas por nivel.";
	public static string mensajeTutorialSeleccion_Completado = "Listo! Elige un nivel para comenzar.";

	// Avisos del juego
	public static string llamadaPaciente = "Llamada de emergencia: un edificio se incendia!";
	/// <summary>
	/// The notices from here to nivelNoSuperado are whole sentences with nothing to append, unlike
	/// estrellasNecesarias and nroLevel below.
	/// </summary>
	public static string pacienteSalvado = "Edificio salvado!";
	public static string edificioPerdido = "El edificio se quemo...";
	public static string finalDelNivel = "Final del nivel";
	public static string nivelSuperado = "Nivel superado!";
	public static string nivelNoSuperado = "Nivel no superado";
	/// <summary>
	/// Ends in a colon and a space, so a count appended right after it reads as its own word.
	/// </summary>
	public static string estrellasNecesarias = "Edificios a salvar: ";
	/// <summary>
	/// The trailing space keeps a number appended to it from running into the word.
	/// </summary>
	public static string nroLevel = "Nivel ";

	// Seleccion de nivel
	public static string desbloqueoInicio = "Desbloqueaste el nivel ";
	/// <summary>
	/// Closes the sentence that desbloqueoInicio opens; with that text's trailing space, what is
	/// put between the two reads as one sentence, e.g. "Desbloqueaste el nivel 2!".
	/// </summary>
	public static string desbloqueoFinal = "!";
	/// <summary>
	/// The four managerNiveles texts each describe a different outcome of an unlock attempt: a
	/// level already unlocked, this level already unlocked, the previous level locked, and the
	/// previous level not yet passed.
	/// </summary>
	public static string managerNiveles_Ya_Desbloqueo = "Ya desbloqueaste un nivel.";
	public static string managerNiveles_Esta_Desbloqueado = "Este nivel ya esta desbloqueado.";
	public static string managerNiveles_Esta_Bloqueado_Anterior = "El nivel anterior esta bloqueado.";
	public static string managerNiveles_Falta_Superar_Anterior = "Primero supera el nivel anterior.";
}
