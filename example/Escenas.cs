// The scenes of the game, built in code as the engine would load them, in build order. Each holds
// what its managers look up, and binds its buttons to the game's public methods.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;
using UnitySteer.Behaviors;

/// <summary>
/// Each builder creates its objects from nothing and fills every manager field by hand, so a field
/// that no builder sets keeps its default value.
/// </summary>
public static class Escenas
{
	public static void Registrar()
	{
		// Each name is bound to a builder for when that scene is loaded; the names must match
		// those loaded elsewhere, such as MenuPrincipal in Consola.Main, LevelSelect from the
		// tutorial's skip button and the Escena_Ciudad names built in LevelSelect.
		SceneManager.Register("MenuPrincipal", MenuPrincipal);
		// The lambda delays building until load; level 1 passes 3 fires, 1 star needed and
		// tiempoVida 30, and level 2 passes 4, 2 and 25.
		SceneManager.Register("Escena_Ciudad_01_build", () => Nivel(3, 1, 30f));
		SceneManager.Register("Escena_Ciudad_02_build", () => Nivel(4, 2, 25f));
		SceneManager.Register("LevelSelect", LevelSelect);
		SceneManager.Register("Tutorial", Tutorial);
		SceneManager.Register("TutorialSeleccion", TutorialSeleccion);
		SceneManager.Register("MenuPrincipalUI", MenuPrincipalUI);
		SceneManager.Register("Escena_AD", () => Nuevo("Publicidad").AddComponent<IAS_Handler>());
	}

	// ---- piezas ----

	static GameObject Nuevo(string nombre, GameObject padre = null, float x = 0, float y = 0, float z = 0, string tag = null, bool activo = true)
	{
		var go = new GameObject(nombre);
		// The parent is set before the position, so x, y and z are local to the parent; with no
		// parent they are world coordinates.
		if (padre != null) go.transform.parent = padre.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		if (tag != null) go.tag = tag;
		go.SetActive(activo);
		return go;
	}

	/// <summary>
	/// A chaining shorthand for AddComponent; the new() constraint admits only component types with
	/// a public parameterless constructor.
	/// </summary>
	static T Con<T>(this GameObject go) where T : Component, new() => go.AddComponent<T>();

	static UIButton Boton(string nombre, GameObject padre, params EventDelegate.Callback[] acciones)
	{
		// The sprite takes the button's own name; callbacks are added in argument order, which is
		// the order Consola.Presionar runs them, and with none the button does nothing when
		// clicked.
		var boton = Nuevo(nombre, padre).Con<UIButton>();
		boton.gameObject.Con<UISprite>().spriteName = nombre;
		foreach (var accion in acciones) EventDelegate.Add(boton.onClick, accion);
		return boton;
	}

	static Button BotonUI(string nombre, GameObject padre, UnityAction accion = null)
	{
		var boton = Nuevo(nombre, padre).Con<Button>();
		boton.gameObject.Con<Image>().sprite = Dibujo(nombre);
		// A null action leaves the button with no listener; LevelSelect adds its level buttons'
		// listener afterwards.
		if (accion != null) boton.onClick.AddListener(accion);
		return boton;
	}

	static UILabel Etiqueta(string nombre, GameObject padre, string texto = "")
	{
		var label = Nuevo(nombre, padre).Con<UILabel>();
		label.text = texto;
		return label;
	}

	static UISprite Sprite(string nombre, GameObject padre, string sprite, bool activo = true)
	{
		var s = Nuevo(nombre, padre, activo: activo).Con<UISprite>();
		s.spriteName = sprite;
		return s;
	}

	// Blank art: a sprite or clip with a name and nothing else.
	static Sprite Dibujo(string nombre) => new Sprite { name = nombre };
	/// <summary>
	/// Each call makes a separate object, so LevelSelect creates its locked and unlocked sprites
	/// once and shares them across all level buttons.
	/// </summary>
	static AudioClip Clip(string nombre) => new AudioClip { name = nombre };

	static MusicManager Musica()
	{
		// Tagged MusicManager, with an AudioSource on the same object; every scene that calls this
		// gets its own copy, and LevelSelect keeps no reference to it.
		var go = Nuevo("Musica", tag: "MusicManager");
		go.Con<AudioSource>();
		var musica = go.Con<MusicManager>();
		musica.musicaNormal = Clip("MusicaNormal");
		musica.musicaEmergencia = Clip("MusicaEmergencia");
		return musica;
	}

	static UICamera CamaraNGUI() => Nuevo("CamaraNGUI").Con<UICamera>();

	static TweenAlpha Desvanecer(GameObject go)
	{
		// Set to fade from 1 to 0 but disabled, so it stays idle until something enables it.
		var tween = go.Con<TweenAlpha>();
		tween.from = 1;
		tween.to = 0;
		tween.enabled = false;
		return tween;
	}

	static GuiSmart BotonesTienda(GameObject padre)
	{
		// Each of the five buttons is a child of the GuiSmart object and calls a method of that
		// same instance.
		var gui = Nuevo("GuiSmart", padre).Con<GuiSmart>();
		Boton("BotonMasJuegos", gui.gameObject, gui.moreGames);
		Boton("BotonObtenerJuego", gui.gameObject, gui.get_the_game);
		Boton("BotonUltimoJuego", gui.gameObject, gui.get_the_last_game);
		Boton("BotonOtraPagina", gui.gameObject, gui.play_other_page);
		Boton("BotonCalificar", gui.gameObject, gui.rate_me);
		return gui;
	}

	// ---- menus ----

	static void MenuPrincipal()
	{
		var menu = Nuevo("ManagerMenuPrincipal").Con<ManagerMenuPrincipal>();
		menu.camaraNGUI = CamaraNGUI();
		menu.musicManager = Musica();
		var panel = Nuevo("PanelMenu");
		panel.Con<UIPanel>();
		Boton("BotonJugar", panel, menu.CargarNivel);
		Boton("BotonTutorial", panel, menu.CargarTutorial);
		Boton("BotonSalir", panel, menu.OnGameCloseMessage);
		var opciones = Nuevo("PanelOpciones");
		opciones.Con<UIPanel>();
		menu.sliderVolumen = Nuevo("SliderVolumen", opciones).Con<UIProgressBar>();
		EventDelegate.Add(menu.sliderVolumen.onChange, menu.CambiarVolumen);
		Boton("BotonCerrarOpciones", opciones, menu.SalirDePausa);
		BotonesTienda(panel);
	}

	static void MenuPrincipalUI()
	{
		var menu = Nuevo("ManagerLogicaMenuPrincipal").Con<ManagerLogicaMenuPrincipal>();
		menu.musicManager = Musica();
		var canvas = Nuevo("Canvas");
		BotonUI("BotonJugar", canvas, menu.CargarNivel);
		BotonUI("BotonTutorial", canvas, menu.CargarTutorial);
		BotonUI("BotonSalir", canvas, menu.OnGameCloseMessage);
		menu.sliderVolumen = Nuevo("SliderVolumen", canvas).Con<Slider>();
		menu.sliderVolumen.onValueChanged.AddListener(v => menu.CambiarVolumen());
		BotonUI("BotonCerrarOpciones", canvas, menu.SalirDePausa);
		// Unlike BotonesTienda, only three store buttons are made, and they are children of the
		// canvas, not of the GuiSmart object.
		var gui = Nuevo("GuiSmart", canvas).Con<GuiSmart>();
		BotonUI("BotonMasJuegos", canvas, gui.moreGames);
		BotonUI("BotonObtenerJuego", canvas, gui.get_the_game);
		BotonUI("BotonCalificar", canvas, gui.rate_me);
	}

	static void LevelSelect()
	{
		Musica();
		var seleccion = Nuevo("ManagerSeleccionNivel", tag: "MenuPrincipal").Con<ManagerSeleccionNivel>();
		var niveles = Nuevo("ManagerNiveles", tag: "MANAGER_NIVEL").Con<ManagerNiveles>();
		// Drives the button loop below; it must not exceed 2, since only Escena_Ciudad_01_build
		// and Escena_Ciudad_02_build are registered.
		niveles.cantNiveles = 2;

		var aviso = Nuevo("Aviso");
		aviso.Con<Image>().sprite = Dibujo("FondoAviso");
		Nuevo("TextoAviso", aviso).Con<Text>();
		// Two faders sit on one object: the first keeps the default 0 to 1, and the second is set
		// to run 1 to 0.
		aviso.Con<FadeAlphaTweenUI>();
		var fadeOut = aviso.Con<FadeAlphaTweenUI>();
		fadeOut.desde = 1;
		fadeOut.hasta = 0;
		niveles.avisos = aviso.Con<ManagerAvisosJuego>();

		var menu = Nuevo("MenuSeleccionNivel", tag: "MenuSeleccionNivel");
		menu.Con<FadeAlphaTweenUI>();
		// DesactivarInteractividadUI on this root can switch every level button and the two bottom
		// buttons at once, since all of them are its children.
		menu.Con<DesactivarInteractividadUI>();
		var bloqueado = Dibujo("NivelBloqueado");
		var desbloqueado = Dibujo("NivelDesbloqueado");
		for (int n = 1; n <= niveles.cantNiveles; n++)
		{
			var boton = BotonUI("BotonNivel" + n, menu);
			var nivel = boton.gameObject.Con<GUINivel>();
			nivel.nroNivel = n;
			// n = 1 gives "Escena_Ciudad_01_build", matching Registrar; the zero is fixed, so the
			// pattern holds only for single-digit n.
			nivel.nombreNivel = "Escena_Ciudad_0" + n + "_build";
			nivel.spriteTexturaBloqueado = bloqueado;
			nivel.spriteTexturaDesbloqueado = desbloqueado;
			boton.onClick.AddListener(nivel.CargarNivel);
			// Disabled, so enabling it later calls OnEnable and plays the fade from its start.
			boton.gameObject.Con<FadeAlphaTweenUI>().enabled = false;
			for (int e = 1; e <= 3; e++)
				Nuevo("Estrella" + e, boton.gameObject).Con<Image>().sprite = Dibujo("Estrella");
		}
		BotonUI("BotonVolver", menu, seleccion.MostrarMenuDeSalida);
		BotonUI("BotonSalir", menu, seleccion.SalirDelJuego);
	}

	// ---- tutoriales ----

	static MensajesTutorial Mensajes(int cantMascaras)
	{
		// The panel starts at y -600, the same spot as posicionOut, so messages begin at the out
		// position and move in to y -200.
		var panel = Nuevo("PanelMensajes", null, 0, -600);
		panel.Con<UIPanel>();
		var mensajes = panel.Con<MensajesTutorial>();
		mensajes.posicionIn = Nuevo("PosicionInMensajes", null, 0, -200).transform;
		mensajes.posicionOut = Nuevo("PosicionOutMensajes", null, 0, -600).transform;
		mensajes.label = Etiqueta("LabelMensaje", panel);
		Boton("BotonMensaje", panel, mensajes.PresionarBoton);
		mensajes.spriteTablet = Sprite("SpriteTablet", panel, "", false);
		mensajes.spriteRectangular = Sprite("SpriteRectangular", panel, "", false);
		mensajes.mascaras = new GameObject[cantMascaras];
		// Each mask is named from the enum: i is cast to MensajesTutorial.NRO_ANIMACION and its
		// name is appended; TutorialSeleccion passes 0, so it gets an empty array.
		for (int i = 0; i < cantMascaras; i++)
			mensajes.mascaras[i] = Sprite("Mascara" + (MensajesTutorial.NRO_ANIMACION)i, null, "Mascara", false).gameObject;
		return mensajes;
	}

	static void TutorialSeleccion()
	{
		var manager = Nuevo("ManagerSeleccionNivel_Tutorial").Con<ManagerSeleccionNivel_Tutorial>();
		manager.camaraNGUI = CamaraNGUI();
		manager.musicManager = Musica();
		manager.posicionIn = Nuevo("PosicionIn").transform;
		// In sits at the origin, Out at y 1000 and the main panel's out at y -1000; the pause
		// panel below starts at y 1000, on the Out spot.
		manager.posicionOut = Nuevo("PosicionOut", null, 0, 1000).transform;
		manager.posicionOutPanelPrincipal = Nuevo("PosicionOutPanelPrincipal", null, 0, -1000).transform;
		manager.panelFondo = Nuevo("PanelFondo").Con<UIPanel>();
		manager.panelTutorial = Nuevo("PanelTutorial").Con<UIPanel>();
		Boton("BotonPausa", manager.panelTutorial.gameObject, manager.MostrarMenuDeSalida);
		manager.botonSkip = Boton("BotonSkip", manager.panelTutorial.gameObject, manager.SkipTutorial);
		Desvanecer(manager.botonSkip.gameObject);
		manager.panelPausa = Nuevo("PanelPausa", null, 0, 1000).Con<UIPanel>();
		var volumen = Nuevo("SliderVolumen", manager.panelPausa.gameObject).Con<UIProgressBar>();
		// The slider takes the current volume before its delegate is added, so this first
		// assignment cannot call CambiarVolumenGlobal through it; the lambda reads
		// manager.musicManager at call time.
		volumen.value = AudioListener.volume;
		EventDelegate.Add(volumen.onChange, () => manager.musicManager.CambiarVolumenGlobal(volumen.value));
		Boton("BotonContinuar", manager.panelPausa.gameObject, manager.SalirDePausa);
		Boton("BotonSalir", manager.panelPausa.gameObject, manager.SalirDelJuego);
		manager.mensajes = Mensajes(0);
	}

	/// <summary>
	/// Carries what Calles built back to Tutorial and Nivel, which wire the same pieces to
	/// different managers.
	/// </summary>
	class Ciudad
	{
		public MusicManager musica;
		public ManagerAmbulancia ambulancia;
		public Camera camara, camaraSecundaria;
		public ManagerRelojJuego reloj;
		public ManagerAvisosJuego_Legacy avisos;
		public radar radar;
		public ManagerEdificioIncendiandose[] edificios;
		public GameObject incendios;
	}

	// What the tutorial and the levels share: the ambulance and its cameras, the clock, the
	// notices, the radar, the score and the buildings, the n-th one 30 units further ahead.
	static Ciudad Calles(int cantEdificios, GameObject panelIzq, GameObject panelDer)
	{
		var c = new Ciudad { musica = Musica() };
		// The main camera is at (0, 8, -8) and tagged MainCamera; the secondary sits 40 up, starts
		// disabled and gets ControlCamaraSecundaria to move it.
		c.camara = Nuevo("CamaraPrincipal", null, 0, 8, -8, "MainCamera").Con<Camera>();
		var secundaria = Nuevo("CamaraSecundaria", null, 0, 40, 0, "CamaraSecundaria");
		c.camaraSecundaria = secundaria.Con<Camera>();
		c.camaraSecundaria.enabled = false;
		secundaria.Con<ControlCamaraSecundaria>();

		var ambulancia = Nuevo("Ambulancia");
		ambulancia.Con<AudioSource>();
		ambulancia.Con<CarControl>();
		c.ambulancia = ambulancia.Con<ManagerAmbulancia>();
		c.ambulancia.clipArranque = Clip("Arranque");
		c.ambulancia.clipRing = Clip("Telefono");
		c.ambulancia.clipMonedas = Clip("Monedas");
		c.ambulancia.sirena = Nuevo("Sirena", ambulancia).Con<AudioSource>();
		c.ambulancia.sirena.clip = Clip("Sirena");
		c.ambulancia.agua = Nuevo("Agua", ambulancia, 0, 1, 2, activo: false);
		c.ambulancia.agua.Con<ParticleSystem>();
		var enfermero = Nuevo("Enfermero").Con<ControlEnfermero>();
		enfermero.animator = enfermero.gameObject.Con<Animator>();
		// The nurse is a separate root, linked to the ambulance through objetoRoot rather than
		// parented to it.
		enfermero.objetoRoot = ambulancia.transform;

		// The score is stored on the ambulance manager, and Nivel reads it back from there for
		// ManagerJuego.
		c.ambulancia.puntaje = Etiqueta("Puntaje", panelDer, "0").gameObject.Con<Puntaje>();

		var reloj = Sprite("Reloj", null, "Reloj").gameObject;
		c.reloj = reloj.Con<ManagerRelojJuego>();
		c.reloj.posicionIN = Nuevo("PosicionINReloj", null, -300, 200).transform;
		c.reloj.posicionOUT = Nuevo("PosicionOUTReloj", null, -600, 200).transform;
		reloj.transform.position = c.reloj.posicionOUT.position;

		var avisos = Nuevo("Avisos", null, 0, 600);
		Etiqueta("LabelAviso", avisos);
		c.avisos = avisos.Con<ManagerAvisosJuego_Legacy>();
		c.avisos.posicionIN = Nuevo("PosicionINAvisos", null, 0, 300).transform;
		c.avisos.posicionOUT = Nuevo("PosicionOUTAvisos", null, 0, 600).transform;

		c.radar = Nuevo("Radar", panelIzq).Con<radar>();
		c.radar.ambulancia = ambulancia.transform;
		c.radar.escala = 2;
		c.incendios = Nuevo("ManagerIncendios");
		// Buildings and radar dots are arrays of the same length, so index i pairs building i with
		// dot i; building i stands at z = 30 × (i + 1), e.g. 30, 60 and 90 for three.
		c.edificios = new ManagerEdificioIncendiandose[cantEdificios];
		c.radar.puntos = new GameObject[cantEdificios];
		for (int i = 0; i < cantEdificios; i++)
		{
			var edificio = Nuevo("Edificio" + (i + 1), c.incendios, 0, 0, 30 * (i + 1)).Con<ManagerEdificioIncendiandose>();
			edificio.ambulancia = ambulancia.transform;
			edificio.fuego = Nuevo("Fuego", edificio.gameObject, activo: false);
			edificio.fuego.Con<ParticleSystem>();
			c.edificios[i] = edificio;
			c.radar.puntos[i] = Sprite("PuntoRadar" + (i + 1), c.radar.gameObject, "PuntoRojo", false).gameObject;
		}
		return c;
	}

	static void Tutorial()
	{
		// The tutorial's side panels are roots of their own, not under a UI Root as in Nivel, and
		// Calles gets one building.
		var panelIzq = Nuevo("PanelIzq").Con<UIPanel>();
		var panelDer = Nuevo("PanelDer").Con<UIPanel>();
		var c = Calles(1, panelIzq.gameObject, panelDer.gameObject);
		var manager = Nuevo("ManagerTutorial", tag: "ManagerTutorial").Con<ManagerTutorial>();
		manager.managerMusica = c.musica;
		manager.managerAmbulancia = c.ambulancia;
		manager.ambulanciaJugador = c.ambulancia.gameObject;
		manager.camaraPrincipal = c.camara;
		manager.camaraSecundaria = c.camaraSecundaria;
		manager.managerReloj = c.reloj;
		manager.panelIzq = panelIzq;
		manager.panelDer = panelDer;
		manager.mensajes = Mensajes(4);

		var peatones = c.incendios.Con<ManagerPeatonesTutorial>();
		// The tutorial's spawner lives on the ManagerIncendios object and starts disabled;
		// ManagerTutorial holds it as managerPeatones.
		peatones.enabled = false;
		peatones.modelosPeaton = c.edificios;
		peatones.radar_activo = c.radar;
		peatones.avisos = c.avisos;
		peatones.reloj = c.reloj;
		peatones.managerAmbulancia = c.ambulancia;
		peatones.clipNormal = c.musica.musicaNormal;
		manager.managerPeatones = peatones;

		// Los pedales y el volante se manejan con las flechas; el 3 es el boton para saltear.
		manager.botones = new[] {
			Boton("BotonAcelerador", panelDer.gameObject), Boton("BotonFreno", panelDer.gameObject),
			Boton("BotonReiniciar", panelIzq.gameObject), Boton("BotonSkip", panelIzq.gameObject, () => manager.CargarNivel("LevelSelect")),
			Boton("BotonIzquierda", panelIzq.gameObject), Boton("BotonDerecha", panelDer.gameObject) };
		// Index 3 of the array above is BotonSkip, so reordering the array changes which button
		// fades; its click loads LevelSelect.
		manager.botonSkip = manager.botones[3];
		Desvanecer(manager.botonSkip.gameObject);
	}

	// ---- niveles ----

	static UIPanel Panel(string nombre, GameObject padre = null, float y = 0, bool activo = true)
	{
		return Nuevo(nombre, padre, 0, y, activo: activo).Con<UIPanel>();
	}

	// A side panel's item that slides in from below when the level starts, the second one later.
	static void Deslizar(GameObject item, Transform desde, float x, float retraso)
	{
		// Reads the item's parent, so the item must already have one, and every caller passes
		// something under panelIzq or panelDer; the target is a new child of that parent at (x,
		// 0), so the pause button ends at x -400.
		var tween = item.Con<TweenTransform>();
		tween.from = desde;
		tween.to = Nuevo("Lugar" + item.name, item.transform.parent.gameObject, x, 0).transform;
		// A delay of 1 makes the radar and LabelEnfermos start one second after the pause button
		// and the score.
		tween.delay = retraso;
		tween.duration = 0.5f;
	}

	static Transform Camino(string nombre, params float[] xz)
	{
		var camino = Nuevo(nombre).Con<PathManager>();
		// xz holds x, z pairs, so (20, 0, 20, 100, 40, 100, 40, 0) makes four nodes, _Nodo1 to
		// _Nodo4, at y 0; an odd count throws on xz[i + 1].
		for (int i = 0; i < xz.Length; i += 2)
			Nuevo("_Nodo" + (i / 2 + 1), camino.gameObject, xz[i], 0, xz[i + 1]).Con<NodoTrafico>();
		return camino.transform;
	}

	static GameObject Transito<T>(string nombre, string tag, Transform camino, float velocidad) where T : AutonomousVehicle, new()
	{
		// Starts at the first node's x and z, at y 0, so a path needs at least one node.
		var go = Nuevo(nombre, null, camino.GetChild(0).position.x, 0, camino.GetChild(0).position.z, tag);
		go.Con<SteerForPathSimplified>();
		go.Con<T>().MaxSpeed = velocidad;
		go.Con<ControlDeVehiculo>().path = camino.GetComponent<PathManager>();
		return go;
	}

	static void Nivel(int cantIncendios, int estrellasParaGanar, float tiempoVida)
	{
		var juego = Nuevo("ManagerJuego", tag: "ManagerJuego").Con<ManagerJuego>();
		juego.nroDeEstrellasParaGanarNivel = estrellasParaGanar;
		juego.camaraNGUI = CamaraNGUI();
		juego.posicionInPausa = Nuevo("PosicionInPausa", null, 0, 1000).transform;
		juego.posicionOutPausa = Nuevo("PosicionOutPausa").transform;
		juego.posicionOutGUI = Nuevo("PosicionOutGUI", null, 0, -1000).transform;

		var raiz = Nuevo("UI Root");
		raiz.Con<QuitarAnchorStretchNGUI>();
		juego.panelIzq = Panel("PanelIzq", raiz);
		juego.panelDer = Panel("PanelDer", raiz);
		juego.panelIzq.gameObject.Con<UIAnchor>();
		juego.panelDer.gameObject.Con<UIAnchor>();
		// Calles runs after both side panels exist, because it places the score and the radar
		// under them.
		var c = Calles(cantIncendios, juego.panelIzq.gameObject, juego.panelDer.gameObject);
		juego.managerMusica = c.musica;
		juego.ambulanciaJugador = c.ambulancia.gameObject;
		juego.camaraPrincipal = c.camara;
		juego.camaraSecundaria = c.camaraSecundaria;
		juego.managerReloj = c.reloj;
		juego.avisos = c.avisos;
		juego.puntaje = c.ambulancia.puntaje;

		var pausa = Boton("BotonPausa", juego.panelIzq.gameObject, juego.MostrarMenuPausa);
		Deslizar(pausa.gameObject, juego.posicionOutGUI, -400, 0);
		Deslizar(c.radar.gameObject, juego.posicionOutGUI, -300, 1);
		juego.labelEnfermosGUI = Etiqueta("LabelEnfermos", juego.panelDer.gameObject);
		Deslizar(juego.puntaje.gameObject, juego.posicionOutGUI, 400, 0);
		Deslizar(juego.labelEnfermosGUI.gameObject, juego.posicionOutGUI, 300, 1);
		Nuevo("Fondo", raiz).Con<UIStretch>();

		var presentacion = Panel("PanelPresentacion", raiz).gameObject;
		juego.panelPresentacionInicial = presentacion;
		Etiqueta("LabelNroNivel", presentacion).gameObject.Con<LabelNroNivel>();
		// Two callbacks run in order: PausarPaneles, then ActivarPanelAvisoInicial.
		Boton("BotonEntendido", presentacion, juego.PausarPaneles, juego.ActivarPanelAvisoInicial);

		// Starts inactive; its table gets one icon per fire, e.g. three for level 1, each using
		// whatever sprite name ManagerJuego holds at build time.
		var aviso = Panel("PanelAvisoInicial", raiz, activo: false).gameObject;
		juego.panelAvisoInicial = aviso;
		var tabla = Nuevo("Tabla", aviso);
		tabla.Con<UITable>();
		for (int i = 1; i <= cantIncendios; i++)
			Sprite("Icono" + i, tabla, juego.nombreSpriteEnfermoNecesarioSalvar);
		Boton("BotonComenzar", aviso, juego.ActivarPanelesJuego, juego.IniciarJuego);

		var panelPausa = Panel("PanelPausa", raiz, 1000);
		juego.panelPausa = panelPausa;
		Boton("BotonContinuar", panelPausa.gameObject, juego.SacarPausa);
		Boton("BotonReiniciarNivel", panelPausa.gameObject, juego.ReiniciarNivel);
		Boton("BotonReiniciarAmbulancia", panelPausa.gameObject, juego.ReiniciarAmbulancia);
		Boton("BotonMenuPrincipal", panelPausa.gameObject, juego.VolverAlMenuPrincipal);
		Boton("BotonSalir", panelPausa.gameObject, juego.SalirDelJuego);

		juego.panelResumen = Panel("PanelResumen", raiz, 1000);
		juego.panelResumen.gameObject.Con<IAS_Handler>();
		juego.labelEstrellasNecesarias = Etiqueta("LabelEstrellasNecesarias", juego.panelResumen.gameObject);
		var secundario = Panel("PanelResumenSecundario", juego.panelResumen.gameObject, 0, false);
		juego.panelResumenSecundario = secundario;
		Boton("BotonProcesar", secundario.gameObject, juego.ComenzarProcesadoResumen);
		juego.sliderResumen = Nuevo("SliderResumen", secundario.gameObject).Con<UIProgressBar>();
		juego.estrellasNGUI = new GameObject[3];
		for (int i = 0; i < 3; i++)
			juego.estrellasNGUI[i] = Sprite("Estrella" + (i + 1), secundario.gameObject, "Estrella", false).gameObject;
		juego.sistemaParticulasSliderResumen = Nuevo("Particulas", secundario.gameObject);
		juego.sistemaParticulasSliderResumen.Con<ParticleSystem>();
		juego.botonAvanzar = Boton("BotonAvanzar", secundario.gameObject, juego.AvanzarDeEscena);
		juego.botonAvanzar.gameObject.SetActive(false);

		// The level spawner goes on the ManagerIncendios object, with cant_enfermos_en_nivel equal
		// to the building count and tiempo_entre_spawns set to 5.
		var peatones = c.incendios.Con<Manager_Peatones>();
		peatones.cant_enfermos_en_nivel = cantIncendios;
		peatones.tiempo_entre_spawns = 5;
		peatones.tiempo_vida_enfermo = tiempoVida;
		peatones.modelosPeaton = c.edificios;
		peatones.radar_activo = c.radar;
		peatones.avisos = c.avisos;
		peatones.reloj = c.reloj;
		peatones.managerAmbulancia = c.ambulancia;
		juego.managerPeatones = peatones;

		// A four-node loop serves the car, at speed 8 with tag Vehiculo, and a two-node walkway
		// serves the pedestrian, at speed 1.5 with tag Caminante.
		var calle = Camino("PathManager", 20, 0, 20, 100, 40, 100, 40, 0);
		var auto = Transito<AutonomousVehicle>("Auto", "Vehiculo", calle, 8);
		Nuevo("ModeloAuto", auto).Con<Animator>();
		var peaton = Transito<Biped>("Peaton", "Caminante", Camino("PathVereda", -10, 0, -10, 50), 1.5f);
		// The walker's model is a separate root tied to it through objetoRoot, in the same way the
		// nurse is tied to the ambulance.
		var modelo = Nuevo("ModeloPeaton").Con<ControlAnimacionPeaton>();
		modelo.biped = peaton.GetComponent<Biped>();
		modelo.animator = modelo.gameObject.Con<Animator>();
		modelo.objetoRoot = peaton.transform;
	}
}
