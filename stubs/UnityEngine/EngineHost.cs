// Stand-in for Unity's player loop: what the host (host/) calls to play Unity's part. It keeps the
// scene's objects, sends the scripts' messages by name, runs one frame at a time and loads levels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float at, repeat;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		static readonly List<Behaviour> pendingAwake = new List<Behaviour>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static readonly Dictionary<string, string> javaAnswers = new Dictionary<string, string>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static string guiPress;
		// Frames of 0.02 s add up in float; a timer due within this much is due.
		const float Epsilon = 1e-4f;
		static bool building;
		internal static string pendingLevel;
		internal static int loadedLevel;

		/// <summary>Set by Application.Quit: the host stops.</summary>
		public static bool quit;

		public static void RegisterLevel(string name, Action build) { levels.Add(new KeyValuePair<string, Action>(name, build)); }
		public static void HoldKey(KeyCode key) { keys.Add(key); }
		public static void PressGui(string label) { guiPress = label; }
		public static void SetJavaAnswer(string classAndMember, string value) { javaAnswers[classAndMember] = value; }

		/// <summary>A prefab: an inactive object kept out of the scene, for Instantiate to copy.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.SetActive(false);
			return go;
		}

		/// <summary>Clears the scene, the timers and the clock, and reads PlayerPrefs back from its file.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				Remove(go);
			pendingAwake.Clear();
			timers.Clear();
			destroys.Clear();
			contacts.Clear();
			javaAnswers.Clear();
			keys.Clear();
			guiPress = pendingLevel = null;
			quit = false;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			PlayerPrefs.Load();
		}

		public static IEnumerable<GameObject> Live() { return objects.Where(g => g.activeInHierarchy).ToList(); }

		// The components of type T on active objects, as a list that later changes to the scene leave alone.
		internal static List<T> LiveComponents<T>() where T : Component
		{
			return Live().SelectMany(g => g.components).OfType<T>().Where(c => !c.destroyed).ToList();
		}

		static List<MonoBehaviour> Behaviours()
		{
			return LiveComponents<MonoBehaviour>().Where(b => b.enabled && b.awake).ToList();
		}

		static bool Runs(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		public static void LoadLevelNow(string name)
		{
			int index = levels.FindIndex(l => l.Key == name);
			if (index < 0)
			{
				Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.Where(g => !g.transform.root.gameObject.keep).ToArray())
				Remove(go);
			loadedLevel = index;
			building = true;
			// No OnLevelWasLoaded message goes out after the build, unlike Unity 4, which sends it
			// to the scene's scripts.
			levels[index].Value();
			building = false;
			foreach (Behaviour b in pendingAwake.ToArray())
				if (!b.destroyed && b.gameObject.activeInHierarchy)
					Wake(b);
			pendingAwake.Clear();
		}

		internal static string LevelName(int index) { return index >= 0 && index < levels.Count ? levels[index].Key : "#" + index; }

		internal static void Added(Behaviour b)
		{
			if (building)
				pendingAwake.Add(b);
			else if (b.gameObject.activeInHierarchy)
				Wake(b);
		}

		static void Wake(Behaviour b)
		{
			if (b.awake)
				return;
			b.awake = true;
			Call(b, "Awake");
			if (b.enabled && !b.destroyed)
				Call(b, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			foreach (Behaviour b in Subtree(go, true).SelectMany(g => g.components).OfType<Behaviour>().ToList())
			{
				if (nowActive && !b.awake)
				{
					if (!building)
						Wake(b);
				}
				else if (b.awake && b.enabled)
					Call(b, nowActive ? "OnEnable" : "OnDisable");
			}
		}

		// The object and its children; with activeOnly, only children whose own flag is on.
		static IEnumerable<GameObject> Subtree(GameObject go, bool activeOnly = false)
		{
			return new[] { go }.Concat(go.transform.children.Where(c => !activeOnly || c.gameObject.activeSelf).ToList().SelectMany(c => Subtree(c.gameObject, activeOnly)));
		}

		static MethodInfo Find(Type type, string name, int args)
		{
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
				{
					MethodInfo[] all = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(x => x.Name == name).ToArray();
					m = all.FirstOrDefault(x => x.GetParameters().Length == args) ?? all.FirstOrDefault(x => x.GetParameters().Length == 0);
				}
				methods[key] = m;
			}
			return m;
		}

		/// <summary>Calls a script's method by name, as Unity sends a message; an exception is printed and the loop goes on.</summary>
		internal static bool Call(Behaviour b, string name, params object[] args)
		{
			MethodInfo m = Find(b.GetType(), name, args.Length);
			if (m == null)
				return false;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
				if (result is IEnumerator)
					StartCoroutine((MonoBehaviour)b, (IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Print(e.InnerException);
			}
			catch (ArgumentException e)
			{
				Print(e);
			}
			return true;
		}

		static void Print(Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }

		/// <summary>Sends a message to every behaviour in the scene, as OnApplicationPause goes.</summary>
		public static void Broadcast(string name, params object[] args)
		{
			foreach (Behaviour b in Behaviours())
				Call(b, name, args);
		}

		internal static void Schedule(MonoBehaviour owner, string method, float delay, float repeat)
		{
			timers.Add(new Timer { owner = owner, method = method, at = Time.time + delay, repeat = repeat });
		}

		internal static void Cancel(MonoBehaviour owner, string method)
		{
			timers.RemoveAll(t => t.owner == owner && t.method != null && (method == null || t.method == method));
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Timer t = new Timer { owner = owner, routine = routine };
			if (Resume(t))
				timers.Add(t);
		}

		static bool Resume(Timer t)
		{
			try
			{
				if (!t.routine.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Print(e);
				return false;
			}
			// Only WaitForSeconds delays; any other yielded value, a Coroutine included, resumes
			// next frame, unlike Unity, which waits for a yielded Coroutine to finish.
			WaitForSeconds wait = t.routine.Current as WaitForSeconds;
			t.at = Time.time + (wait != null ? wait.seconds : 0);
			return true;
		}

		internal static void Destroy(Object obj, float delay)
		{
			destroys.Add(new KeyValuePair<Object, float>(obj, delay > 0 ? Time.time + delay : float.NegativeInfinity));
		}

		static void Remove(Object obj)
		{
			GameObject go = obj as GameObject;
			if (obj.destroyed)
				return;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c is Behaviour && ((Behaviour)c).awake && Runs((Behaviour)c))
					Call((Behaviour)c, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			List<GameObject> all = Subtree(go).ToList();
			// Only OnDisable is called; OnDestroy never is, unlike Unity, which sends it to each
			// destroyed script.
			foreach (Behaviour b in all.SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.awake && Runs(b)).ToList())
				Call(b, "OnDisable");
			foreach (GameObject g in all)
			{
				g.destroyed = true;
				foreach (Component c in g.components)
					c.destroyed = true;
				objects.Remove(g);
			}
			go.transform.parent = null;
		}

		internal static GameObject Instantiate(GameObject original, Vector3 position)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, map);
			foreach (Component c in map.Values.OfType<Component>())
				Repoint(c, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.SetActive(true);
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag };
			go.SetActive(source.activeSelf && parent != null);
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.localEulerAngles = source.transform.localEulerAngles;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component copy = c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children.ToList())
				Copy(child.gameObject, go.transform, map);
			return go;
		}

		// Every field that points into the copied hierarchy points at the copy.
		static void Repoint(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object field = f.GetValue(c);
					Object value = field as Object;
					Object[] array = field as Object[];
					if (!ReferenceEquals(value, null) && map.ContainsKey(value))
						f.SetValue(c, map[value]);
					else if (array != null && array.Any(o => !ReferenceEquals(o, null) && map.ContainsKey(o)))
					{
						Object[] copy = (Object[])array.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (!ReferenceEquals(copy[i], null) && map.ContainsKey(copy[i]))
								copy[i] = map[copy[i]];
						f.SetValue(c, copy);
					}
				}
		}

		/// <summary>Runs frames of 0.02 s for the given seconds, or until the game quits.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / 0.02f) && !quit; i++)
				Step(0.02f);
		}

		/// <summary>One frame: Start, FixedUpdate and physics, Update, animation, Invokes and coroutines, OnGUI, Destroys, level load.</summary>
		public static void Step(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			// Start, FixedUpdate and each other message below is called once per frame; Unity
			// calls FixedUpdate on its own fixed step, zero or more times per frame, and OnGUI
			// once per GUI event.
			foreach (Behaviour b in Behaviours())
				if (!b.started && Runs(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			if (Time.deltaTime > 0)
			{
				foreach (Behaviour b in Behaviours())
					if (b.started && Runs(b))
						Call(b, "FixedUpdate");
				Physics();
			}
			foreach (Behaviour b in Behaviours())
				if (b.started && Runs(b))
					Call(b, "Update");
			// Animations advance before coroutines and Invokes here, whereas Unity updates
			// animations after them.
			foreach (Animation a in LiveComponents<Animation>().Where(a => a.enabled))
				a.Advance(Time.deltaTime);
			foreach (Timer t in timers.Where(t => t.at <= Time.time + Epsilon).OrderBy(t => t.at).ToList())
			{
				// A coroutine goes on while its object is inactive, unlike Unity, which stops
				// coroutines when the object is deactivated.
				if (t.owner.destroyed || !timers.Contains(t))
					timers.Remove(t);
				else if (t.routine != null)
				{
					if (!Resume(t))
						timers.Remove(t);
				}
				else
				{
					if (t.repeat < 0)
						timers.Remove(t);
					else
						t.at += t.repeat;
					Call(t.owner, t.method);
				}
			}
			foreach (Behaviour b in Behaviours())
				if (b.started && Runs(b))
					Call(b, "OnGUI");
			guiPress = null;
			// A held key lasts one frame, unlike Unity's GetKey, which stays true while the key is
			// down.
			keys.Clear();
			foreach (KeyValuePair<Object, float> d in destroys.Where(d => d.Value <= Time.time + Epsilon).ToList())
			{
				destroys.Remove(d);
				Remove(d.Key);
			}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevelNow(level);
			}
		}

		// Each rigidbody moves by its velocity; OnTriggerEnter goes to both objects when boxes start to overlap.
		static void Physics()
		{
			List<Collider> colliders = LiveComponents<Collider>().Where(c => c.enabled).ToList();
			contacts.RemoveWhere(p => !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2));
			foreach (Rigidbody body in LiveComponents<Rigidbody>())
			{
				// Bodies move by velocity alone, with no gravity, unlike a Unity rigidbody, which
				// uses gravity by default.
				body.transform.position += body.velocity * Time.deltaTime;
				Collider mine = body.collider;
				if (mine == null || !colliders.Contains(mine))
					continue;
				foreach (Collider other in colliders.Where(o => o.gameObject != body.gameObject))
				{
					Tuple<Collider, Collider> pair = Tuple.Create(mine, other);
					if (!Overlap(mine, other))
						contacts.Remove(pair);
					else if (contacts.Add(pair) && !contacts.Contains(Tuple.Create(other, mine)))
					{
						// Sent for any overlapping pair, unlike Unity, which sends it only when
						// one collider is a trigger and also sends OnTriggerStay and
						// OnTriggerExit, which never come here.
						mine.gameObject.SendMessage("OnTriggerEnter", other);
						other.gameObject.SendMessage("OnTriggerEnter", mine);
					}
				}
			}
		}

		static bool Overlap(Collider a, Collider b)
		{
			// Boxes are axis-aligned at their own size: scale and rotation of the objects are
			// ignored, unlike Unity, where a box collider's world size follows the transform.
			Vector3 d = a.transform.position - b.transform.position, s = (a.Size() + b.Size()) * 0.5f;
			return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
		}
	}
}
