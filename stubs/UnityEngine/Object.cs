// Stand-in for Unity's object model: objects, game objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static void Destroy(Object o, float seconds = 0) { Engine.destroys.Add((o, Time.time + seconds)); }
		public static void DestroyImmediate(Object o) { o.Kill(); }
		internal virtual void Kill() { destroyed = true; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original, copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Only the source's own components are shallow-copied, and children are not copied,
			// unlike Unity, which copies the whole hierarchy.
			foreach (Component c in source.components.Where(c => !(c is Transform))) {
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
		}

		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).kept = true; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() where T : Component {
			return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		Component AddComponent(Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		/// <summary>
		/// A message with no receiver is silently skipped here, while Unity's default SendMessage
		/// logs an error.
		/// </summary>
		public void SendMessage(string method) { foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Call(method); }

		internal override void Kill() {
			base.Kill();
			Engine.objects.Remove(this);
			foreach (Component c in components) c.destroyed = true;
			foreach (Transform child in transform.children) child.gameObject.Kill();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public void SendMessage(string method) { gameObject.SendMessage(method); }
		internal override void Kill() { base.Kill(); gameObject.components.Remove(this); }
	}

	public class Transform : Component, IEnumerable {
		/// <summary>
		/// Each position is an independent world position, so moving a parent leaves its children
		/// in place, unlike Unity, where children follow.
		/// </summary>
		public Vector3 position, localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation.eulerAngles = value; } }
		public Vector3 forward {
			get {
				float pitch = eulerAngles.x * Mathf.Deg2Rad, yaw = eulerAngles.y * Mathf.Deg2Rad;
				return new Vector3(MathF.Sin(yaw) * MathF.Cos(pitch), -MathF.Sin(pitch), MathF.Cos(yaw) * MathF.Cos(pitch));
			}
		}

		/// <summary>
		/// Adds axis times angle to the Euler angles and wraps them at 360, unlike Unity, which
		/// turns about the axis in local space.
		/// </summary>
		public void Rotate(Vector3 axis, float angle) {
			Vector3 e = eulerAngles + axis * angle;
			eulerAngles = new Vector3(e.x % 360, e.y % 360, e.z % 360);
		}
		public void LookAt(Vector3 point) {
			Vector3 d = point - position;
			if (d.magnitude > 0)
				eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), MathF.Atan2(d.x, d.z), 0) * Mathf.Rad2Deg;
		}
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public void Invoke(string method, float time) { InvokeRepeating(method, time, 0); }
		public void InvokeRepeating(string method, float time, float repeatRate) {
			Engine.invokes.Add(new Engine.Invocation { behaviour = this, method = method, time = Time.time + time, repeatRate = repeatRate });
		}
		public void CancelInvoke(string method) { Engine.invokes.RemoveAll(i => i.behaviour == this && i.method == method); }
		public bool IsInvoking(string method) { return Engine.invokes.Any(i => i.behaviour == this && i.method == method); }
		public static void print(object message) { Console.Error.WriteLine(message); }

		// Calls a message by name, as the engine does; a script's exception is logged and play goes on.
		internal void Call(string method) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { if (m != null) m.Invoke(this, null); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
		}
	}

	public class RequireComponent : Attribute {
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
