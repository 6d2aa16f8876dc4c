// Stand-in for the Unity engine: Behaviour, MonoBehaviour, the life-cycle messages, coroutines and end-of-frame destruction, enough for the game's scripts to run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's behaviour life cycle. Life keeps every registered behaviour and coroutine
    /// and sends Awake, OnEnable, OnDisable, Start, Update and LateUpdate by reflection. It resumes
    /// each coroutine by what it last yielded. It destroys the objects queued by Destroy when
    /// DestroyPending runs.
    /// </summary>
    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        internal bool m_Awoken;
        internal bool m_Live;
        internal bool m_Started;
        internal Action m_Update;
        internal Action m_LateUpdate;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                Life.RefreshOne(this);
            }
        }

        /// <summary>
        /// True from OnEnable to OnDisable: the component is enabled on an active object.
        /// </summary>
        public bool isActiveAndEnabled { get { return m_Live; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        /// <summary>
        /// Runs the routine to its first yield at once, then on later frames as its waits end.
        /// An inactive object cannot start one.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            Life.Coroutines.Add(c);
            Life.Step(c);
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.m_Done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Life.Coroutines)
                if (c.m_Owner == this) c.m_Done = true;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal bool m_Done;
        internal object m_Wait;
        internal float m_WaitUntil;
        internal int m_WaitFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
        }
    }

    /// <summary>
    /// The engine's side of behaviours: waking, enabling, the per-frame messages, coroutines and
    /// destruction.
    /// </summary>
    internal static class Life
    {
        internal static readonly List<Behaviour> All = new List<Behaviour>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        static readonly List<Object> s_PendingDestroy = new List<Object>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        /// <summary>
        /// While above zero (a scene being built), waking waits until the build ends.
        /// </summary>
        internal static int Deferred;

        internal static void Register(Behaviour b)
        {
            All.Add(b);
            b.m_Update = Callable(b, "Update");
            b.m_LateUpdate = Callable(b, "LateUpdate");
        }

        static Action Callable(Behaviour b, string message)
        {
            MethodInfo m = Method(b.GetType(), message);
            if (m == null || m.GetParameters().Length != 0 || m.ReturnType != typeof(void)) return null;
            return (Action)m.CreateDelegate(typeof(Action), b);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            Dictionary<string, MethodInfo> methods;
            if (!s_Methods.TryGetValue(type, out methods))
            {
                methods = new Dictionary<string, MethodInfo>();
                s_Methods[type] = methods;
            }
            MethodInfo found;
            if (methods.TryGetValue(name, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !m.IsAbstract) { found = m; break; }
                }
            }
            methods[name] = found;
            return found;
        }

        /// <summary>
        /// Calls the message on the component if it has it; an exception is logged, as the engine
        /// does, and does not stop the caller.
        /// </summary>
        internal static void Send(Component c, string message, params object[] args)
        {
            MethodInfo m = Method(c.GetType(), message);
            if (m == null || m.GetParameters().Length != args.Length) return;
            try
            {
                object result = m.Invoke(c, args);
                if (result is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static void Refresh(GameObject go)
        {
            if (Deferred > 0) return;
            foreach (Component c in go.m_Components.ToArray())
                if (c is Behaviour) RefreshOne((Behaviour)c);
            foreach (Transform child in go.transform.m_Children.ToArray())
                Refresh(child.gameObject);
        }

        /// <summary>
        /// Brings one behaviour in line with its object's activity: Awake the first time the
        /// object is active, then OnEnable or OnDisable; deactivation also stops its coroutines.
        /// </summary>
        internal static void RefreshOne(Behaviour b)
        {
            if (Deferred > 0 || b.m_Destroyed) return;
            GameObject go = b.gameObject;
            if (go.activeInHierarchy && !b.m_Awoken)
            {
                b.m_Awoken = true;
                Send(b, "Awake");
            }
            bool active = go.activeInHierarchy;
            bool live = active && b.enabled && !b.m_Destroyed;
            if (live && !b.m_Live)
            {
                b.m_Live = true;
                Send(b, "OnEnable");
            }
            else if (!live && b.m_Live)
            {
                b.m_Live = false;
                Send(b, "OnDisable");
            }
            if (!active) StopCoroutines(b);
        }

        static void StopCoroutines(Behaviour b)
        {
            foreach (Coroutine c in Coroutines)
                if (c.m_Owner == b) c.m_Done = true;
        }

        internal static void Step(Coroutine c)
        {
            try
            {
                if (!c.m_Routine.MoveNext())
                {
                    c.m_Done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                c.m_Done = true;
                Debug.LogException(e);
                return;
            }
            c.m_Wait = c.m_Routine.Current;
            c.m_WaitFrame = Time.frameCount;
            WaitForSeconds seconds = c.m_Wait as WaitForSeconds;
            if (seconds != null) c.m_WaitUntil = Time.time + seconds.m_Seconds;
        }

        static bool Ready(Coroutine c)
        {
            if (Time.frameCount <= c.m_WaitFrame) return false;
            object wait = c.m_Wait;
            if (wait is WaitForSeconds) return Time.time >= c.m_WaitUntil;
            if (wait is WWW) return ((WWW)wait).isDone;
            if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
            if (wait is Coroutine) return ((Coroutine)wait).m_Done;
            // Any other yielded value resumes on the next frame, including null and a nested
            // IEnumerator. Unity instead runs a yielded IEnumerator as a nested coroutine and
            // resumes only after it ends. Unity also resumes a WaitForEndOfFrame within the same
            // frame.
            return true;
        }

        internal static void StepCoroutines()
        {
            foreach (Coroutine c in Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                if (!c.m_Owner || !c.m_Owner.gameObject.activeInHierarchy) c.m_Done = true;
                else if (Ready(c)) Step(c);
            }
            Coroutines.RemoveAll(c => c.m_Done);
        }

        /// <summary>
        /// Start for every behaviour enabled since the last frame, then Update on the started ones.
        /// </summary>
        internal static void StartAndUpdate()
        {
            bool started = true;
            while (started)
            {
                started = false;
                foreach (Behaviour b in All.ToArray())
                {
                    if (!b.m_Live || b.m_Started) continue;
                    b.m_Started = true;
                    started = true;
                    Send(b, "Start");
                }
            }
            foreach (Behaviour b in All.ToArray())
                if (b.m_Update != null && b.m_Live && b.m_Started) Call(b.m_Update);
        }

        internal static void LateUpdate()
        {
            foreach (Behaviour b in All.ToArray())
                if (b.m_LateUpdate != null && b.m_Live && b.m_Started) Call(b.m_LateUpdate);
        }

        internal static void Destroy(Object obj)
        {
            if (!s_PendingDestroy.Contains(obj)) s_PendingDestroy.Add(obj);
        }

        internal static void DestroyPending()
        {
            Object[] pending = s_PendingDestroy.ToArray();
            s_PendingDestroy.Clear();
            foreach (Object obj in pending)
            {
                // A GameObject goes through DestroyNow and other components through
                // DestroyComponent. Anything else, a Transform included, is only flagged
                // destroyed. Unity refuses to destroy a Transform and logs an error instead.
                if (obj is GameObject) DestroyNow((GameObject)obj);
                else if (obj is Component && !(obj is Transform)) DestroyComponent((Component)obj);
                else obj.m_Destroyed = true;
            }
            All.RemoveAll(b => b.m_Destroyed);
        }

        /// <summary>
        /// OnDisable and OnDestroy across the hierarchy, then it leaves the scene.
        /// </summary>
        internal static void DestroyNow(GameObject go)
        {
            if (go.m_Destroyed) return;
            List<Behaviour> behaviours = new List<Behaviour>();
            GameObject.Collect(go, behaviours, true, false);
            foreach (Behaviour b in behaviours)
            {
                if (!b.m_Live) continue;
                b.m_Live = false;
                Send(b, "OnDisable");
            }
            foreach (Behaviour b in behaviours)
                if (b.m_Awoken) Send(b, "OnDestroy");
            Transform t = go.transform;
            if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
            else Scene.Roots.Remove(go);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.m_Destroyed = true;
            foreach (Component c in go.m_Components)
            {
                c.m_Destroyed = true;
                if (c is Behaviour) StopCoroutines((Behaviour)c);
            }
            foreach (Transform child in go.transform.m_Children) MarkDestroyed(child.gameObject);
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            Behaviour b = c as Behaviour;
            if (b != null)
            {
                if (b.m_Live)
                {
                    b.m_Live = false;
                    Send(b, "OnDisable");
                }
                if (b.m_Awoken) Send(b, "OnDestroy");
                StopCoroutines(b);
            }
            c.gameObject.m_Components.Remove(c);
            c.m_Destroyed = true;
        }
    }
}
