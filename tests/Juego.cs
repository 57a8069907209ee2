// Drives the example's scenes through the engine's frames, as a player at the example would.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine is one static world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Juego
{
	protected Juego()
	{
		Escenas.Registrar();
		PlayerPrefs.filePath = null;
		PlayerPrefs.DeleteAll();
		Application.quitRequested = false;
		Application.openedURLs.Clear();
		AudioListener.volume = 1;
	}

	protected static void Abrir(string escena)
	{
		SceneManager.Clear();
		Application.LoadLevel(escena);
		Hacer("wait 0.1");
	}

	protected static void Hacer(params string[] comandos)
	{
		foreach (string comando in comandos) Consola.Ejecutar(comando);
	}

	protected static T Buscar<T>(string nombre) where T : Component => GameObject.Find(nombre).GetComponent<T>();

	/// <summary>
	/// Runs the game until the condition holds, for at most the given seconds.
	/// </summary>
	protected static void EsperarHasta(Func<bool> condicion, float segundos)
	{
		for (int i = 0; i < segundos * Consola.FramesPorSegundo && !condicion(); i++) SceneManager.Frame();
		Assert.True(condicion());
	}

	protected static void Escena(string nombre, float segundos = 3)
	{
		EsperarHasta(() => Application.loadedLevelName == nombre, segundos);
		Hacer("wait 0.1");
	}

	// ---- a level ----

	protected static void EmpezarNivel()
	{
		Hacer("click BotonEntendido", "wait 0.5", "click BotonComenzar", "wait 1");
	}

	/// <summary>
	/// Drives ahead to the burning building and waits while the fire is put out.
	/// </summary>
	protected static void SalvarEdificio()
	{
		Hacer("hold UpArrow 2", "wait 12");
	}

	/// <summary>
	/// Waits for the summary and fills its bar.
	/// </summary>
	protected static void Resumen()
	{
		EsperarHasta(() => GameObject.Find("BotonProcesar") != null, 120);
		Hacer("click BotonProcesar", "wait 6");
	}

	protected static int EstrellasEncendidas()
	{
		int encendidas = 0;
		for (int i = 1; i <= 3; i++) if (GameObject.Find("Estrella" + i)) encendidas++;
		return encendidas;
	}
}
