// Stand-in for Unity's scene loading (UnityEngine.SceneManagement), with the host's hooks: Unity's
// scene files are not here, so the example builds each named scene in code (build) and runs the
// frames (Frame) that Unity's player loop would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The loaded scene's name and its objects.</summary>
        public static string name;
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>Builds the named scene's objects; set by the host.</summary>
        public static Action<string> build;
        static string pending;

        /// <summary>Loads the scene at the start of the next frame.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;

        /// <summary>One frame: a pending scene load (OnDestroy for the old scene), then Start where due, Update, and due Invokes.</summary>
        public static void Frame()
        {
            if (pending != null)
            {
                // Unity calls OnDestroy on the unloaded scene's scripts that had started.
                foreach (var script in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.started).ToList())
                    script.Call("OnDestroy");
                objects.Clear();
                MonoBehaviour.invokes.Clear();
                name = pending;
                pending = null;
                Console.WriteLine("[scene] " + name);
                build(name);
            }
            Time.time += Time.deltaTime;
            var scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in scripts) script.Call("Update");
            foreach (var invoke in MonoBehaviour.invokes.Where(i => i.due <= Time.time).ToList())
            {
                MonoBehaviour.invokes.Remove(invoke);
                if (invoke.rate > 0) MonoBehaviour.invokes.Add((invoke.script, invoke.method, invoke.due + invoke.rate, invoke.rate));
                invoke.script.Call(invoke.method);
            }
        }
    }
}
