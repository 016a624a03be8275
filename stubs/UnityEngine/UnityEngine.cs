// Stand-in for the Unity engine, which is not rebuilt here: only the members that the game's
// scripts call, and Time.Pass, which lets real time pass as the engine's frame loop would.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

		/// <summary>
		/// Adds the component and wakes it, calling its Awake as the engine does.
		/// </summary>
		public T AddComponent<T>() where T : MonoBehaviour, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
			return component;
		}

		public T GetComponent<T>() {
			foreach (MonoBehaviour component in components) {
				if (component is T found) {
					return found;
				}
			}
			return default(T);
		}
	}

	public class MonoBehaviour {
		internal static readonly List<(float at, IEnumerator routine)> waiting = new List<(float at, IEnumerator routine)>();

		public GameObject gameObject { get; internal set; }

		/// <summary>
		/// Runs the routine to its first yield; Time.Pass resumes it once its wait is over.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			Resume(routine);
		}

		internal static void Resume(IEnumerator routine) {
			if (routine.MoveNext()) {
				WaitForSecondsRealtime wait = routine.Current as WaitForSecondsRealtime;
				waiting.Add((Time.realtimeSinceStartup + (wait == null ? 0 : wait.seconds), routine));
			}
		}
	}

	public class WaitForSecondsRealtime {
		internal readonly float seconds;

		public WaitForSecondsRealtime(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float timeScale = 1.0f;
		public static float realtimeSinceStartup;

		/// <summary>
		/// Lets the given seconds of real time pass, and resumes each coroutine whose wait is over.
		/// </summary>
		public static void Pass(float seconds) {
			realtimeSinceStartup += seconds;
			foreach ((float at, IEnumerator routine) wait in MonoBehaviour.waiting.ToArray()) {
				if (wait.at <= realtimeSinceStartup) {
					MonoBehaviour.waiting.Remove(wait);
					MonoBehaviour.Resume(wait.routine);
				}
			}
		}
	}
}

namespace UnityEngine.UI {}
