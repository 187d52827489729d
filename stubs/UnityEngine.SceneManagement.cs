// Stand-in for the engine's scene loading (UnityEngine.SceneManagement). Scenes are not engine
// files here: a host registers each one with its name, build index and the code that builds it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        class Entry { public string name; public int index; public Action build; }
        static List<Entry> scenes = new List<Entry>();
        static Entry active, pending;

        /// <summary>The host adds a scene: its name, build index and the code that builds its objects.</summary>
        public static void Register(string name, int buildIndex, Action build)
        {
            scenes.RemoveAll(s => s.index == buildIndex || s.name == name);
            scenes.Add(new Entry { name = name, index = buildIndex, build = build });
        }

        /// <summary>Replaces the scene at the end of the frame (at once when no frame is running).</summary>
        public static void LoadScene(int buildIndex) { Load(scenes.FirstOrDefault(s => s.index == buildIndex), buildIndex + ""); }
        public static void LoadScene(string name) { Load(scenes.FirstOrDefault(s => s.name == name), name); }

        static void Load(Entry e, string what)
        {
            Debug.Log("SceneManager.LoadScene " + what);
            if (e == null) { Debug.LogError("Scene '" + what + "' couldn't be loaded because it has not been added to the build settings"); return; }
            pending = e;
            if (!Engine.inFrame) LoadPending();
        }

        internal static void LoadPending()
        {
            if (pending == null) return;
            Entry e = pending;
            pending = null;
            foreach (var o in Engine.objects.Where(o => o.transform.parent == null && !o.kept && o.hideFlags != HideFlags.HideAndDontSave).ToList())
                Object.DestroyNow(o);
            active = e;
            bool was = Engine.inFrame;
            Engine.inFrame = false;
            e.build();
            Engine.inFrame = was;
            Engine.Flush();
        }

        public static Scene GetActiveScene() { return active == null ? new Scene { buildIndex = -1 } : new Scene { name = active.name, buildIndex = active.index }; }

        /// <summary>A loaded scene of that name; build index -1 when it is not loaded.</summary>
        public static Scene GetSceneByName(string name)
        {
            return active != null && active.name == name ? GetActiveScene() : new Scene { name = name, buildIndex = -1 };
        }

        internal static void Reset() { scenes.Clear(); active = pending = null; }
    }
}
