// Stand-in for Unity's player loop, driven by the host (example/): the scene's root objects, the
// messages sent by name whatever their access, coroutines, Invoke and a fixed frame step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, int)>();
        static int frame;

        public static IReadOnlyList<GameObject> Roots
        {
            get { return roots; }
        }

        /// <summary>
        /// Empties the scene and sets the engine's state as at the player's start.
        /// </summary>
        public static void Reset()
        {
            roots.Clear();
            invokes.Clear();
            coroutines.Clear();
            frame = 0;
            Time.time = 0;
            Input.mousePosition = Vector3.zero;
            Input.mouseButtonHeld = false;
            Screen.orientation = ScreenOrientation.Portrait;
            Resources.registered.Clear();
            // Seeded with 0, so every run draws the same numbers, unlike Unity, whose Random
            // starts from a different seed each run.
            Random.generator = new System.Random(0);
        }

        /// <summary>
        /// An object that is not in the scene, as a prefab or a bundle's asset: nothing runs on it
        /// until it is instantiated.
        /// </summary>
        public static GameObject Asset(string name)
        {
            GameObject asset = new GameObject(name);
            roots.Remove(asset);
            return asset;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frame++;
            // Time moves by the fixed Time.deltaTime every frame, where Unity advances it by the
            // measured frame time.
            Time.time += Time.deltaTime;
            Resume(wait => wait is WaitForFixedUpdate);
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(Alive))
            {
                Send(behaviour, "Update");
            }
            foreach (var call in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (!call.owner.gameObject.destroyed)
                {
                    Send(call.owner, call.method);
                }
            }
            Resume(wait => !(wait is WaitForFixedUpdate));
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
            {
                Send(behaviour, "LateUpdate");
            }
        }

        /// <summary>
        /// Calls the message's method of that name, public or not, declared by the behaviour's
        /// class or a base; one that returns an IEnumerator runs as a coroutine.
        /// </summary>
        public static void Send(MonoBehaviour behaviour, string message)
        {
            for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    try
                    {
                        if (method.Invoke(behaviour, null) is IEnumerator routine)
                        {
                            StartCoroutine(behaviour, routine);
                        }
                    }
                    catch (TargetInvocationException e)
                    {
                        Log(e.InnerException);
                    }
                    return;
                }
            }
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            return roots.ToList().SelectMany(ActiveObjects);
        }

        static IEnumerable<GameObject> ActiveObjects(GameObject gameObject)
        {
            if (!gameObject.activeSelf)
            {
                return Enumerable.Empty<GameObject>();
            }
            return new[] { gameObject }.Concat(gameObject.transform.children.ToList().SelectMany(c => ActiveObjects(c.gameObject)));
        }

        static List<MonoBehaviour> Behaviours()
        {
            return ActiveObjects().SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
        }

        static bool Alive(MonoBehaviour behaviour)
        {
            return !behaviour.gameObject.destroyed && behaviour.gameObject.activeInHierarchy && behaviour.gameObject.inScene;
        }

        internal static void Enable(MonoBehaviour behaviour)
        {
            if (!behaviour.awake)
            {
                behaviour.awake = true;
                Send(behaviour, "Awake");
            }
            if (!behaviour.gameObject.destroyed)
            {
                Send(behaviour, "OnEnable");
            }
        }

        internal static void Activate(GameObject gameObject)
        {
            foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>())
            {
                Enable(behaviour);
            }
            foreach (Transform child in gameObject.transform.children.ToList().Where(c => c.gameObject.activeSelf))
            {
                Activate(child.gameObject);
            }
        }

        internal static void Deactivate(GameObject gameObject)
        {
            foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>())
            {
                Send(behaviour, "OnDisable");
            }
            foreach (Transform child in gameObject.transform.children.ToList().Where(c => c.gameObject.activeSelf))
            {
                Deactivate(child.gameObject);
            }
        }

        /// <summary>
        /// Runs the routine to its first yield at once. null and WaitForFixedUpdate resume it the
        /// next frame, a WWW when its download has ended; it stops with its object.
        /// </summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                {
                    coroutines.Add((owner, routine, frame));
                }
            }
            catch (Exception e)
            {
                Log(e);
            }
        }

        static void Resume(Func<object, bool> phase)
        {
            foreach (var coroutine in coroutines.ToList().Where(c => c.frame < frame && phase(c.routine.Current)))
            {
                coroutines.Remove(coroutine);
                if (Alive(coroutine.owner))
                {
                    (coroutine.routine.Current as WWW)?.Wait();
                    // A coroutine waiting on a WWW resumes the next frame after blocking the loop
                    // until the download ends, where Unity keeps running frames and resumes it
                    // once isDone.
                    StartCoroutine(coroutine.owner, coroutine.routine);
                }
            }
        }

        static void Log(Exception e)
        {
            Debug.Log(e.GetType().Name + ": " + e.Message);
        }
    }
}
