// Stand-in for the Unity engine's player loop: messages, coroutines, the frame, destroys and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal object waitFor;
        internal int frame;
        internal float resumeAt;
    }

    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static int frameCount;
        private static string pendingLevelName;
        private static int pendingLevel;
        private static bool levelPending;

        // Runs one frame of the given length: pending Starts, every Update in creation order, coroutines,
        // then the destroys and the level load asked for during the frame.
        public static void RunFrame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds;
            Time.time += seconds;
            foreach (Behaviour behaviour in Behaviours())
            {
                if (!behaviour.Live || behaviour.started) continue;
                behaviour.started = true;
                IEnumerator routine = Send(behaviour, "Start") as IEnumerator;
                if (routine != null) StartCoroutine((MonoBehaviour)behaviour, routine, null);
            }
            foreach (Behaviour behaviour in Behaviours())
            {
                if (behaviour.Live && behaviour.started) Send(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.done && Ready(coroutine)) Step(coroutine);
            }
            coroutines.RemoveAll(c => c.done);
            EndOfFrame();
        }

        // Empties the scene, PlayerPrefs and the clock, so that a run starts afresh.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            pendingDestroy.Clear();
            coroutines.Clear();
            levelPending = false;
            frameCount = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            Application.SetLoaded("", 0);
            PlayerPrefs.DeleteAll();
        }

        private static Behaviour[] Behaviours() { return components.OfType<Behaviour>().ToArray(); }

        internal static void RequestLoad(string levelName, int level)
        {
            levelPending = true;
            pendingLevelName = levelName;
            pendingLevel = level;
        }

        private static void EndOfFrame()
        {
            foreach (Object obj in pendingDestroy.ToArray()) DestroyNow(obj);
            pendingDestroy.Clear();
            if (!levelPending) return;
            levelPending = false;
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.kept).ToArray()) DestroyNow(go);
            Application.SetLoaded(pendingLevelName, pendingLevel);
            foreach (Behaviour behaviour in Behaviours())
            {
                // Only objects that survived the load get OnLevelWasLoaded here, because the new
                // level's objects are made afterwards by the caller; in Unity the new scene's
                // objects already exist and receive it too.
                if (behaviour.Live) Send(behaviour, "OnLevelWasLoaded", pendingLevel);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            if (ReferenceEquals(go, null))
            {
                if (!(obj is Transform)) Remove((Component)obj);
                return;
            }
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (Component component in go.components.ToArray()) Remove(component);
            go.transform.parent = null;
            objects.Remove(go);
            go.destroyed = true;
        }

        private static void Remove(Component component)
        {
            if (component.destroyed) return;
            Behaviour behaviour = component as Behaviour;
            if (behaviour != null && component.gameObject.activeInHierarchy) behaviour.Sleep();
            component.gameObject.components.Remove(component);
            components.Remove(component);
            component.destroyed = true;
        }

        internal static void Activate(GameObject go, bool active)
        {
            foreach (Behaviour behaviour in go.components.OfType<Behaviour>().ToArray())
            {
                if (active) behaviour.Wake(); else behaviour.Sleep();
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) Activate(child.gameObject, active);
            }
        }

        // Calls the named method, private, inherited or virtual, with the value where it takes a parameter.
        internal static object Send(Component target, string methodName, object value = null)
        {
            Type type = target.GetType();
            string key = type.FullName + "." + methodName;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                }
                methods[key] = method;
            }
            if (method == null) return null;
            object[] arguments = method.GetParameters().Length == 0 ? null : new object[] { value };
            // An exception thrown by a script escapes and ends the whole frame here, unlike Unity,
            // which logs it and goes on with the other scripts.
            return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        // The coroutine runs up to its first yield at once.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(Behaviour owner, string methodName)
        {
            foreach (Coroutine coroutine in coroutines)
            {
                if (ReferenceEquals(coroutine.owner, owner) && (methodName == null || coroutine.methodName == methodName)) coroutine.done = true;
            }
        }

        private static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutine.done = true;
                return;
            }
            coroutine.waitFor = coroutine.routine.Current;
            coroutine.frame = frameCount;
            WaitForSeconds wait = coroutine.waitFor as WaitForSeconds;
            if (wait != null) coroutine.resumeAt = Time.time + wait.seconds;
        }

        // Seconds are game time; null, WaitForEndOfFrame and the rest wait for the next frame.
        private static bool Ready(Coroutine coroutine)
        {
            if (coroutine.waitFor is WaitForSeconds) return Time.time >= coroutine.resumeAt - 0.0001f;
            Coroutine inner = coroutine.waitFor as Coroutine;
            if (inner != null) return inner.done;
            // WaitForEndOfFrame resumes only in the next frame's coroutine pass, unlike Unity,
            // where it resumes at the end of the same frame it was yielded in.
            return frameCount > coroutine.frame;
        }
    }
}
