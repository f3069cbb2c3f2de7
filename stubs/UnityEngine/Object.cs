// Stand-in for the game engine's scene objects (the engine can't be had here): objects, components,
// behaviours and the transform hierarchy, with only the members that src/ and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }
		internal virtual bool gone { get { return destroyed; } }

		// As in the engine, a destroyed object compares equal to null.
		static bool Dead(Object o) { return (object)o == null || o.gone; }
		public static bool operator ==(Object a, Object b) {
			return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Takes effect at once, unlike Unity, which destroys the object only after the current
		/// Update loop.
		/// </summary>
		public static void Destroy(Object obj) {
			if (Dead(obj)) return;
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
			} else {
				Engine.Unlist(go);
				go.transform.parent = null;
			}
			obj.destroyed = true;
		}

		// Copies a GameObject with its children and components; fields that pointed inside the
		// original point at the copy's own parts.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>();
			// A non-GameObject original throws on this cast, unlike Unity, which also clones a
			// component together with its GameObject.
			GameObject copy = ((GameObject)original).Copy(map);
			foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(c, Remap(f.GetValue(c), map));
			// The position is set as local and the rotation is ignored, whereas Unity places the
			// copy at that world position and rotation.
			copy.transform.localPosition = position;
			return copy;
		}
		static object Remap(object v, Dictionary<Object, Object> map) {
			Object o = v as Object;
			if (o != null && map.ContainsKey(o)) return map[o];
			Object[] a = v as Object[];
			if (a != null) {
				a = (Object[])a.Clone();
				for (int i = 0; i < a.Length; i++) a[i] = (Object)Remap(a[i], map);
				return a;
			}
			Material m = v as Material;
			return m == null ? v : new Material(m);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		public Transform transform;

		public GameObject(string name, params Type[] types) {
			this.name = name;
			transform = AddComponent<Transform>();
			foreach (Type t in types) AddComponent(t);
			Engine.scene.Add(this);
		}
		internal override bool gone {
			get { return destroyed || transform.parent != null && transform.parent.gameObject.gone; }
		}
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name) {
			return Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public Component AddComponent(Type t) {
			Component c = (Component)Activator.CreateInstance(t);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string typeName) {
			return components.FirstOrDefault(c => c.GetType().Name == typeName);
		}
		public void SetActive(bool value) { active = value; }

		internal GameObject Copy(Dictionary<Object, Object> map) {
			GameObject g = new GameObject(name) { active = active };
			map[this] = g;
			map[transform] = g.transform;
			g.transform.localPosition = transform.localPosition;
			g.transform.localEulerAngles = transform.localEulerAngles;
			foreach (Component c in components.Where(c => !(c is Transform))) {
				Component k = c.Clone();
				k.gameObject = g;
				g.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(map).transform.parent = g.transform;
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal override bool gone { get { return destroyed || gameObject.destroyed; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		internal Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component {
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;

		public Transform parent {
			get { return _parent; }
			set {
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
			}
		}
		/// <summary>
		/// Matches direct children by name only, unlike Unity, which also accepts a path such as
		/// "a/b".
		/// </summary>
		public Transform Find(string childName) {
			return children.FirstOrDefault(c => c.name == childName);
		}
		/// <summary>
		/// Adds to the Euler angles with no wrap, unlike Unity, which composes the rotation and
		/// reads angles back within 0 to 360.
		/// </summary>
		public void Rotate(float x, float y, float z) {
			Vector3 e = localEulerAngles;
			localEulerAngles = new Vector3(e.x + x, e.y + y, e.z + z);
		}
	}

	public class MonoBehaviour : Component {
		internal int state; // 0 new, 1 awake, 2 started

		// The engine calls its messages by name, private ones too.
		internal object Send(string message) {
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(this, null);
		}
		public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(routine); }
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Send(methodName)); }
	}
}
