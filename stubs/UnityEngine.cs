// Stand-in for the Unity engine: the members the scripts use, a scene and a frame loop.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEditor {}

namespace UnityEngine {
	public class Object {
		public string name;
		/// <summary>
		/// This stub returns a new empty object with only the same name, whereas Unity clones every
		/// component and adds "(Clone)" to the name.
		/// </summary>
		public static GameObject Instantiate(GameObject original) => new GameObject(original.name);
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class MonoBehaviour : Component {}

	public class GameObject : Object {
		public Transform transform = new();
		public List<Component> components = new();
		public GameObject(string name) { this.name = name; Engine.scene.Add(this); }
		public static GameObject Find(string name) => Engine.scene.Find(o => o.name == name);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() {
			components.Add(new T { gameObject = this });
			return (T)components.Last();
		}
	}

	public class Transform {
		public Transform parent;
		public Vector3 eulerAngles;
		public void Rotate(Vector3 angles) {
			eulerAngles.x += angles.x;
			eulerAngles.y += angles.y;
			eulerAngles.z += angles.z;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public override string ToString() => $"{x:0.#} {y:0.#} {z:0.#}";
	}

	public static class Time { public static float deltaTime; }

	public static class Resources {
		// Finds Resources/<path>.wav beside the program; null where it is missing.
		public static T Load<T>(string path) where T : Object, new() =>
			File.Exists(Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".wav")) ? new T { name = Path.GetFileName(path) } : null;
	}

	public class AudioClip : Object {}

	public class AudioSource : Component {
		public float volume = 1;
		public AudioClip clip;
		public double scheduled;
		/// <summary>
		/// This stub only records the time and plays nothing.
		/// </summary>
		public void PlayScheduled(double time) => scheduled = time;
	}

	public static class AudioSettings { public static double dspTime; }

	public static class Engine {
		public static List<GameObject> scene = new();
		static HashSet<MonoBehaviour> started = new();

		// One frame: Start of new behaviours until none is new, then FixedUpdate and Update.
		public static void Frame(float seconds) {
			Time.deltaTime = seconds;
			AudioSettings.dspTime += seconds;
			for (List<MonoBehaviour> fresh; (fresh = Behaviours().Where(started.Add).ToList()).Count > 0;)
				fresh.ForEach(b => Call(b, "Start"));
			Behaviours().ForEach(b => Call(b, "FixedUpdate"));
			Behaviours().ForEach(b => Call(b, "Update"));
		}

		static List<MonoBehaviour> Behaviours() => scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

		/// <summary>
		/// Only non-public methods are found, so a public Start or Update is skipped here, whereas
		/// Unity calls it.
		/// </summary>
		static void Call(MonoBehaviour behaviour, string method) =>
			behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(behaviour, null);
	}
}
