using System.IO;
using UnityEngine;

// The engine's state is static: one test at a time, each from the scenes as the start registers them.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected readonly StringWriter output = new StringWriter();

	protected Play()
	{
		System.Console.SetOut(output);
		Scenes.Register();
		Screen.width = 1024;
		Screen.height = 768;
		Engine.quit = false;
		Engine.next = null;
		PlayerPrefs.DeleteAll();
		Application.absoluteURL = Application.srcValue = "";
	}

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Step();
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
