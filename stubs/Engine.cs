// Stand-in for the Unity engine's player loop and scene loading: the host registers how each scene
// is built, then runs frames one at a time with the touches that are down in them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static bool loading;
        private static HashSet<(Collider, Collider)> touching = new();

        /// <summary>
        /// Runs one frame of 1/60 s: Start and Update on enabled components of active objects, then
        /// the bodies move and colliders that begin to overlap are told so.
        /// </summary>
        public static void Frame(params Touch[] touches)
        {
            Input.touches = touches;
            if (touches.Length > 0) Input.mousePosition = touches[0].position;
            Time.unscaledDeltaTime = 1 / 60f;
            Time.unscaledTime += Time.unscaledDeltaTime;
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            Time.fixedTime = Time.time += Time.deltaTime;

            foreach (var component in Live<Component>())
                if (component.gameObject.activeSelf && (component is not Behaviour behaviour || behaviour.enabled))
                {
                    if (!component.started) Send(component, "Start");
                    component.started = true;
                    Send(component, "Update");
                }

            foreach (var body in Live<Rigidbody>()) body.Step();

            var now = new HashSet<(Collider, Collider)>();
            var colliders = Physics.Colliders().ToList();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!Physics.Overlap(a.transform.position, Physics.Half(a), b.transform.position, Physics.Half(b))) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Enter(a, b);
                    Enter(b, a);
                }
            touching = now;
        }

        private static void Enter(Collider self, Collider other)
        {
            foreach (var component in self.gameObject.GetComponents<Component>())
                if (self.isTrigger || other.isTrigger) Send(component, "OnTriggerEnter", other);
                else Send(component, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
        }

        internal static List<T> Live<T>() => SceneManager.objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<T>()).ToList();

        internal static void Send(Component component, string message, object argument = null) =>
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, argument == null ? null : new[] { argument });
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        /// <summary>How the host builds each scene, as its scene file would lay it out.</summary>
        public static readonly Dictionary<string, Action> scenes = new();
        public static readonly List<GameObject> objects = new();
        private static string active;

        public static Scene GetActiveScene() => new Scene { name = active };

        public static void LoadScene(string name)
        {
            Console.WriteLine("Scene " + name);
            objects.Clear();
            active = name;
            Engine.loading = true;
            scenes[name]();
            Engine.loading = false;
            foreach (var component in Engine.Live<Component>()) Engine.Send(component, "Awake");
        }
    }
}
