// A plain stand-in for the Unity engine, not the engine itself: it holds only the members that the
// game's scripts and the example's engine part call. Nothing is drawn and nothing moves by itself;
// Engine.Frame runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
	internal bool destroyed;

	public static implicit operator bool(Object obj)
	{
		return (object)obj != null && !obj.destroyed;
	}

	/// <summary>
	/// The clone is always made active, even from an inactive original, unlike Unity, which copies
	/// the original's active state.
	/// </summary>
	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
	{
		GameObject clone = new GameObject(original.name + "(Clone)");
		clone.tag = original.tag;
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		foreach (Component component in original.components.Skip(1))
		{
			Component copy = (Component)component.MemberwiseClone();
			copy.gameObject = clone;
			if (copy is MonoBehaviour script)
			{
				script.started = false;
				script.routines = new List<IEnumerator>();
			}
			clone.components.Add(copy);
		}
		return clone;
	}

	/// <summary>
	/// Destruction is immediate here, while Unity destroys the object after the current frame's
	/// updates.
	/// </summary>
	public static void Destroy(GameObject obj)
	{
		obj.destroyed = true;
		obj.components.ForEach(component => component.destroyed = true);
		GameObject.scene.Remove(obj);
	}
}

public class GameObject : Object
{
	internal static List<GameObject> scene = new List<GameObject>();
	internal List<Component> components = new List<Component>();
	internal bool active = true;
	public string name;
	public string tag = "Untagged";
	public Transform transform;

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		scene.Add(this);
	}

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T();
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() where T : Component
	{
		return components.OfType<T>().FirstOrDefault();
	}

	public void SetActive(bool value)
	{
		active = value;
	}

	/// <summary>
	/// A message that no script handles is ignored, while Unity's default options log an error when
	/// there is no receiver.
	/// </summary>
	public void SendMessage(string methodName, object value = null)
	{
		foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
		{
			script.Call(methodName, value);
		}
	}

	public static GameObject Find(string name)
	{
		return scene.FirstOrDefault(obj => obj.active && obj.name == name);
	}

	public static GameObject FindGameObjectWithTag(string tag)
	{
		return FindGameObjectsWithTag(tag).FirstOrDefault();
	}

	public static GameObject[] FindGameObjectsWithTag(string tag)
	{
		return scene.Where(obj => obj.active && obj.tag == tag).ToArray();
	}
}

public class Component : Object
{
	public GameObject gameObject;

	public Transform transform
	{
		get { return gameObject.transform; }
	}

	public T GetComponent<T>() where T : Component
	{
		return gameObject.GetComponent<T>();
	}
}

public class Behaviour : Component
{
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
	internal bool started;
	internal List<IEnumerator> routines = new List<IEnumerator>();

	internal bool live
	{
		get { return this && enabled && gameObject.active; }
	}

	/// <summary>
	/// Each yield waits exactly one frame whatever value it yields, unlike Unity, where an
	/// instruction such as WaitForSeconds sets the wait.
	/// </summary>
	public void StartCoroutine(IEnumerator routine)
	{
		if (routine.MoveNext())
		{
			routines.Add(routine);
		}
	}

	public static void print(object message)
	{
		Console.WriteLine(message);
	}

	internal void Call(string methodName, object value = null)
	{
		MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method != null && this)
		{
			method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}
}

public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation;
	public Vector3 localScale = new Vector3(1, 1, 1);
}

public struct Vector3
{
	public float x, y, z;

	public Vector3(float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static float Distance(Vector3 a, Vector3 b)
	{
		return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	}
}

public struct Quaternion
{
}

public static class Time
{
	public static float deltaTime;
}

public static class Random
{
	static System.Random random = new System.Random();

	public static int Range(int min, int max)
	{
		return random.Next(min, max);
	}
}

public class Canvas : Behaviour
{
}

public class Collider : Component
{
}

public class Collision
{
	public GameObject gameObject;
}

public class Animation : Behaviour
{
	public string playing;

	public void Play(string animation)
	{
		playing = animation;
	}
}

public class AudioSource : Behaviour
{
	public float volume = 1;
	public bool mute;
}

public class NavMeshAgent : Behaviour
{
	public Vector3 destination;

	public bool SetDestination(Vector3 target)
	{
		destination = target;
		return true;
	}
}

public class AsyncOperation
{
	public float progress;
	public bool isDone;
	internal string scene;
}

public static class Application
{
	internal static AsyncOperation loading;

	public static void LoadLevel(int index)
	{
		SceneManager.LoadScene(SceneManager.scenes[index].name);
	}

	public static AsyncOperation LoadLevelAsync(string levelName)
	{
		loading = new AsyncOperation { scene = levelName };
		return loading;
	}
}

public static class Engine
{
	public static void Frame(float deltaTime)
	{
		Time.deltaTime = deltaTime;
		AsyncOperation load = Application.loading;
		if (load != null && (load.progress += 0.25f) >= 1)
		{
			Application.loading = null;
			SceneManager.LoadScene(load.scene);
			load.isDone = true;
		}
		// Start once on each script that has not started, then Update on each started one.
		foreach (string method in new[] { "Start", "Update" })
		{
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.live && script.started == (method == "Update"))
				{
					script.started = true;
					script.Call(method);
				}
			}
		}
		foreach (MonoBehaviour script in Scripts())
		{
			script.routines.RemoveAll(routine => script.live && !routine.MoveNext());
		}
	}

	static List<MonoBehaviour> Scripts()
	{
		return GameObject.scene.SelectMany(obj => obj.components.OfType<MonoBehaviour>()).ToList();
	}
}
