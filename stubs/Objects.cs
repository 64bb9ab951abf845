// Stand-in for UnityEngine's objects and components: only what the scripts call, and what a host
// needs to build a scene. Nothing is rendered or heard; Rigidbody moves without colliders.
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();

		/// <summary>Destroys the GameObject and its children at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			destroyed.Add((GameObject)obj);
		}

		/// <summary>Keeps the component's whole GameObject across level loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			kept.Add(((Component)target).gameObject);
		}
	}

	public sealed class GameObject : Object
	{
		/// <summary>Every live GameObject, in creation order.</summary>
		public static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				MonoBehaviour.live.Add(behaviour);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>Calls the method, public or not, on each script of this object that has it.</summary>
		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Call(methodName);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag).ToArray();
		public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g.tag == tag);

		/// <summary>Takes this object and its children out of the scene at once.</summary>
		internal void Remove()
		{
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Remove();
			transform.parent?.children.Remove(transform);
			all.Remove(this);
			kept.Remove(this);
			MonoBehaviour.live.RemoveAll(b => b.gameObject == this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => gameObject.audio;
		public Rigidbody rigidbody => gameObject.rigidbody;

		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

		/// <summary>The components of this object and of everything below it.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return transform.children.SelectMany(c => c.GetComponentsInChildren<T>()).Prepend(gameObject.GetComponent<T>()).Where(c => c != null).ToArray();
		}
	}

	public class MonoBehaviour : Component
	{
		/// <summary>Every live script, in the order they were added: the order of each frame's calls.</summary>
		internal static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
		internal bool started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		internal void Call(string methodName)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	/// <summary>
	/// Position, rotation and scale local to the parent. World position = parent's position + parent's
	/// rotation × (parent's lossyScale ⊙ localPosition).
	/// </summary>
	public sealed class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			set => localPosition = parentTransform == null ? value : Unscale(Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), parentTransform.lossyScale);
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		/// <summary>Setting it keeps the world position, rotation and scale.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 worldPosition = position, worldScale = lossyScale;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				rotation = worldRotation;
				position = worldPosition;
				localScale = value == null ? worldScale : Unscale(worldScale, value.lossyScale);
			}
		}

		/// <summary>Turns about its own axes.</summary>
		public void Rotate(Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler(eulers);
		}

		static Vector3 Unscale(Vector3 v, Vector3 scale) => new Vector3(v.x / scale.x, v.y / scale.y, v.z / scale.z);
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);

		public Material(string name)
		{
			this.name = name;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material("Default");
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine(gameObject.name + " plays");
		}
	}

	/// <summary>Mass 1, gravity -9.81 on y, no colliders; forces and torques act at the next step.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		Vector3 angularVelocity, force, torque;

		public void AddForce(Vector3 force) => this.force += force;
		public void AddTorque(Vector3 torque) => this.torque += torque;

		internal void Step(float deltaTime)
		{
			velocity += (force + new Vector3(0, -9.81f, 0)) * deltaTime;
			angularVelocity += torque * deltaTime;
			// Unity's default cap on spin, in radians per second.
			if (angularVelocity.magnitude > 7)
				angularVelocity = angularVelocity * (7 / angularVelocity.magnitude);
			force = torque = Vector3.zero;
			transform.position += velocity * deltaTime;
			// No colliders: a floor at y = 0 stands in for the ground.
			if (transform.position.y < 0)
			{
				transform.position = new Vector3(transform.position.x, 0, transform.position.z);
				velocity = new Vector3(velocity.x, 0, velocity.z);
			}
			if (angularVelocity.sqrMagnitude > 0)
				transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * deltaTime * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	public class Camera : Component
	{
		/// <summary>The Camera of the object tagged "MainCamera".</summary>
		public static Camera mainCamera => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	/// <summary>Blank placeholders: no art ships.</summary>
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}
}
