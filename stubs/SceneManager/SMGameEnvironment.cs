// Stand-in for the scene-loading asset (SMGameEnvironment/SMSceneManager): loads through Application; no transition is drawn.
using UnityEngine;

public class SMGameEnvironment
{
	public static SMGameEnvironment Instance { get; } = new SMGameEnvironment();
	public SMSceneManager SceneManager { get; } = new SMSceneManager();
}

public class SMSceneManager
{
	public string TransitionPrefab;
	public void LoadScreen(string name, string transition) => Application.LoadLevel(name);
	public void LoadLevel(string name, string transition) => Application.LoadLevel(name);
	public void LoadNextLevel() => Application.LoadLevel(Application.loadedLevel + 1);
}
