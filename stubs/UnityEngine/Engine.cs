// Stand-in for the Unity engine's player loop (see README). It draws nothing and simulates no
// physics: the host (the start or a test) runs the frames, gives the input, reports physics
// contacts and builds each scene's objects when SceneManager.sceneLoaded fires.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>The host's side of the engine, which the engine itself keeps hidden.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly object NoArgument = new object();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int deferDepth;
		internal static int frameCount;
		internal static string pendingScene;

		/// <summary>Every line the scripts logged, and the exceptions the engine caught in them.</summary>
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> Exceptions = new List<string>();
		/// <summary>What IMGUI drew in the last frame.</summary>
		public static IList<string> Drawn { get { return GUI.drawn; } }

		class InvokeEntry { public MonoBehaviour target; public string method; public float at, repeat; }

		/// <summary>Empties the engine: no scene, no prefabs, no saved prefs, time at zero.</summary>
		public static void Reset()
		{
			foreach (GameObject g in new List<GameObject>(roots)) MarkDestroyed(g);
			roots.Clear(); behaviours.Clear(); assets.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear();
			Log.Clear(); Exceptions.Clear(); GUI.drawn.Clear();
			deferDepth = 0; frameCount = 0; pendingScene = null;
			Time.Reset(); Input.Reset(); PlayerPrefs.DeleteAll(); SceneManager.Reset();
			Screen.width = 1280; Screen.height = 720; Screen.fullScreen = true;
			AudioListener.volume = 1f;
		}

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		/// <summary>Moves the mouse and holds button 0 down (press) or lets it go, from the next frame on.</summary>
		public static void SetMouse(float x, float y, bool press) { Input.SetMouse(x, y, press); }

		/// <summary>Holds a key (a KeyCode name) or an input button for the next frame.</summary>
		public static void HoldKey(string name) { Input.Hold(name); }

		/// <summary>Wires a call into an event as a scene does: a copy of its object copies it too.</summary>
		public static void AddSceneCall(UnityEvent e, UnityAction call) { e.persistent.Add(call); }

		/// <summary>Makes an object an asset that Resources.Load finds under the path.</summary>
		public static void AddPrefab(string path, Object asset)
		{
			GameObject g = asset as GameObject;
			if (g != null && g.transform.parentTransform == null)
			{
				roots.Remove(g);
				g.isAsset = true;
			}
			assets[path] = asset;
		}

		/// <summary>Builds objects with their Awake and OnEnable held back until all are in place, as a scene load does.</summary>
		public static void Build(Action build)
		{
			deferDepth++;
			try { build(); }
			finally { deferDepth--; }
			foreach (GameObject g in new List<GameObject>(roots)) SyncTree(g);
		}

		/// <summary>Runs one frame of the given length in seconds.</summary>
		public static void RunFrame(float seconds)
		{
			LoadPendingScene();
			frameCount++;
			Time.Advance(seconds);
			Input.BeginFrame();
			foreach (MonoBehaviour b in new List<MonoBehaviour>(behaviours))
				if (b.isOn && !b.isDestroyed && !b.started)
				{
					b.started = true;
					object r = Call(b, "Start", NoArgument);
					if (r is IEnumerator) StartCoroutine(b, (IEnumerator)r);
				}
			Broadcast("FixedUpdate");
			Broadcast("Update");
			RunInvokes();
			RunCoroutines(false);
			GUI.drawn.Clear();
			Broadcast("OnGUI");
			RunCoroutines(true);
			RunDestroys();
			LoadPendingScene();
			Input.EndFrame();
		}

		/// <summary>
		/// Reports that other's collider entered (or left) self's collider. The scripts on each side,
		/// and those of the rigidbody that its collider belongs to, get the trigger message (when either
		/// collider is a trigger) or the collision message; 2D and 3D colliders meet on self's side only.
		/// </summary>
		public static void Contact(GameObject self, GameObject other, bool enter)
		{
			Component own = (Component)self.GetComponent<Collider2D>() ?? self.GetComponent<Collider>();
			Component theirs = (Component)other.GetComponent<Collider2D>() ?? other.GetComponent<Collider>();
			bool trigger = IsTrigger(own) || IsTrigger(theirs);
			Deliver(self, own, other, theirs, trigger, enter);
			if (theirs != null && own != null && theirs is Collider2D == own is Collider2D) Deliver(other, theirs, self, own, trigger, enter);
		}

		static bool IsTrigger(Component c) { return c is Collider2D ? ((Collider2D)c).isTrigger : c is Collider && ((Collider)c).isTrigger; }

		static void Deliver(GameObject self, Component own, GameObject other, Component theirs, bool trigger, bool enter)
		{
			bool is2D = own is Collider2D;
			string message = (trigger ? "OnTrigger" : "OnCollision") + (enter ? "Enter" : "Exit") + (is2D ? "2D" : "");
			object arg = trigger ? theirs : is2D ? (object)new Collision2D(other, own as Collider2D) : new Collision(other, own as Collider);
			List<GameObject> receivers = new List<GameObject> { self };
			if (self.GetComponent<Rigidbody>() == null && self.GetComponent<Rigidbody2D>() == null)
				for (Transform p = self.transform.parentTransform; p != null; p = p.parentTransform)
					if (p.GetComponent<Rigidbody>() != null || p.GetComponent<Rigidbody2D>() != null) { receivers.Add(p.owner); break; }
			foreach (GameObject r in receivers)
				if (r.activeInHierarchy)
					foreach (Component c in new List<Component>(r.components))
						if (c is MonoBehaviour && !c.isDestroyed && FindMethod(c.GetType(), message) != null) Call(c, message, arg);
		}

		/// <summary>Every object of the active scene, parents before children.</summary>
		public static List<GameObject> SceneObjects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject r in new List<GameObject>(roots)) all.AddRange(Tree(r));
			return all;
		}

		internal static List<GameObject> Tree(GameObject g)
		{
			List<GameObject> list = new List<GameObject> { g };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform c in list[i].transform.children) list.Add(c.owner);
			return list;
		}

		// ---- life cycle ----

		internal static void SyncTree(GameObject g)
		{
			if (deferDepth > 0) return;
			foreach (GameObject o in Tree(g))
				foreach (Component c in new List<Component>(o.components)) Refresh(c);
		}

		/// <summary>Calls Awake on first activation, then OnEnable or OnDisable as the component's state changed.</summary>
		internal static void Refresh(Component c)
		{
			if (deferDepth > 0 || c.isDestroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !mb.awoken && c.owner.activeInHierarchy)
			{
				mb.awoken = true;
				Call(mb, "Awake", NoArgument);
				if (c.isDestroyed) return;
			}
			bool active = c.owner.activeInHierarchy;
			bool on = active && (!(c is Behaviour) || ((Behaviour)c).enabledFlag) && (mb == null || mb.awoken);
			if (!active && mb != null)
				foreach (Coroutine co in coroutines) if (co.owner == mb) co.finished = true;
			if (on == c.isOn) return;
			c.isOn = on;
			if (mb != null) Call(mb, on ? "OnEnable" : "OnDisable", NoArgument);
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in new List<MonoBehaviour>(behaviours))
				if (b.isOn && b.started && !b.isDestroyed && FindMethod(b.GetType(), message) != null) Call(b, message, NoArgument);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "::" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && (found == null || m.GetParameters().Length < found.GetParameters().Length)) found = m;
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a method by name, private ones too, logging what it throws as the engine does.</summary>
		internal static object Call(object target, string name, object arg)
		{
			MethodInfo m = FindMethod(target.GetType(), name);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
			{
				Type pt = ps[i].ParameterType;
				if (i == 0 && arg != NoArgument)
					args[i] = arg == null || pt.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, pt);
				else
					args[i] = ps[i].HasDefaultValue ? ps[i].DefaultValue : pt.IsValueType ? Activator.CreateInstance(pt) : null;
			}
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		internal static void SendMessage(GameObject g, string name, object arg)
		{
			bool received = false;
			if (g.activeInHierarchy)
				foreach (Component c in new List<Component>(g.components))
					if (c is MonoBehaviour && !c.isDestroyed && FindMethod(c.GetType(), name) != null)
					{
						received = true;
						Call(c, name, arg);
					}
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---- invokes ----

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
		{
			invokes.Add(new InvokeEntry { target = target, method = method, at = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(e => e.target == (object)target && e.method == method);
		}

		/// <summary>Due calls run on scaled time, also on inactive objects; a destroyed target drops them.</summary>
		static void RunInvokes()
		{
			List<InvokeEntry> due = invokes.FindAll(e => e.at <= Time.time);
			due.Sort((a, b) => a.at.CompareTo(b.at));
			foreach (InvokeEntry e in due)
			{
				if (!invokes.Contains(e)) continue;
				if (e.target.isDestroyed) { invokes.Remove(e); continue; }
				if (e.repeat > 0f) e.at += e.repeat; else invokes.Remove(e);
				if (FindMethod(e.target.GetType(), e.method) == null)
					Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
				else
					Call(e.target, e.method, NoArgument);
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string method)
		{
			foreach (Coroutine co in coroutines) if (co.owner == owner && co.method == method) co.finished = true;
		}

		/// <summary>Runs the coroutine to its next yield; a yielded iterator runs at once as a nested step.</summary>
		static void Step(Coroutine co)
		{
			co.steppedFrame = frameCount;
			while (true)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.finished = true; return; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.finished = true; return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.waitingOn = y;
				if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in new List<Coroutine>(coroutines))
			{
				if (co.owner.isDestroyed) co.finished = true;
				if (co.finished) { coroutines.Remove(co); continue; }
				object w = co.waitingOn;
				if (endOfFrame != w is WaitForEndOfFrame) continue;
				if (!endOfFrame && co.steppedFrame == frameCount) continue;
				bool ready = w is WaitForSeconds ? Time.time >= co.resumeAt
					: w is WWW ? ((WWW)w).isDone
					: w is Coroutine ? ((Coroutine)w).finished
					: true;
				if (ready) Step(co);
				if (co.finished) coroutines.Remove(co);
			}
		}

		// ---- copies and destruction ----

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is GameObject ? (GameObject)original : original is Component ? ((Component)original).owner : null;
			if (source == null) return original.Copy();
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy;
			deferDepth++;
			try
			{
				copy = CopyTree(source, null, map);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
				if (position.HasValue) copy.transform.position = position.Value;
				if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			}
			finally { deferDepth--; }
			SyncTree(copy);
			return original is Component ? (Object)map[original] : copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			if (parent != null)
			{
				roots.Remove(copy);
				copy.transform.parentTransform = parent;
				parent.children.Add(copy.transform);
			}
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeFlag = source.activeFlag;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.isDestroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.owner = copy;
				copy.components.Add(n);
				if (n is MonoBehaviour) behaviours.Add((MonoBehaviour)n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.owner, copy.transform, map);
			return copy;
		}

		/// <summary>Copies a component's fields; references into the copied tree point at the copies.</summary>
		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, CopyValue(f.GetValue(from), map));
			if (from is Behaviour) ((Behaviour)to).enabledFlag = ((Behaviour)from).enabledFlag;
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			object mapped;
			if (v == null) return null;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map), i);
				return a;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				IList l = (IList)Activator.CreateInstance(v.GetType());
				foreach (object o in (IList)v) l.Add(CopyValue(o, map));
				return l;
			}
			// The scene's calls are copied, a call on a copied component pointed at its copy; listeners
			// added by scripts are not: the copy's scripts add their own.
			if (v is UnityEvent)
			{
				UnityEvent e = (UnityEvent)Activator.CreateInstance(v.GetType(), true);
				foreach (UnityAction a in ((UnityEvent)v).persistent)
					e.persistent.Add(a.Target is Object && map.TryGetValue(a.Target, out mapped) ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), mapped, a.Method) : a);
				return e;
			}
			return v;
		}

		internal static void QueueDestroy(Object obj, float delay)
		{
			if (!ReferenceEquals(obj, null)) destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void RunDestroys()
		{
			foreach (KeyValuePair<Object, float> d in new List<KeyValuePair<Object, float>>(destroys))
				if (d.Value <= Time.time)
				{
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject g = obj as GameObject;
			Component c = obj as Component;
			if (g == null && c == null) { obj.isDestroyed = true; return; }
			if (c is Transform) return;
			List<Component> gone = g != null ? new List<Component>() : new List<Component> { c };
			if (g != null) foreach (GameObject o in Tree(g)) gone.AddRange(o.components);
			foreach (Component x in gone)
				if (x.isOn && x is MonoBehaviour) { x.isOn = false; Call(x, "OnDisable", NoArgument); }
			foreach (Component x in gone)
				if (x is MonoBehaviour && x.awoken) Call(x, "OnDestroy", NoArgument);
			if (g != null)
			{
				if (g.transform.parentTransform == null) roots.Remove(g); else g.transform.parentTransform.children.Remove(g.transform);
				MarkDestroyed(g);
			}
			else
			{
				c.isDestroyed = true;
				c.owner.components.Remove(c);
			}
			behaviours.RemoveAll(b => b.isDestroyed);
		}

		static void MarkDestroyed(GameObject g)
		{
			foreach (GameObject o in Tree(g))
			{
				o.isDestroyed = true;
				foreach (Component x in o.components) x.isDestroyed = true;
			}
		}

		static void LoadPendingScene()
		{
			if (pendingScene == null) return;
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject g in new List<GameObject>(roots)) DestroyNow(g);
			SceneManager.Activate(name);
			Build(SceneManager.RaiseLoaded);
		}
	}
}
