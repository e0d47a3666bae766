// Stands in for the Unity engine's scene objects (Object, GameObject, Component, Behaviour, Transform).
// It is not the Unity engine: a plain list of objects in one scene, enough for the game scripts to run on.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool Destroyed;

		public virtual string name { get; set; }

		// A destroyed object compares equal to null, as the scripts expect of a picked item or a dead target.
		public static bool operator == (Object Left, Object Right)
		{
			bool LeftGone = (object)Left == null || Left.Destroyed;
			bool RightGone = (object)Right == null || Right.Destroyed;
			return LeftGone || RightGone ? LeftGone && RightGone : ReferenceEquals(Left, Right);
		}

		public static bool operator != (Object Left, Object Right)
		{
			return !(Left == Right);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return ((GameObject)original).Copy(position, rotation);
		}

		public static void Destroy (Object obj)
		{
			((GameObject)obj).Remove();
		}

		/// <summary>
		/// The components of type T on active objects, in the order the objects were made.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Component
		{
			return GameObject.Scene.Where(Each => Each.activeInHierarchy).SelectMany(Each => Each.Components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> Scene = new List<GameObject>();
		internal List<Component> Components = new List<Component>();
		private bool Active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Scene.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)Components[0]; }
		}

		public bool activeSelf
		{
			get { return Active; }
		}

		public bool activeInHierarchy
		{
			get { return Active && !Destroyed && (transform.Parent == null || transform.Parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T Added = new T();
			Added.gameObject = this;
			Components.Add(Added);
			return Added;
		}

		public T GetComponent<T> () where T : Component
		{
			return Components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			return GetComponent<T>() ?? transform.Children.Select(Child => Child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(Found => Found != null);
		}

		/// <summary>
		/// Activating an inactive object wakes its behaviours at once: Awake the first time, then OnEnable.
		/// </summary>
		public void SetActive (bool value)
		{
			bool Was = activeInHierarchy;
			Active = value;
			if (!Was && activeInHierarchy)
			{
				Wake();
			}
		}

		internal void Wake ()
		{
			foreach (MonoBehaviour Script in Components.OfType<MonoBehaviour>().ToList())
			{
				Script.Wake();
			}
			foreach (Transform Child in transform.Children.Where(Child => Child.gameObject.activeInHierarchy).ToList())
			{
				Child.gameObject.Wake();
			}
		}

		internal GameObject Copy (Vector3 Position, Quaternion Rotation)
		{
			GameObject Clone = new GameObject(name + "(Clone)");
			Clone.tag = tag;
			Clone.layer = layer;
			Clone.transform.position = Position;
			Clone.transform.rotation = Rotation;
			Clone.Components.AddRange(Components.Skip(1).Select(Each => Each.CopyTo(Clone)));
			Clone.Wake();
			return Clone;
		}

		internal void Remove ()
		{
			Destroyed = true;
			Components.ForEach(Each => Each.Destroyed = true);
			transform.Children.ForEach(Child => Child.gameObject.Remove());
			Scene.Remove(this);
		}

		public static GameObject Find (string name)
		{
			return Scene.FirstOrDefault(Each => Each.activeInHierarchy && Each.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Scene.Where(Each => Each.activeInHierarchy && Each.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		internal bool Awoken;
		internal bool Started;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			return gameObject.GetComponentInChildren<T>();
		}

		internal Component CopyTo (GameObject Owner)
		{
			Component Made = (Component)MemberwiseClone();
			Made.gameObject = Owner;
			Made.Awoken = false;
			Made.Started = false;
			return Made;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component
	{
		private Vector3 Position;
		public Quaternion rotation = Quaternion.identity;
		internal Transform Parent;
		internal List<Transform> Children = new List<Transform>();

		/// <summary>
		/// Children move with their parent.
		/// </summary>
		public Vector3 position
		{
			get { return Position; }
			set
			{
				Vector3 Moved = value - Position;
				Position = value;
				Children.ForEach(Child => Child.position += Moved);
			}
		}

		public Vector3 forward
		{
			get { return rotation * new Vector3(0, 0, 1); }
		}

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate (float x, float y, float z)
		{
			position += rotation * new Vector3(x, y, z);
		}

		public void SetParent (Transform parent)
		{
			Parent = parent;
			parent.Children.Add(this);
		}
	}
}
