// Stand-in for the Unity engine's object model, not the engine: one scene holds every live object,
// and Engine.Frame runs the lifecycle messages (Awake, OnEnable, Start, Update) as the engine does.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>Clones a GameObject with its components and children, named as the engine names clones.</summary>
		public static Object Instantiate(Object original){
			GameObject clone = ((GameObject)original).Clone(null);
			clone.name = original.name + "(Clone)";
			if (clone.activeInHierarchy)
				clone.Activate();
			return clone;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			GameObject clone = (GameObject)Instantiate(original);
			clone.transform.position = position;
			clone.transform.eulerAngles = rotation.eulerAngles;
			return clone;
		}

		public static void Destroy(Object obj){
			if (obj != null)
				obj.Release();
		}

		internal virtual void Release(){
			destroyed = true;
		}

		/// <summary>The first component of type T on an active object of the scene, or null.</summary>
		public static T FindObjectOfType<T>() where T : Object {
			return Engine.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).FirstOrDefault();
		}

		/// <summary>A destroyed object compares equal to null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b){
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b){
			return !(a == b);
		}

		public static implicit operator bool(Object obj){
			return obj != null;
		}

		public override bool Equals(object other){
			return this == other as Object;
		}

		public override int GetHashCode(){
			return base.GetHashCode();
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool inScene = true;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject(string name = "New Game Object"){
			this.name = name;
			transform = Bind(new Transform());
			Engine.scene.Add(this);
		}

		public bool activeInHierarchy {
			get { return inScene && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name){
			return Engine.scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		T Bind<T>(T component) where T : Component {
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>A RectTransform takes the Transform's place; add it before the object is parented.</summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = Bind(new T());
			if (component is RectTransform rect) {
				components.Remove(transform);
				transform = rect;
			}
			if (component is MonoBehaviour behaviour && activeInHierarchy)
				Wake(behaviour);
			return component;
		}

		public T GetComponent<T>(){
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value){
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				Activate();
		}

		/// <summary>Calls the named method, public or private, on each script of the object.</summary>
		public void SendMessage(string methodName, object value = null){
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Send(methodName, value);
		}

		internal void Activate(){
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				Wake(behaviour);
			foreach (Transform child in transform.children.ToList())
				if (child.gameObject.activeSelf)
					child.gameObject.Activate();
		}

		static void Wake(MonoBehaviour behaviour){
			if (!behaviour.awake) {
				behaviour.awake = true;
				behaviour.Send("Awake");
			}
			if (behaviour.enabled)
				behaviour.Send("OnEnable");
		}

		internal GameObject Clone(Transform parent){
			GameObject copy = (GameObject)MemberwiseClone();
			copy.components = new List<Component>();
			foreach (Component component in components)
				copy.Bind(component.Copy());
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.SetParent(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.inScene = true;
			Engine.scene.Add(copy);
			foreach (Transform child in transform.children)
				child.gameObject.Clone(copy.transform);
			return copy;
		}

		internal override void Release(){
			base.Release();
			inScene = false;
			Engine.scene.Remove(this);
			transform.SetParent(null);
			foreach (Component component in components)
				component.destroyed = true;
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Release();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>(){
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Copy(){
			return (Component)MemberwiseClone();
		}

		internal override void Release(){
			base.Release();
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		internal override Component Copy(){
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awake = copy.started = false;
			return copy;
		}

		internal void Send(string methodName, object value = null){
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}

	/// <summary>The host's side of the engine: the scene's objects and one frame at a time.</summary>
	public static class Engine {
		internal static List<GameObject> scene = new List<GameObject>();

		/// <summary>Start once for each script that has not started, then Update, for enabled scripts of active objects.</summary>
		public static void Frame(float step){
			Time.deltaTime = step * Time.timeScale;
			foreach (MonoBehaviour behaviour in Running())
				if (!behaviour.started) {
					behaviour.started = true;
					behaviour.Send("Start");
				}
			foreach (MonoBehaviour behaviour in Running())
				if (behaviour.started)
					behaviour.Send("Update");
		}

		static IEnumerable<MonoBehaviour> Running(){
			foreach (GameObject go in scene.ToList())
				foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
					if (go.activeInHierarchy && behaviour.enabled && !behaviour.destroyed)
						yield return behaviour;
		}

		/// <summary>Takes an object and its children out of the scene, as a prefab asset that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject go){
			scene.Remove(go);
			go.inScene = false;
			foreach (Transform child in go.transform.children)
				Prefab(child.gameObject);
			return go;
		}

		/// <summary>Destroys every object of the scene.</summary>
		public static void Unload(){
			foreach (GameObject go in scene.ToList())
				Object.Destroy(go);
		}
	}
}
