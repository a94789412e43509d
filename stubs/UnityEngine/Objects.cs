// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour, and the physics, rendering and audio components, which hold data only
// (no simulation, no drawing, no sound).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name;
		public HideFlags hideFlags;
		public virtual string name { get { return _name; } set { _name = value; } }

		/// <summary>False for null and for an object that has been destroyed.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static void DestroyImmediate(Object obj) { if (obj) obj.Destroy(); }
		internal virtual void Destroy() { destroyed = true; }
		internal Object Copy() { return (Object)MemberwiseClone(); }

		/// <summary>
		/// Only a GameObject can be cloned, as the cast throws for any other Object, unlike Unity,
		/// which also clones components and assets. Awake is sent inside Clone before position and
		/// rotation are set, whereas Unity's Awake already sees them.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Clone();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void BroadcastMessage(string methodName, object value) { gameObject.BroadcastMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineHost.invokes.Add(new EngineHost.Invocation { target = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName) { EngineHost.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return _parent; }
			// World position and rotation are kept but localScale is not adjusted, unlike Unity,
			// which keeps the world scale too.
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
			return _parent == null ? p : _parent.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			if (_parent != null) point = _parent.InverseTransformPoint(point);
			Vector3 p = Quaternion.Inverse(localRotation) * (point - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { rotation = Quaternion.LookRotation(worldPosition - position, worldUp); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool _active = true;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			this.components.Add(transform);
			EngineHost.objects.Add(this);
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get; private set; }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		/// <summary>Behaviours added while inactive are woken when the object becomes active.</summary>
		public bool active
		{
			get { return _active; }
			set { _active = value; if (activeInHierarchy) Wake(); }
		}

		internal bool activeInHierarchy { get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		void Wake()
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b && !b.awoken) { b.awoken = true; EngineHost.Send(b, "Awake"); }
			}
			foreach (Transform child in transform.children.ToArray()) if (child.gameObject._active) child.gameObject.Wake();
		}

		public static GameObject Find(string name) { return EngineHost.objects.Find(g => g && g.name == name && g.activeInHierarchy); }

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString(), typeof(MeshFilter), typeof(MeshRenderer), typeof(MeshCollider));
			// Only four corner vertices, so bounds match Unity's 10 by 10 plane but the vertex
			// count does not.
			go.GetComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { new Vector3(-5, 0, -5), new Vector3(5, 0, -5), new Vector3(5, 0, 5), new Vector3(-5, 0, 5) } };
			return go;
		}

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (!GetComponent(r.m_Type0)) AddComponent(r.m_Type0);
			Component c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) Wake();
			return c;
		}

		public Component AddComponent(string className) { return AddComponent(EngineHost.FindType(className)); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.Find(c => c && type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { return components.Find(c => c && c.GetType().Name == type); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() where T : Component { return components.FindAll(c => c && c is T).ConvertAll(c => (T)c).ToArray(); }

		public void SendMessage(string methodName, object value)
		{
			if (!Deliver(methodName, value, false)) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName, object value)
		{
			if (!Deliver(methodName, value, true)) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		bool Deliver(string methodName, object value, bool toChildren)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && c) received |= EngineHost.Send(c, methodName, value);
			if (toChildren)
				foreach (Transform child in transform.children.ToArray())
					if (child.gameObject.activeInHierarchy) received |= child.gameObject.Deliver(methodName, value, true);
			return received;
		}

		/// <summary>
		/// Children and the transform's position and rotation are not copied, only localScale,
		/// unlike Unity, which copies the whole hierarchy; other components are shallow member
		/// copies.
		/// </summary>
		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name + "(Clone)") { _active = false };
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c == transform || !c) continue;
				Component clone = (Component)c.Copy();
				clone.gameObject = copy;
				MonoBehaviour b = clone as MonoBehaviour;
				if (b) b.awoken = b.started = false;
				copy.components.Add(clone);
			}
			copy.active = _active;
			return copy;
		}

		/// <summary>Ends the object, its components and its children; enabled behaviours get OnDisable first.</summary>
		internal override void Destroy()
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Destroy();
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				// Only OnDisable is sent; OnDestroy never is, unlike Unity, which sends it to each
				// behaviour that had been awoken.
				if (b && b.awoken && b.enabled && activeInHierarchy) EngineHost.Send(b, "OnDisable");
				c.destroyed = true;
			}
			destroyed = true;
			if (transform.parent != null) transform.parent.children.Remove(transform);
			EngineHost.objects.Remove(this);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic, freezeRotation;
		public float mass = 1, angularDrag = 0.05f;
		public RigidbodyInterpolation interpolation;
		public CollisionDetectionMode collisionDetectionMode;
	}

	public class Collider : Component { public PhysicMaterial material; }
	public class BoxCollider : Collider {}
	public class MeshCollider : Collider { public bool convex; }
	public class PhysicMaterial : Object {}

	public struct JointDrive { public JointDriveMode mode; }

	public class ConfigurableJoint : Component
	{
		public JointDrive angularXDrive, angularYZDrive;
		public Vector3 targetAngularVelocity;
		public Quaternion targetRotation = Quaternion.identity;
		public Rigidbody connectedBody;
	}

	public static class Physics { public static int solverIterationCount = 6; }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];

		public Bounds bounds
		{
			get
			{
				if (vertices.Length == 0) return new Bounds();
				Vector3 min = vertices[0], max = vertices[0];
				foreach (Vector3 v in vertices)
				{
					min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
					max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
				}
				return new Bounds((min + max) / 2, max - min);
			}
		}
	}

	public class MeshFilter : Component { public Mesh mesh; }
	public class Renderer : Component { public bool enabled = true; public Material material; }
	public class MeshRenderer : Renderer {}
	public class Material : Object { public Color color = Color.white; }
	public class Texture : Object {}

	public class GUIText : Behaviour
	{
		public string text;
		public Vector2 pixelOffset;
		public Material material = new Material();
	}

	public class AudioClip : Object {}

	public class AudioSource : Behaviour
	{
		public bool loop, playOnAwake = true;
		public float volume = 1, pitch = 1;
		public AudioClip clip;
	}

	public class AudioListener : Behaviour { public static float volume = 1; }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) {} }

	[Flags] public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 4, NotEditable = 8, HideAndDontSave = 13 }
	public enum PrimitiveType { Plane }
	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }
	public enum JointDriveMode { None, Position, Velocity, PositionAndVelocity }
}
