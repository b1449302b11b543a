// Stands in for the Unity engine (a frame loop on a virtual clock) and the Android device.
using System.Collections;
using System.Reflection;
using System.Text;

namespace UnityEngine;

public static class Engine
{
	internal static List<MonoBehaviour> fresh = new(), all = new();
	static List<(IEnumerator routine, float at)> waits = new();
	static float time;

	public static void Reset()
	{
		fresh.Clear(); all.Clear(); waits.Clear();
	}

	public static void Frame(float seconds)
	{
		var due = waits.Where(wait => wait.at <= time).ToList();
		all.AddRange(fresh);
		fresh.ToList().ForEach(part => { fresh.Remove(part); Call(part, "Start"); });
		all.ToList().ForEach(part => Call(part, "Update"));
		due.ForEach(wait => { waits.Remove(wait); Step(wait.routine); });
		time += seconds;
	}

	public static void Step(IEnumerator routine)
	{
		if (routine.MoveNext())
			waits.Add((routine, time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
	}

	static void Call(MonoBehaviour part, string name)
	{
		// Only non-public Start and Update are found, so public ones never run, unlike Unity,
		// which calls both.
		part.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(part, null);
	}
}

public class MonoBehaviour
{
	public GameObject gameObject;
	public static void print(object message) { Console.WriteLine(message); }
	public void StartCoroutine(IEnumerator routine) { Engine.Step(routine); }
}

public class GameObject
{
	public Transform transform;
	List<MonoBehaviour> parts = new();

	public GameObject(string name, GameObject parent = null) { transform = new Transform { name = name, parent = parent?.transform }; }

	public T AddComponent<T>() where T : MonoBehaviour, new()
	{
		T part = new T { gameObject = this };
		parts.Add(part);
		Engine.fresh.Add(part);
		return part;
	}

	public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
}

public class Transform
{
	public Transform parent;
	public string name;
}

public class WaitForSeconds
{
	public float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }

public static class Screen { public static int width = 800; }

public static class Application
{
	public static string openedURL;
	public static void OpenURL(string url) { openedURL = url; }
}

public enum TextureFormat { DXT1 }

public class Texture { public byte[] data; }

public class Texture2D : Texture { public Texture2D(int width, int height, TextureFormat format, bool mipmap) { } }

public class WWW
{
	static HttpClient http = new();
	byte[] bytes;
	public string text, error;

	public WWW(string url)
	{
		try {
			// Blocks until the download ends, unlike Unity's WWW, which loads in the background.
			bytes = http.GetByteArrayAsync(url).Result;
		} catch (Exception failure) {
			error = failure.Message;
			bytes = [];
		}
		text = Encoding.UTF8.GetString(bytes);
	}

	/// <summary>
	/// Stores the raw bytes undecoded, unlike Unity, which decodes PNG or JPG data into pixels.
	/// </summary>
	public void LoadImageIntoTexture(Texture2D texture) { texture.data = bytes; }
}

public class AndroidJavaObject : IDisposable
{
	public static int rotation, orientation;
	public T Call<T>(string method, params object[] args) => (T)(method == "getRotation" ? rotation : (object)this);
	public T Get<T>(string field) => (T)(object)orientation;
	public T GetStatic<T>(string field) => (T)(object)this;
	public void Dispose() { }
}

public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) { } }
