// A plain stand-in for the engine's scene loading, not the engine's: the build settings are scene
// names in order, each with the code that fills it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
	public static List<(string name, Action fill)> scenes;
	public static string activeScene;

	public static void LoadScene(string sceneName)
	{
		GameObject.scene.ToList().ForEach(Object.Destroy);
		activeScene = sceneName;
		scenes.First(entry => entry.name == sceneName).fill();
	}
}
