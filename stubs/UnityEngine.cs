// A plain stand-in for the Unity engine, not it: what src/ calls, and a frame loop on a simulated clock.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class RequireComponent(Type type) : Attribute
{
	public Type type = type;
}

public class ExecuteInEditMode : Attribute
{
}

public struct Vector2
{
	public float x, y;
}

public struct Vector3
{
	public float x, y, z;

	public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
}

public struct Rect(float x, float y, float width, float height)
{
	public float x = x, y = y, width = width, height = height;

	public override string ToString() => "(" + x + ", " + y + ", " + width + ", " + height + ")";
}

public struct Matrix4x4
{
	public Vector3 translation;
}

public struct CombineInstance
{
	public Mesh mesh;

	public Matrix4x4 transform;
}

public enum KeyCode
{
	Mouse0
}

public enum TouchPhase
{
	Began
}

public struct Touch
{
	public TouchPhase phase;

	public Vector2 position;
}

public static class Input
{
	public static List<KeyCode> keysDown = new();

	public static List<Touch> touches = new();

	public static int touchCount => touches.Count;

	public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

	public static Touch GetTouch(int index) => touches[index];
}

public static class Screen
{
	public static int width = 800, height = 600;
}

public static class Time
{
	public static float deltaTime, time;
}

public static class Random
{
	public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public class Material
{
}

public class GUIStyle
{
}

public class AudioClip
{
	public string name;
}

public class WaitForSeconds(float seconds)
{
	public float seconds = seconds;
}

public static class GUI
{
	public static void Label(Rect position, string text) => Console.WriteLine("Label " + position + " " + text);

	/// <summary>
	/// Always returns false in this stub, unlike Unity, where it returns true in the frame the
	/// button is clicked; it prints the rect and text instead of drawing.
	/// </summary>
	public static bool Button(Rect position, string text, GUIStyle style)
	{
		Console.WriteLine("Button " + position + " " + text);
		return false;
	}
}

public class GameObject
{
	public List<Component> components = new();

	public Transform transform;

	public GameObject()
	{
		transform = AddComponent<Transform>();
	}

	public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

	public Component AddComponent(Type type)
	{
		foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
		{
			if (GetComponent(required.type) == null)
			{
				AddComponent(required.type);
			}
		}
		Component component = (Component)Activator.CreateInstance(type);
		component.gameObject = this;
		components.Add(component);
		if (component is MonoBehaviour script)
		{
			Engine.scripts.Add(script);
		}
		return component;
	}

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

	public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
}

public class Component
{
	public GameObject gameObject;

	public Transform transform => gameObject.transform;

	public Renderer renderer => gameObject.renderer;

	public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));

	public GUITexture guiTexture => (GUITexture)GetComponent(typeof(GUITexture));

	public Component GetComponent(Type type) => gameObject.GetComponent(type);

	public Component[] GetComponentsInChildren(Type type)
	{
		List<Component> found = gameObject.components.FindAll(type.IsInstanceOfType);
		foreach (Transform child in transform.children)
		{
			found.AddRange(child.GetComponentsInChildren(type));
		}
		return found.ToArray();
	}
}

public class Transform : Component
{
	public Vector3 position;

	public List<Transform> children = new();

	/// <summary>
	/// Carries only the position in this stub, unlike Unity, whose matrix also holds rotation,
	/// scale and the parent chain; CombineMeshes applies just this translation.
	/// </summary>
	public Matrix4x4 localToWorldMatrix => new Matrix4x4 { translation = position };

	public Transform GetChild(int index) => children[index];
}

public class Mesh
{
	public Vector3[] vertices;

	public int[] triangles;

	public void CombineMeshes(CombineInstance[] combine)
	{
		List<Vector3> allVertices = new();
		List<int> allTriangles = new();
		foreach (CombineInstance instance in combine)
		{
			foreach (int index in instance.mesh.triangles)
			{
				allTriangles.Add(index + allVertices.Count);
			}
			Vector3 move = instance.transform.translation;
			foreach (Vector3 vertex in instance.mesh.vertices)
			{
				allVertices.Add(new Vector3 { x = vertex.x + move.x, y = vertex.y + move.y, z = vertex.z + move.z });
			}
		}
		vertices = allVertices.ToArray();
		triangles = allTriangles.ToArray();
	}
}

public class MeshFilter : Component
{
	public Mesh sharedMesh;

	/// <summary>
	/// Returns the shared mesh itself in this stub, unlike Unity, whose mesh property gives the
	/// object its own copy of the shared mesh.
	/// </summary>
	public Mesh mesh => sharedMesh ?? (sharedMesh = new Mesh());
}

public class Renderer : Component
{
	public bool enabled = true;

	public Material sharedMaterial;
}

public class MeshRenderer : Renderer
{
}

public class CharacterController : Component
{
	public bool isGrounded;

	public Vector3 velocity;
}

public class Behaviour : Component
{
	public bool enabled = true;
}

public class Light : Behaviour
{
	public float intensity;
}

public class AudioSource : Behaviour
{
	public AudioClip clip;

	public void Play() => Console.WriteLine("Play " + clip.name);
}

public class GUITexture : Behaviour
{
	public Rect pixelInset;

	public bool HitTest(Vector2 point)
	{
		float x = point.x - transform.position.x * Screen.width - pixelInset.x;
		float y = point.y - transform.position.y * Screen.height - pixelInset.y;
		return x >= 0 && x < pixelInset.width && y >= 0 && y < pixelInset.height;
	}
}

public class MonoBehaviour : Behaviour
{
	internal bool started;

	public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
}

public static class Engine
{
	public static List<MonoBehaviour> scripts = new();

	static Dictionary<IEnumerator, float> waiting = new();

	public static void Clear()
	{
		scripts.Clear();
		waiting.Clear();
	}

	// A routine resumes once due, in a later frame.
	public static void Frame(float deltaTime)
	{
		List<IEnumerator> earlier = new(waiting.Keys);
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		MonoBehaviour[] playing = scripts.ToArray();
		foreach (MonoBehaviour script in playing)
		{
			if (!script.started)
			{
				script.started = true;
				Resume(Call(script, "Start") as IEnumerator);
			}
			// Runs once per frame whatever its length, unlike Unity, which calls FixedUpdate on a
			// fixed timestep, zero or more times a frame.
			Call(script, "FixedUpdate");
			Call(script, "Update");
		}
		foreach (IEnumerator routine in earlier)
		{
			if (waiting[routine] <= Time.time)
			{
				waiting.Remove(routine);
				Resume(routine);
			}
		}
		foreach (MonoBehaviour script in playing)
		{
			Call(script, "OnGUI");
		}
		Input.keysDown.Clear();
		Input.touches.Clear();
	}

	public static void Resume(IEnumerator routine)
	{
		if (routine != null && routine.MoveNext())
		{
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			waiting[routine] = Time.time + (wait == null ? 0 : wait.seconds);
		}
	}

	/// <summary>
	/// GetMethod without binding flags finds only public methods, so a private Start or Update is
	/// never called here, unlike Unity.
	/// </summary>
	static object Call(MonoBehaviour script, string name) => script.GetType().GetMethod(name)?.Invoke(script, null);
}
