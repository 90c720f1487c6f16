// Stand-in for the engine's services and simple components: time, random numbers, saved prefs
// kept for the process, scene loading, logging. No window, physics, sound or browser.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		/// <summary>The host's step times timeScale, set by Engine.Frame.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static void InitState(int seed){
			random = new System.Random(seed);
		}

		public static float Range(float min, float max){
			return min + (float)random.NextDouble() * (max - min);
		}

		/// <summary>max is exclusive.</summary>
		public static int Range(int min, int max){
			return random.Next(min, max);
		}

		public static float RandomRange(float min, float max){
			return Range(min, max);
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> keys = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0){
			return keys.TryGetValue(key, out object value) && value is int stored ? stored : defaultValue;
		}

		public static void SetInt(string key, int value){
			keys[key] = value;
		}

		public static float GetFloat(string key, float defaultValue = 0f){
			return keys.TryGetValue(key, out object value) && value is float stored ? stored : defaultValue;
		}

		public static void SetFloat(string key, float value){
			keys[key] = value;
		}

		public static bool HasKey(string key){
			return keys.ContainsKey(key);
		}

		public static void DeleteAll(){
			keys.Clear();
		}
	}

	public static class Application {
		public static string loadedLevelName { get; private set; } = "";
		/// <summary>Set by LoadLevel; the host lays out loadedLevelName and clears it.</summary>
		public static bool isLoadingLevel;
		public static string openedURL { get; private set; }

		public static void LoadLevel(string name){
			loadedLevelName = name;
			isLoadingLevel = true;
			Engine.Unload();
		}

		public static void OpenURL(string url){
			openedURL = url;
			Debug.Log("OpenURL " + url);
		}
	}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	public class Collider : Component { }

	public class MeshRenderer : Component { }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float drag;
	}

	public class AudioClip : Object { }

	/// <summary>As in the engine, a source plays only while enabled on an active object.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		bool playing;

		public bool isPlaying {
			get { return playing && enabled && gameObject.activeInHierarchy; }
		}

		public void Play(){
			playing = enabled && gameObject.activeInHierarchy;
		}

		/// <summary>Plays the clip on a new object of its own, named as the engine names it.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position){
			GameObject oneShot = new GameObject("One shot audio");
			oneShot.transform.position = position;
			AudioSource source = oneShot.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
		}
	}

	public class Sprite : Object { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header){ }
	}
}
