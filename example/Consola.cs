// The engine's part for a player at a terminal: it runs the frames and carries out the typed
// commands (click, set, key, hold, wait, rotate, look, quit).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Consola
{
	/// <summary>
	/// Esperar multiplies seconds by this to get a frame count: 0.5 s gives 15 frames.
	/// </summary>
	public const int FramesPorSegundo = 30;

	public static void Main(string[] args)
	{
		PlayerPrefs.filePath = "PlayerPrefs.txt";
		// Builders must be registered before LoadLevel so the starting scene name resolves; with
		// no argument the main menu is loaded.
		Escenas.Registrar();
		Application.LoadLevel(args.Length > 0 ? args[0] : "MenuPrincipal");
		Esperar(0.1f);
		string linea;
		// The quit check comes first, so a quit raised by a command ends the loop without blocking
		// on another line; end of input or a quit command also ends it.
		while (!Application.quitRequested && (linea = Console.ReadLine()) != null && Ejecutar(linea)) { }
	}

	public static void Esperar(float segundos)
	{
		// Runs at least one frame: 0 or 0.01 s still gives one and 0.1 s gives three; it stops
		// early once a quit is requested.
		for (int i = Mathf.Max(1, Mathf.RoundToInt(segundos * FramesPorSegundo)); i > 0 && !Application.quitRequested; i--)
			SceneManager.Frame();
	}

	/// <summary>
	/// Carries out one command line; false once the player quits.
	/// </summary>
	public static bool Ejecutar(string linea)
	{
		string[] partes = linea.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (partes.Length == 0) return true;
		string arg = partes.Length > 1 ? partes[1] : "";
		// Any third part is parsed, even for commands that ignore it; a malformed number throws
		// out of Ejecutar and ends Main.
		float numero = partes.Length > 2 ? float.Parse(partes[2], CultureInfo.InvariantCulture) : 0;
		switch (partes[0])
		{
			case "click": Presionar(arg); break;
			case "set": Mover(arg, numero); break;
			// Press, one frame, release, then the shared frame after the switch, so two frames in
			// all; an unknown or missing key name makes Enum.Parse throw.
			case "key":
				Input.PressKey(Tecla(arg));
				Esperar(0);
				Input.ReleaseKey(Tecla(arg));
				break;
			case "hold":
				Input.PressKey(Tecla(arg));
				Esperar(numero);
				Input.ReleaseKey(Tecla(arg));
				break;
			// Returns early, so "wait 1" is exactly 30 frames; without a number the parse throws.
			case "wait": Esperar(float.Parse(arg, CultureInfo.InvariantCulture)); return true;
			case "rotate":
				Screen.orientation = Screen.orientation == ScreenOrientation.Portrait ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait;
				Console.WriteLine("[pantalla] " + Screen.orientation);
				break;
			case "look": Mirar(); return true;
			case "quit": return false;
			default: Console.WriteLine("comandos: click NOMBRE, set NOMBRE VALOR, key TECLA, hold TECLA SEGUNDOS, wait SEGUNDOS, rotate, look, quit"); return true;
		}
		// One frame after click, set, key, hold and rotate puts their effects in place before the
		// next command; look and quit skip it, and quit returns false so Main stops reading.
		Esperar(0);
		return true;
	}

	static KeyCode Tecla(string nombre) => Enum.Parse<KeyCode>(nombre, true);

	static void Presionar(string nombre)
	{
		GameObject go = GameObject.Find(nombre);
		UIButton boton = go ? go.GetComponent<UIButton>() : null;
		Button botonUI = go ? go.GetComponent<Button>() : null;
		// The NGUI button wins when an object has both kinds; Execute runs the onClick delegates
		// in list order, so BotonEntendido runs PausarPaneles before ActivarPanelAvisoInicial.
		if (boton && boton.isEnabled) EventDelegate.Execute(boton.onClick);
		else if (botonUI && botonUI.interactable) botonUI.onClick.Invoke();
		else Console.WriteLine("[?] no hay un boton activo llamado " + nombre);
	}

	static void Mover(string nombre, float valor)
	{
		GameObject go = GameObject.Find(nombre);
		UIProgressBar barra = go ? go.GetComponent<UIProgressBar>() : null;
		Slider slider = go ? go.GetComponent<Slider>() : null;
		if (barra) barra.value = valor;
		else if (slider) slider.value = valor;
		else Console.WriteLine("[?] no hay una barra activa llamada " + nombre);
	}

	// ---- look: every active object, what it shows, and where ----

	static void Mirar()
	{
		Console.WriteLine("== " + Application.loadedLevelName + " ==");
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.transform.parent == null))
			Mirar(go.transform, "  ");
	}

	static void Mirar(Transform t, string sangria)
	{
		Console.WriteLine(sangria + t.name + " " + t.position + Muestra(t.gameObject));
		// An inactive child is skipped together with its whole subtree; each level adds two spaces
		// of indent.
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf) Mirar(t.GetChild(i), sangria + "  ");
	}

	static string Muestra(GameObject go)
	{
		string s = "";
		// Each component is tested against every pattern, not only the first match, so a UISprite
		// also hits the UIWidget test and an Image the Graphic test, adding several pieces.
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is UILabel label) s += " \"" + label.text + "\"";
			if (c is UISprite sprite) s += " [" + sprite.spriteName + (sprite.fillAmount < 1 ? " lleno " + sprite.fillAmount.ToString("0.00") : "") + "]";
			if (c is UIWidget w && w.alpha < 1) s += " alpha " + w.alpha.ToString("0.00");
			if (c is UIProgressBar barra) s += " valor " + barra.value.ToString("0.00");
			if (c is UIButton b) s += b.isEnabled ? " (boton)" : " (boton bloqueado)";
			if (c is Text text) s += " \"" + text.text + "\"";
			if (c is Image image) s += " [" + (image.sprite ? image.sprite.name : "") + (image.enabled ? "" : " apagada") + "]";
			if (c is Graphic g && g.canvasRenderer.GetAlpha() < 1) s += " alpha " + g.canvasRenderer.GetAlpha().ToString("0.00");
			if (c is Slider slider) s += " valor " + slider.value.ToString("0.00");
			if (c is Button bu) s += bu.interactable ? " (boton)" : " (boton bloqueado)";
			if (c is AudioSource a && a.isPlaying) s += " suena " + (a.clip ? a.clip.name : "") + " volumen " + a.volume.ToString("0.00");
			if (c is AudioSource u && u.lastOneShot) s += " sono " + u.lastOneShot.name;
			if (c is Camera cam && cam.enabled) s += " (camara)";
		}
		return s;
	}
}
