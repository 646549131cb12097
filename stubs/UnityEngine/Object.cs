// Stand-in of the Unity engine (not the engine): objects, components and scripts, with only the
// members that the game's scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		// A destroyed object compares equal to null and tests false, as in the engine.
		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && Dead(this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Takes effect at the end of the frame; null does nothing.</summary>
		public static void Destroy(Object obj)
		{
			if (obj) Engine.doomed.Add(obj);
		}

		public static Object Instantiate(Object original)
		{
			// This stub casts the argument, so only a GameObject can be cloned; Unity also accepts
			// a component, clones its whole object and returns the copy's matching component.
			GameObject source = (GameObject)original;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Refresh(copy);
			return copy;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			// This stub casts to GameObject, so passing a component throws; Unity accepts a
			// component and keeps its object.
			Engine.kept.Add((GameObject)target);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activeSelf = true;
		internal List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { owner = this };
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Refresh(this);
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (GameObject o in Tree()) o.activeSelf = state;
			Engine.Refresh(this);
		}

		/// <summary>This object and every object below it, parents first.</summary>
		internal List<GameObject> Tree()
		{
			List<GameObject> all = new List<GameObject> { this };
			for (int i = 0; i < all.Count; i++)
				foreach (Transform child in all[i].transform.children) all.Add(child.gameObject);
			return all;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.owner = this;
			components.Add(component);
			Engine.Refresh(this);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T found && !c.destroyed) return found;
			return null;
		}

		/// <summary>This object first, then its active children, depth first.</summary>
		public T GetComponentInChildren<T>() where T : class
		{
			if (!activeInHierarchy) return null;
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null) found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour script) Engine.Call(script, methodName, value);
		}

		/// <summary>An active object by name, or by a "/Root/Child" path.</summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject o in Engine.objects)
				if (o.activeInHierarchy && o.Matches(path, path.Length - 1)) return o;
			return null;
		}

		bool Matches(string[] path, int i)
		{
			if (name != path[i]) return false;
			Transform up = transform.parent;
			if (i == 0) return true;
			if (i == 1 && path[0] == "") return up == null;
			return up != null && up.gameObject.Matches(path, i - 1);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		/// <summary>Copies this object, its children and its components' field values.</summary>
		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				// MemberwiseClone copies fields shallowly, so the clone's references still point
				// at objects of the original hierarchy; Unity's Instantiate redirects references
				// that point inside the copied hierarchy to the copies.
				Component clone = (Component)c.MemberwiseCopy();
				clone.owner = copy;
				if (clone is MonoBehaviour script) script.awoken = script.started = script.live = false;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return owner.GetComponentInChildren<T>(); }

		public Renderer renderer { get { return owner.renderer; } }
		public Collider collider { get { return owner.collider; } }
		public AudioSource audio { get { return owner.audio; } }
		public GUIText guiText { get { return owner.guiText; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }

		internal object MemberwiseCopy() { return MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Coroutine step = new Engine.Coroutine { owner = this, routine = routine };
			Engine.routines.Add(step);
			step.Step();
		}

		public void StartCoroutine(string methodName) { StartCoroutine(methodName, null); }

		/// <summary>Starts the named method of this script, a static one too.</summary>
		public void StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = (IEnumerator)Engine.Invoke(this, methodName, value);
			if (routine != null) StartCoroutine(routine);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Quaternion local = Quaternion.identity;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Quaternion localRotation { get { return local; } set { local = value.Normalized(); } }

		public Vector3 position
		{
			// Parent scale is ignored here, unlike Unity, whose world position also scales
			// localPosition by the parents' scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : parentTransform.rotation.Inverse() * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? local : parentTransform.rotation * local; }
			set { localRotation = parentTransform == null ? value : parentTransform.rotation.Inverse() * value.Normalized(); }
		}

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
				Engine.Refresh(gameObject);
			}
		}

		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = local * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		/// <summary>A direct child, active or not.</summary>
		public Transform FindChild(string name)
		{
			// In this stub only a direct child's exact name matches; Unity's lookup also accepts a
			// path such as "Arm/Hand".
			return children.Find(c => c.name == name);
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
