/*
 * Plays the city levels through the shared helpers and checks what the game shows and saves: score
 * and rescued count, stars and the advance button after the summary, the buildings needed per star
 * goal, a building burning down, the pause panel's buttons, traffic that moves only while playing,
 * GUI anchors and the level label. Most tests open the level directly and call EmpezarNivel before
 * anything starts moving.
 */
using UnityEngine;
using UnityEngine.UI;
using UnitySteer.Behaviors;
using Xunit;

public class NivelTests : Juego
{
	[Fact]
	public void UnNivelSuperadoGuardaSusEstrellasYDesbloqueaElSiguiente()
	{
		Abrir("LevelSelect");
		Hacer("click BotonNivel1");
		Escena("Escena_Ciudad_01_build");
		EmpezarNivel();
		// Each saved building adds 100 points, so three give "300" and "3 / 3".
		for (int i = 0; i < 3; i++) SalvarEdificio();
		Assert.Equal("3 / 3", Buscar<UILabel>("LabelEnfermos").text);
		Assert.Equal("300", Buscar<UILabel>("Puntaje").text);

		Resumen();
		Assert.Equal(3, EstrellasEncendidas());
		// A passed level turns the advance button into a play button that loads the next level; a
		// lost one turns it into a restart.
		Assert.Equal("BotonPlay", Buscar<UISprite>("BotonAvanzar").spriteName);
		Assert.Equal(1, PlayerPrefs.GetInt("_NIVEL_SUPERADO1"));
		Assert.Equal(3, PlayerPrefs.GetInt("_CANT_ESTRELLAS1"));
		Assert.Equal(0, PlayerPrefs.GetInt("ESTA_BLOQUEADO2"));

		Hacer("click BotonAvanzar");
		Escena("Escena_Ciudad_02_build");

		// The level select shows what the run saved.
		Abrir("LevelSelect");
		Assert.Equal("NivelDesbloqueado", Buscar<Image>("BotonNivel2").sprite.name);
		// All four Images are on: the button's own plus its three stars.
		Assert.All(GameObject.Find("BotonNivel1").GetComponentsInChildren<Image>(), estrella => Assert.True(estrella.enabled));
	}

	[Fact]
	public void UnNivelPerdidoSeGuardaEnCeroYSeVuelveAJugar()
	{
		// A former pass with 2 stars gets overwritten. No building is saved here, so the level is
		// stored as not passed with 0 stars.
		PlayerPrefs.SetInt("_NIVEL_SUPERADO1", 1);
		PlayerPrefs.SetInt("_CANT_ESTRELLAS1", 2);
		Abrir("Escena_Ciudad_01_build");
		EmpezarNivel();
		Resumen();

		Assert.Equal("0 / 3", Buscar<UILabel>("LabelEnfermos").text);
		Assert.Equal(0, EstrellasEncendidas());
		Assert.Equal("BotonReiniciarNivel", Buscar<UISprite>("BotonAvanzar").spriteName);
		Assert.Equal(0, PlayerPrefs.GetInt("_NIVEL_SUPERADO1"));
		Assert.Equal(0, PlayerPrefs.GetInt("_CANT_ESTRELLAS1"));

		// The restart reloads the same level and shows its starting notice again.
		Hacer("click BotonAvanzar", "wait 2");
		Assert.Equal("Escena_Ciudad_01_build", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("BotonEntendido"));
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(2, 2)]
	public void LasEstrellasSeEncienden_En03_06Y09(int salvados, int estrellas)
	{
		Abrir("Escena_Ciudad_01_build");
		EmpezarNivel();
		for (int i = 0; i < salvados; i++) SalvarEdificio();
		Resumen();

		Assert.Equal(estrellas, EstrellasEncendidas());
		Assert.Equal(estrellas, PlayerPrefs.GetInt("_CANT_ESTRELLAS1"));
		// The summary bar shows the share saved, compared to one decimal place: 1 of 3 gives about
		// 0.33.
		Assert.Equal((float)salvados / 3, Buscar<UIProgressBar>("SliderResumen").value, 1);
	}

	/// <summary>
	/// The expected counts fit 30 %, 60 % and 90 % of the fires for one, two and three stars,
	/// rounded half to even. For example, 5 × 0.3 = 1.5 gives 2, 15 × 0.3 = 4.5 gives 4, 5 × 0.6
	/// gives 3 and 10 × 0.9 gives 9.
	/// </summary>
	[Theory]
	[InlineData(1, 5, 2)]
	[InlineData(1, 15, 4)]
	[InlineData(2, 5, 3)]
	[InlineData(3, 10, 9)]
	public void LosEdificiosASalvarRedondeanElPorcentajeAlPar(int estrellas, int incendios, int necesarios)
	{
		Abrir("Escena_Ciudad_01_build");
		var juego = Buscar<ManagerJuego>("ManagerJuego");
		juego.nroDeEstrellasParaGanarNivel = estrellas;
		juego.managerPeatones.cant_enfermos_en_nivel = incendios;
		var tabla = juego.panelAvisoInicial.transform.GetChild(0);
		// The start table gets at least one icon per fire. After the start button, only as many
		// stay active as buildings must be saved.
		for (int i = tabla.childCount; i < incendios; i++) new GameObject("Icono").transform.parent = tabla;

		Hacer("click BotonEntendido");
		int visibles = 0;
		for (int i = 0; i < tabla.childCount; i++) if (tabla.GetChild(i).gameObject.activeSelf) visibles++;
		Assert.Equal(necesarios, visibles);
	}

	[Fact]
	public void UnEdificioQueNadieApagaSeQuema()
	{
		Abrir("Escena_Ciudad_01_build");
		EmpezarNivel();
		var edificio = Buscar<ManagerEdificioIncendiandose>("Edificio1");
		Assert.True(edificio.Incendiandose);
		Assert.NotNull(GameObject.Find("PuntoRadar1"));

		// After 31 s with no one putting it out, the building burns: its fire object is off, its
		// radar point is gone and the count stays at 0.
		Hacer("wait 31");
		Assert.True(edificio.SeQuemo());
		Assert.False(edificio.fuego.activeSelf);
		Assert.Null(GameObject.Find("PuntoRadar1"));
		Assert.Equal("El edificio se quemo...", Buscar<UILabel>("LabelAviso").text);
		Assert.Equal("0 / 3", Buscar<UILabel>("LabelEnfermos").text);
	}

	[Fact]
	public void ElPanelDePausaPausaYCadaBotonHaceLoSuyo()
	{
		Abrir("Escena_Ciudad_01_build");
		EmpezarNivel();
		var panel = GameObject.Find("PanelPausa").transform;
		Hacer("key Escape", "wait 1");
		// GameObject.Find skips inactive objects, so a null here shows the fire manager is
		// switched off while paused. The panel moves to y 0 when shown and back to 1000 on
		// continue.
		Assert.Equal(0, panel.position.y, 1);
		Assert.Null(GameObject.Find("ManagerIncendios"));

		Hacer("click BotonContinuar", "wait 1");
		Assert.Equal(1000, panel.position.y, 1);
		Assert.NotNull(GameObject.Find("ManagerIncendios"));

		// Both restart buttons go back to the level's starting notice.
		Hacer("key Escape", "wait 1", "click BotonReiniciarAmbulancia", "wait 2");
		Assert.NotNull(GameObject.Find("BotonEntendido"));

		EmpezarNivel();
		Hacer("key Escape", "wait 1", "click BotonReiniciarNivel", "wait 2");
		Assert.NotNull(GameObject.Find("BotonEntendido"));

		EmpezarNivel();
		Hacer("key Escape", "wait 1", "click BotonMenuPrincipal");
		Escena("MenuPrincipal");

		Abrir("Escena_Ciudad_01_build");
		EmpezarNivel();
		Hacer("key Escape", "wait 1", "click BotonSalir");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void ElTransitoAvanzaJugandoYSeDetieneEnPausa()
	{
		Abrir("Escena_Ciudad_01_build");
		var auto = GameObject.Find("Auto").transform;
		var peaton = GameObject.Find("Peaton").transform;
		Vector3 antes = auto.position;
		Hacer("wait 1");
		// Before the start button, nothing in traffic moves.
		Assert.Equal(antes, auto.position);

		EmpezarNivel();
		antes = auto.position;
		Vector3 peatonAntes = peaton.position;
		Hacer("wait 1");
		// Once playing, the car covers 8 units in one second, compared in whole units, and the
		// pedestrian's animator gets speed 0.5.
		Assert.Equal(8, Vector3.Distance(antes, auto.position), 0);
		Assert.NotEqual(peatonAntes, peaton.position);
		Assert.Equal(0.5f, Buscar<Animator>("ModeloPeaton").GetFloat("Speed"));

		// The half second lets the pause take effect before the position is measured.
		Hacer("key Escape", "wait 0.5");
		antes = auto.position;
		Hacer("wait 1");
		Assert.Equal(antes, auto.position);
	}

	[Fact]
	public void LasAnclasSeApaganAlSegundoYVuelvenAlGirar()
	{
		Abrir("Escena_Ciudad_01_build");
		// A second GUI root with its own anchor: each one turns its anchors back on after a turn.
		var otraRaiz = new GameObject("OtraRaiz");
		var otraAncla = new GameObject("OtraAncla").AddComponent<UIAnchor>();
		otraAncla.transform.parent = otraRaiz.transform;
		otraRaiz.AddComponent<QuitarAnchorStretchNGUI>();
		var ancla = Buscar<UIAnchor>("PanelIzq");
		Assert.True(ancla.enabled);
		Hacer("wait 1.1");
		Assert.False(ancla.enabled);
		Assert.False(otraAncla.enabled);
		Assert.False(Buscar<UIStretch>("Fondo").enabled);

		Hacer("rotate");
		Assert.True(ancla.enabled);
		Assert.True(otraAncla.enabled);
		Hacer("wait 1.1");
		Assert.False(ancla.enabled);
		Assert.False(otraAncla.enabled);
	}

	[Fact]
	public void LaEtiquetaMuestraElNumeroDeNivel()
	{
		Abrir("Escena_Ciudad_02_build");
		Assert.Equal("Nivel 2", Buscar<UILabel>("LabelNroNivel").text);
	}
}
