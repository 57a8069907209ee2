/*
 * Walks the driving and level-select tutorials message by message through the shared helpers. Leer
 * waits for an exact message text, then lets its animation run out before pressing the message
 * button, so each step only goes on once the expected text has come up. The driving tutorial is
 * played twice in one test, the second time letting the fire's time run out before driving to it.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : Juego
{
	static string Mensaje() => Buscar<UILabel>("LabelMensaje").text;

	static void Leer(string mensaje)
	{
		// The 1.5 s wait outlasts the message animation, which the last test shows done within 1 s
		// of a new message.
		EsperarHasta(() => Mensaje() == mensaje, 10);
		Hacer("wait 1.5", "click BotonMensaje");
	}

	[Fact]
	public void ElTutorialDeManejoLlevaDelSaludoAlIncendioYALaSeleccionCadaVez()
	{
		for (int vez = 0; vez < 2; vez++) Manejo(vez == 1);
	}

	static void Manejo(bool tarde)
	{
		// Needed because the first run saves JUGO_TUTORIAL.
		PlayerPrefs.DeleteAll();
		Abrir("Tutorial");
		Leer(CadenaMensajes.mensajeTutorial_Bienvenida);
		Leer(CadenaMensajes.mensajeTutorial_Reiniciar);
		// One more message is passed here without checking its text.
		Hacer("wait 1", "click BotonMensaje");
		Leer(CadenaMensajes.mensajeTutorial_Radar);
		Leer(CadenaMensajes.mensajeTutorial_MostrarEnfermo);
		Leer(CadenaMensajes.mensajeTutorial_Llamada_Recibida);
		Assert.True(Buscar<ManagerEdificioIncendiandose>("Edificio1").Incendiandose);
		Leer(CadenaMensajes.mensajeTutorial_Explicacion_Reloj);
		Leer(CadenaMensajes.mensajeTutorial_Explicacion_Edificio);
		Leer(CadenaMensajes.mensajeTutorial_Explicacion_Edificio_final);
		// The ambulance only takes control after the control message, when the accelerator button
		// turns on.
		Assert.False(Buscar<CarControl>("Ambulancia").enabled);
		Leer(CadenaMensajes.mensajeTutorial_Iniciando_Control);
		Assert.True(Buscar<UIButton>("BotonAcelerador").isEnabled);

		// The player drives to the fire, the second time after its 120 s ran out, and the water
		// puts it out.
		if (tarde) Hacer("wait 121");
		SalvarEdificio();
		Assert.False(Buscar<ManagerEdificioIncendiandose>("Edificio1").Incendiandose);
		// Saving the building rescues its patient, scores 100, plays the coin sound and stops the
		// siren.
		Assert.True(Buscar<ManagerPeatonesTutorial>("ManagerIncendios").RescatoEnfermo());
		Assert.Equal("100", Buscar<ManagerAmbulancia>("Ambulancia").puntaje.GetComponent<UILabel>().text);
		Assert.Equal("Monedas", Buscar<AudioSource>("Ambulancia").lastOneShot.name);
		Assert.False(Buscar<AudioSource>("Sirena").isPlaying);

		Leer(CadenaMensajes.mensajeTutorial_Tutorial_Completado);
		Escena("LevelSelect");
		// Finishing the tutorial saves JUGO_TUTORIAL, which sends the main menu's Play to the
		// level select.
		Assert.True(PlayerPrefs.HasKey("JUGO_TUTORIAL"));
	}

	[Fact]
	public void SaltearElTutorialDeManejoVaALaSeleccion()
	{
		Abrir("Tutorial");
		// Skipping saves the same key as finishing.
		Hacer("click BotonSkip");
		Escena("LevelSelect");
		Assert.True(PlayerPrefs.HasKey("JUGO_TUTORIAL"));
	}

	[Fact]
	public void ElTutorialDeSeleccionPausaGuardaElVolumenYTermina()
	{
		Abrir("TutorialSeleccion");
		Leer(CadenaMensajes.mensajeTutorialSeleccion_Bienvenida);

		// Pausing moves the pause panel to y 0. Continuing saves the volume set meanwhile and
		// brings back the tutorial panel.
		Hacer("key Escape", "wait 1");
		Assert.Equal(0, GameObject.Find("PanelPausa").transform.position.y, 1);
		Hacer("set SliderVolumen 0.3", "click BotonContinuar", "wait 1");
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("VOLUMEN"));
		Assert.Equal(0, GameObject.Find("PanelTutorial").transform.position.y, 1);

		Leer(CadenaMensajes.mensajeTutorial_Nivel_Bloqueado);
		Leer(CadenaMensajes.mensajeTutorial_Nivel_Desbloqueado);
		Leer(CadenaMensajes.mensajeTutorial_Obtener_Estrellas);
		Leer(CadenaMensajes.mensajeTutorialSeleccion_Completado);
		Escena("LevelSelect");

		Abrir("TutorialSeleccion");
		Hacer("click BotonSkip");
		Escena("LevelSelect");

		Abrir("TutorialSeleccion");
		// The on-screen pause button opens the same panel as Escape.
		Hacer("click BotonPausa", "wait 1", "click BotonSalir");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void UnaPresionSeCuentaUnaVezYUnMensajeNuevoBorraLaNoLeida()
	{
		Abrir("TutorialSeleccion");
		var mensajes = Buscar<MensajesTutorial>("PanelMensajes");
		// A press is counted once: the first check takes it and the next gives false. A new
		// message drops a press not yet read, and its animation is not done until about a second
		// later.
		mensajes.PresionarBoton();
		Assert.True(mensajes.PresionoBoton());
		Assert.False(mensajes.PresionoBoton());

		mensajes.PresionarBoton();
		mensajes.EnviarMensaje("Hola");
		Assert.False(mensajes.PresionoBoton());
		Assert.False(mensajes.FinalizoAnimacion());
		Hacer("wait 1");
		Assert.True(mensajes.FinalizoAnimacion());
		Assert.Equal("Hola", Mensaje());
	}
}
