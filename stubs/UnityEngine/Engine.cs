// Part of the plain stand-in for the Unity engine: the host's one entry. Engine.Frame advances the game by one frame,
// Engine.Run by some seconds of frames, calling the scripts' messages in Unity's order; Engine.Reset empties the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float frameStep = 1f / 30f;
		// Exceptions that scripts threw inside a message; Unity logs them and goes on, and so does the stand-in.
		public static readonly List<Exception> exceptions = new List<Exception>();

		internal static bool loadingAsset;
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static bool inFrame;

		class Invocation { public MonoBehaviour target; public string method; public float at; }

		internal static void Register(GameObject go) { if (!go.asset) scene.Add(go); }

		internal static List<GameObject> SceneObjects() { return scene.FindAll(go => !go.destroyed); }

		public static void Frame() { Frame(frameStep); }

		public static void Frame(float seconds)
		{
			inFrame = true;
			try
			{
				Time.frameCount++;
				Time.realtimeSinceStartup += seconds;
				Time.deltaTime = seconds * Time.timeScale;
				Time.time += Time.deltaTime;
				foreach (MonoBehaviour b in Live<MonoBehaviour>())
					if (!b.started && b.awoken && b.enabled) { b.started = true; Call(b, "Start"); }
				float frameDelta = Time.deltaTime;
				// Fixed steps run until fixed time catches up with Time.time, with no cap like
				// Unity's Time.maximumDeltaTime. So a one-second Frame with a 0.02 fixed step runs
				// FixedUpdate 50 times.
				while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
				{
					Time.fixedTime += Time.fixedDeltaTime;
					Time.deltaTime = Time.fixedDeltaTime;
					foreach (MonoBehaviour b in Live<MonoBehaviour>()) if (b.started) Call(b, "FixedUpdate");
					TriggerPass.Step();
					Resume(o => o is WaitForFixedUpdate);
				}
				Time.deltaTime = frameDelta;
				foreach (MonoBehaviour b in Live<MonoBehaviour>()) if (b.started) Call(b, "Update");
				Resume(o => !(o is WaitForFixedUpdate));
				RunInvokes();
				foreach (MonoBehaviour b in Live<MonoBehaviour>()) if (b.started) Call(b, "LateUpdate");
				foreach (Component c in Live<Component>())
					if (!(c is MonoBehaviour)) { try { c.EngineUpdate(); } catch (Exception e) { Report(e); } }
			}
			finally
			{
				inFrame = false;
				FlushDestroyed();
				Input.EndFrame();
			}
		}

		public static void Run(float seconds)
		{
			for (float t = 0f; t < seconds - 1e-4f; t += frameStep) Frame(frameStep);
		}

		// Empties the scene and the clock, as when a new player starts, and starts the random sequence again; assets stay loaded.
		public static void Reset()
		{
			foreach (GameObject go in scene) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			scene.Clear(); routines.Clear(); invokes.Clear(); doomed.Clear(); exceptions.Clear();
			Time.time = Time.fixedTime = Time.realtimeSinceStartup = Time.deltaTime = 0f;
			Time.frameCount = 0; Time.timeScale = 1f;
			Input.ResetAll();
			Random.seed = 0;
		}

		static List<T> Live<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject go in scene)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					T t = c as T;
					if (t == null || c.destroyed) continue;
					Behaviour b = c as Behaviour;
					if (b != null && !b.enabled) continue;
					list.Add(t);
				}
			}
			return list;
		}

		// ---- lifecycle ----

		internal static List<GameObject> ActiveTree(GameObject root)
		{
			List<GameObject> list = new List<GameObject>();
			CollectActive(root, list);
			return list;
		}

		static void CollectActive(GameObject go, List<GameObject> list)
		{
			if (!go.activeInHierarchy) return;
			list.Add(go);
			foreach (Transform c in go.transform.children.ToArray()) CollectActive(c.gameObject, list);
		}

		internal static void ApplyActivation(List<GameObject> before, GameObject root)
		{
			List<GameObject> after = ActiveTree(root);
			foreach (GameObject go in before)
				if (!after.Contains(go))
					foreach (Component c in go.components.ToArray())
					{
						StopRoutines(c as MonoBehaviour, null);
						Behaviour b = c as Behaviour;
						if (b != null && b.enabled && c.awoken) Call(c, "OnDisable");
					}
			foreach (GameObject go in after)
				if (!before.Contains(go) && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) Awaken(c);
		}

		internal static void Awaken(Component c)
		{
			if (c.destroyed || !c.gameObject.activeInHierarchy) return;
			if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
			Behaviour b = c as Behaviour;
			if (b != null && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
		}

		// Wakes what a new tree holds, as Unity does when it loads or instantiates it.
		internal static void AwakenTree(GameObject root)
		{
			foreach (GameObject go in ActiveTree(root))
				foreach (Component c in go.components.ToArray()) Awaken(c);
		}

		// ---- messages ----

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			string key = type.FullName + "." + name + "." + (value == null ? "" : value.GetType().FullName);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0 || (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))))
					{
						if (found == null || ps.Length == 1) found = m;
					}
				}
			methods[key] = found;
			return found;
		}

		internal static object Call(Component c, string name) { return Call(c, name, null, out _); }

		static object Call(Component c, string name, object value, out bool received)
		{
			received = false;
			MethodInfo m = FindMethod(c.GetType(), name, value);
			if (m == null || m.DeclaringType.Assembly == typeof(Engine).Assembly && !(c is MonoBehaviour)) return null;
			received = true;
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 0 ? new object[0] : new object[] { value });
				if (result is IEnumerator && c is MonoBehaviour) StartRoutine((MonoBehaviour)c, (IEnumerator)result, null);
				return result;
			}
			catch (TargetInvocationException e) { Report(e.InnerException); }
			return null;
		}

		internal static bool Deliver(GameObject go, string name, object value)
		{
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				bool received;
				Call(c, name, value, out received);
				any |= received;
			}
			return any;
		}

		static void Report(Exception e)
		{
			exceptions.Add(e);
			Debug.LogError(e.ToString());
		}

		public static Type FindType(string name)
		{
			Type t;
			if (types.TryGetValue(name, out t)) return t;
			foreach (string asm in new[] { "Game", "Plugins" })
				try { AppDomain.CurrentDomain.Load(asm); } catch (Exception) { }
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				t = a.GetType(name, false) ?? a.GetType("UnityEngine." + name, false);
				if (t != null) break;
			}
			if (t == null) throw new ArgumentException("no type named " + name);
			types[name] = t;
			return t;
		}

		// ---- coroutines ----

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine co = new Coroutine { owner = owner, methodName = name };
			co.nested.Push(routine);
			routines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			while (!co.finished)
			{
				IEnumerator top = co.nested.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(e); more = false; co.nested.Clear(); }
				if (!more)
				{
					if (co.nested.Count > 0) co.nested.Pop();
					if (co.nested.Count == 0) { co.finished = true; routines.Remove(co); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.nested.Push((IEnumerator)y); continue; }
				co.waitingFor = y;
				if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
		}

		static bool Ready(Coroutine co)
		{
			object y = co.waitingFor;
			if (y is WaitForSeconds) return Time.time >= co.resumeAt;
			if (y is Coroutine) return ((Coroutine)y).finished;
			if (y is AsyncOperation) return ((AsyncOperation)y).isDone;
			if (y is WWW) return ((WWW)y).isDone;
			return true;
		}

		static void Resume(Predicate<object> phase)
		{
			foreach (Coroutine co in routines.ToArray())
			{
				if (co.finished || !routines.Contains(co) || !phase(co.waitingFor)) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) continue;
				if (Ready(co)) Step(co);
			}
		}

		internal static void StopRoutines(MonoBehaviour owner, string name)
		{
			if (owner == null) return;
			foreach (Coroutine co in routines.ToArray())
				if (co.owner == owner && (name == null || co.methodName == name))
				{
					co.finished = true;
					routines.Remove(co);
				}
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour target, string method, float time)
		{
			invokes.Add(new Invocation { target = target, method = method, at = Time.time + time });
		}

		internal static void CancelInvokes(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(i => i.target == target && (method == null || i.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			return invokes.Exists(i => i.target == target && i.method == method);
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || Time.time < i.at) continue;
				if (i.target.destroyed) { invokes.Remove(i); continue; }
				invokes.Remove(i);
				Call(i.target, i.method);
			}
		}

		// ---- Destroy ----

		internal static void QueueDestroy(Object obj, float delay)
		{
			// With no delay and outside a Frame, the object goes at once, whereas Unity always
			// defers Destroy until after the current Update loop.
			if (!inFrame && delay <= 0f) { DestroyNow(obj); return; }
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void FlushDestroyed()
		{
			foreach (KeyValuePair<Object, float> d in doomed.ToArray())
				if (Time.time >= d.Value) { doomed.Remove(d); DestroyNow(d.Key); }
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			// Destroying a Transform here destroys its whole GameObject, whereas Unity refuses to
			// destroy a Transform and logs an error.
			if (go == null && obj is Transform) go = ((Transform)obj).gameObject;
			if (go != null)
			{
				List<GameObject> before = ActiveTree(go);
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
				go.transform.parentTransform = null;
				MarkDestroyed(go, before);
				return;
			}
			Component c = obj as Component;
			if (c != null)
			{
				TearDown(c, c.gameObject.activeInHierarchy);
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		static void MarkDestroyed(GameObject go, List<GameObject> wasActive)
		{
			foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject, wasActive);
			foreach (Component c in go.components.ToArray()) TearDown(c, wasActive.Contains(go));
			go.destroyed = true;
			scene.Remove(go);
		}

		static void TearDown(Component c, bool wasActive)
		{
			if (wasActive && c is Behaviour && ((Behaviour)c).enabled && c.awoken) Call(c, "OnDisable");
			if (c.awoken) Call(c, "OnDestroy");
			StopRoutines(c as MonoBehaviour, null);
			CancelInvokes(c as MonoBehaviour, null);
			c.destroyed = true;
		}
	}
}
