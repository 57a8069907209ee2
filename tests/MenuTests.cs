/*
 * Checks the two main menus and the level select against saved preferences. It covers the volume
 * being restored and saved, where Play leads depending on whether the tutorial was played, the
 * store links, and how level buttons show locks and stars and unlock the next level. Each test
 * starts with empty preferences from the shared base class, so any preference a test needs is set
 * before its scene opens.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Juego
{
	[Fact]
	public void ElMenuVaAlTutorialYLuegoALaSeleccionYGuardaElVolumen()
	{
		// Set before the scene opens, so the menu has to read it on load into both the listener
		// and its slider.
		PlayerPrefs.SetFloat("VOLUMEN", 0.4f);
		Abrir("MenuPrincipal");
		Assert.Equal(0.4f, AudioListener.volume);
		Assert.Equal(0.4f, Buscar<UIProgressBar>("SliderVolumen").value);

		Hacer("set SliderVolumen 0.7", "click BotonCerrarOpciones");
		Assert.Equal(0.7f, AudioListener.volume);
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("VOLUMEN"));

		// Preferences start empty, so without JUGO_TUTORIAL the first Play goes to the tutorial.
		// Once the key is set, the same button goes to the level select.
		Hacer("click BotonJugar");
		Escena("Tutorial");

		PlayerPrefs.SetInt("JUGO_TUTORIAL", 1);
		Abrir("MenuPrincipal");
		Hacer("click BotonJugar");
		Escena("LevelSelect");
	}

	[Fact]
	public void ElMenuUIVaALaSeleccionAlTutorialYSale()
	{
		Abrir("MenuPrincipalUI");
		// With no saved VOLUMEN the slider starts at full volume, 1.
		Assert.Equal(1f, Buscar<Slider>("SliderVolumen").value);
		Hacer("set SliderVolumen 0.25", "click BotonCerrarOpciones");
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("VOLUMEN"));

		Hacer("click BotonJugar");
		Escena("LevelSelect");

		Abrir("MenuPrincipalUI");
		Hacer("click BotonTutorial");
		Escena("Tutorial");

		Abrir("MenuPrincipalUI");
		Hacer("click BotonSalir");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void LosBotonesDeTiendaAbrenSusPaginas()
	{
		Abrir("MenuPrincipal");
		// The expected list follows the click order, one opened address per button.
		Hacer("click BotonMasJuegos", "click BotonObtenerJuego", "click BotonUltimoJuego", "click BotonOtraPagina", "click BotonCalificar");
		Assert.Equal(new[] {
			"market://search?q=pub:SampleStudio",
			"https://play.google.com/store/apps/details?id=com.example.game",
			"market://details?id=com.example.othergame",
			"http://www.y8.com",
			"market://details?id=com.example.game" }, Application.openedURLs);
	}

	[Fact]
	public void LaSeleccionMuestraBloqueosYEstrellasCargaYAvisa()
	{
		PlayerPrefs.SetInt("ESTA_BLOQUEADO1", 0);
		PlayerPrefs.SetInt("_NIVEL_SUPERADO1", 1);
		PlayerPrefs.SetInt("_CANT_ESTRELLAS1", 2);
		Abrir("LevelSelect");
		Assert.Equal(2, PlayerPrefs.GetInt("CANT_NIVELES"));
		// GetComponentsInChildren also returns the button's own Image first. So the four flags are
		// the button plus three stars: two lit for the two saved, the third off.
		var estrellas = GameObject.Find("BotonNivel1").GetComponentsInChildren<Image>();
		Assert.Equal(new[] { true, true, true, false }, System.Array.ConvertAll(estrellas, e => e.enabled));
		Assert.Equal("NivelBloqueado", Buscar<Image>("BotonNivel2").sprite.name);

		// The locked level after a passed one is unlocked, with a notice that fades in and out.
		Hacer("click BotonNivel2", "wait 1");
		// Level 2 was locked but level 1 is passed, so the click unlocks it and saves
		// ESTA_BLOQUEADO2 as 0. The notice is fully shown after 1 s and faded out 5 s later.
		Assert.Equal("Desbloqueaste el nivel 2!", Buscar<Text>("TextoAviso").text);
		Assert.Equal("NivelDesbloqueado", Buscar<Image>("BotonNivel2").sprite.name);
		Assert.Equal(0, PlayerPrefs.GetInt("ESTA_BLOQUEADO2"));
		Assert.Equal(1f, Buscar<Image>("Aviso").canvasRenderer.GetAlpha());
		Hacer("wait 5");
		Assert.Equal(0f, Buscar<Image>("Aviso").canvasRenderer.GetAlpha());

		Hacer("click BotonNivel1");
		// Once a level is chosen, the other buttons stop taking clicks while the scene loads.
		Assert.False(Buscar<Button>("BotonNivel2").interactable);
		Escena("Escena_Ciudad_01_build");

		Abrir("LevelSelect");
		Hacer("key Escape");
		Escena("MenuPrincipal");
	}

	[Fact]
	public void GUINivelAbreElPrimerNivelLaPrimeraVezYSoloMuestraEstrellasDeNivelesSuperados()
	{
		PlayerPrefs.SetInt("_CANT_ESTRELLAS2", 3);
		Abrir("LevelSelect");
		// With empty preferences the scene saves level 1 as unlocked and level 2 as locked.
		Assert.Equal("NivelDesbloqueado", Buscar<Image>("BotonNivel1").sprite.name);
		Assert.Equal(0, PlayerPrefs.GetInt("ESTA_BLOQUEADO1"));
		Assert.Equal(1, PlayerPrefs.GetInt("ESTA_BLOQUEADO2"));
		// The slice skips the button's own Image. Stars saved for level 2 stay hidden because that
		// level was never passed.
		Assert.All(GameObject.Find("BotonNivel2").GetComponentsInChildren<Image>()[1..], e => Assert.False(e.enabled));
	}

	[Fact]
	public void ManagerNivelesDiceLaRazonDeCadaRespuesta()
	{
		Abrir("LevelSelect");
		var niveles = GameObject.FindGameObjectWithTag("MANAGER_NIVEL").GetComponent<ManagerNiveles>();
		// Raised to 4 so level 4 can be asked for. Each call below hits one answer in turn and
		// leaves its message in TextoAviso.
		niveles.cantNiveles = 4;
		PlayerPrefs.SetInt("ESTA_BLOQUEADO2", 1);
		PlayerPrefs.SetInt("ESTA_BLOQUEADO3", 0);
		PlayerPrefs.SetInt("_NIVEL_SUPERADO3", 1);
		var texto = Buscar<Text>("TextoAviso");

		// Level 1 is refused as already unlocked, and level 3 because level 2 before it is locked.
		// Level 2 is refused because level 1 was never passed, while level 4 is allowed since
		// level 3 is unlocked and passed.
		Assert.False(niveles.PuedeDesbloquearNivel(1));
		Assert.Equal(CadenaMensajes.managerNiveles_Esta_Desbloqueado, texto.text);
		Assert.False(niveles.PuedeDesbloquearNivel(3));
		Assert.Equal(CadenaMensajes.managerNiveles_Esta_Bloqueado_Anterior, texto.text);
		Assert.False(niveles.PuedeDesbloquearNivel(2));
		Assert.Equal(CadenaMensajes.managerNiveles_Falta_Superar_Anterior, texto.text);
		Assert.True(niveles.PuedeDesbloquearNivel(4));
		Assert.Equal("Desbloqueaste el nivel 4!", texto.text);
		// After this call the same level 4 is refused with the already-unlocked message.
		niveles.PuedeDesbloquearOtroNivel(true);
		Assert.False(niveles.PuedeDesbloquearNivel(4));
		Assert.Equal(CadenaMensajes.managerNiveles_Ya_Desbloqueo, texto.text);
	}
}
