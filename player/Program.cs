// The start of the game client. It does the engine's part and no more: it creates the App object as the
// first scene would, from the App prefab (the engine stand-in fills the objects its public fields name),
// the UI root beside it (GUIRoot, which hands itself to UIMan in its Start),
// and the debug console's host (ConsoleHost, which ConsoleCore attaches to when the game's beans start),
// and runs frames until the game quits or the frame count given on the command line is reached.
// Between frames it runs the lines typed on standard input (PlayerInput: tap, type, show).
// Usage: Player [frames] [data folder]
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
		if (args.Length > 1) Application.DataRoot = Path.GetFullPath(args[1]);
		// A desktop player runs in its own folder beside its resources (the game's ../com.lorderex.ff).
		string playerFolder = Path.Combine(Application.DataRoot, "player");
		Directory.CreateDirectory(playerFolder);
		Directory.SetCurrentDirectory(playerFolder);
		Object.Instantiate(Resources.Load("ConsoleHost"));
		// The scene's UI root (NGUI's UIRoot beside GUIRoot); its frame counter (GUIRoot.fps) draws on a panel of its own.
		GameObject ui = (GameObject)Resources.Load("GUIRoot");
		ui.GetComponent<CALTAVIA.Unity.GUIRoot>().fps.gameObject.AddComponent<UIPanel>();
		ui.AddComponent<UIRoot>();
		// its UI camera, the event camera that draws the UI layers (UICamera.FindCameraForLayer)
		GameObject uiCamera = new GameObject("Camera");
		uiCamera.AddComponent<Camera>();
		uiCamera.AddComponent<UICamera>();
		uiCamera.transform.SetParent(ui.transform, false);
		Object.Instantiate(ui);
		// the first scene's main camera, which the fight's camera takes (Camera.main)
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		Object.Instantiate(Resources.Load("App"));
		PlayerInput.Start();
		for (int i = 0; i < frames && !Application.QuitRequested; ++i)
		{
			PlayerInput.Run();
			EngineLoop.RunFrame();
		}
		return 0;
	}
}
