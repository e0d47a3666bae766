// Stands in for the Unity engine's frame loop, MonoBehaviour messages and coroutines.
// It is not the Unity engine: the host calls Loop.Frame once a frame, and the frame runs in a fixed order.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public void StartCoroutine (IEnumerator routine)
		{
			Loop.Begin(this, routine, null);
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine(methodName, null);
		}

		public void StartCoroutine (string methodName, object value)
		{
			Loop.Begin(this, (IEnumerator)Call(methodName, value == null ? new object[0] : new object[] { value }), methodName);
		}

		/// <summary>
		/// Stops every coroutine of this behaviour that StartCoroutine began by that method's name.
		/// </summary>
		public void StopCoroutine (string methodName)
		{
			Loop.End(this, methodName);
		}

		internal object Call (string MethodName, params object[] Arguments)
		{
			MethodInfo Method = GetType().GetMethod(MethodName, Members);
			return Method == null ? null : Method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, Arguments, null);
		}

		internal bool Running
		{
			get { return enabled && gameObject.activeInHierarchy; }
		}

		internal void Wake ()
		{
			if (!Awoken)
			{
				Awoken = true;
				Call("Awake");
			}
			Call("OnEnable");
		}
	}

	public class WaitForSeconds
	{
		internal float Seconds;

		public WaitForSeconds (float seconds)
		{
			Seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	/// <summary>
	/// One call of Frame is one frame: objects laid out since the last frame wake, Start runs before a behaviour's
	/// first Update, Update runs, agents move, triggers fire, coroutines step, and a scene load asked for takes place.
	/// </summary>
	public static class Loop
	{
		private class Routine
		{
			public MonoBehaviour Owner;
			public IEnumerator Body;
			public string Name;
			public int Born;
			public float Waited;
		}

		private static List<Routine> Routines = new List<Routine>();
		private static HashSet<(Collider, Collider)> Touching = new HashSet<(Collider, Collider)>();
		private static int FrameNumber;

		internal static void Begin (MonoBehaviour Owner, IEnumerator Body, string Name)
		{
			if (Body.MoveNext())
			{
				Routines.Add(new Routine { Owner = Owner, Body = Body, Name = Name, Born = FrameNumber });
			}
		}

		internal static void End (MonoBehaviour Owner, string Name)
		{
			Routines.RemoveAll(Each => Each.Owner == Owner && Each.Name == Name);
		}

		public static void Frame (float seconds)
		{
			FrameNumber++;
			Time.deltaTime = seconds * Time.timeScale;
			foreach (MonoBehaviour Script in Object.FindObjectsOfType<MonoBehaviour>().Where(Each => !Each.Awoken))
			{
				Script.Wake();
			}
			foreach (MonoBehaviour Script in Object.FindObjectsOfType<MonoBehaviour>().Where(Each => !Each.Started && Each.Running))
			{
				Script.Started = true;
				Script.Call("Start");
			}
			foreach (MonoBehaviour Script in Object.FindObjectsOfType<MonoBehaviour>().Where(Each => Each.Started && Each.Running))
			{
				Script.Call("Update");
			}
			foreach (NavMeshAgent Agent in Object.FindObjectsOfType<NavMeshAgent>().Where(Each => Each.enabled))
			{
				Agent.Move();
			}
			Touch();
			Routines.ToList().ForEach(Step);
			SceneManager.Switch();
		}

		/// <summary>
		/// A trigger collider tells its behaviours of each collider that starts to overlap it.
		/// </summary>
		private static void Touch ()
		{
			Collider[] Colliders = Object.FindObjectsOfType<Collider>();
			foreach (Collider Trigger in Colliders.Where(Each => Each.isTrigger))
			{
				foreach (Collider Other in Colliders.Where(Each => Each.gameObject != Trigger.gameObject))
				{
					if (Vector3.Distance(Trigger.transform.position, Other.transform.position) >= Trigger.radius + Other.radius)
					{
						Touching.Remove((Trigger, Other));
					}
					else if (Touching.Add((Trigger, Other)))
					{
						Trigger.gameObject.Components.OfType<MonoBehaviour>().ToList().ForEach(Script => Script.Call("OnTriggerEnter", Other));
					}
				}
			}
		}

		private static void Step (Routine Each)
		{
			if (!Routines.Contains(Each) || !Each.Owner.gameObject.activeInHierarchy)
			{
				Routines.Remove(Each);
				return;
			}
			if (Each.Born == FrameNumber)
			{
				return;
			}
			if (Each.Body.Current is WaitForSeconds Delay)
			{
				Each.Waited += Time.deltaTime;
				if (Each.Waited < Delay.Seconds)
				{
					return;
				}
				Each.Waited = 0;
			}
			if (!Each.Body.MoveNext())
			{
				Routines.Remove(Each);
			}
		}

		internal static void Clear ()
		{
			Routines.Clear();
			Touching.Clear();
		}
	}
}
