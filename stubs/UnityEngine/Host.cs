// Stand-in only: the host's part. In Unity the engine loads a scene, runs frames and reads the
// device; here the example and the tests do it through these members. The scripts never call them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Exceptions thrown by script messages (the engine logs them and goes on).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static SystemLanguage SystemLanguage { get; set; } = SystemLanguage.English;

        /// <summary>Drops every object, timer and input, and starts the named scene at time 0.</summary>
        public static void Reset(string sceneName)
        {
            Engine.Reset();
            Engine.sceneName = sceneName;
            Resources.registered.Clear();
            Input.touches.Clear();
            Input.axes.Clear();
            Input.mouseDown = false;
            Input.acceleration = Vector3.zero;
            Exceptions.Clear();
            SetScreen(854, 480);
        }

        /// <summary>One frame of dt real seconds (scaled by Time.timeScale).</summary>
        public static void Frame(float dt = 1f / 60f) => Engine.Frame(dt);

        /// <summary>Frames of 1/60 s until the given real seconds have passed.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60f); i++) Engine.Frame(1f / 60f);
        }

        /// <summary>A GameObject kept out of the scene, as a prefab asset; its clones are live scene objects.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name);
            go.prefab = true;
            return go;
        }

        public static void RegisterResource(string path, Object asset) => Resources.registered[path] = asset;

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>Finger 0 at a screen point in the given phase, until EndTouch.</summary>
        public static void Touch(Vector2 position, TouchPhase phase)
        {
            Input.touches.Clear();
            Input.touches.Add(new Touch { position = position, phase = phase });
        }

        public static void EndTouch() => Input.touches.Clear();

        /// <summary>The mouse button goes down at a screen point for the next frame.</summary>
        public static void Click(Vector2 position)
        {
            Input.mousePosition = position;
            Input.mouseDown = true;
        }

        /// <summary>Presses the enabled Button on the active object of that name; false when there is none.</summary>
        public static bool Press(string objectName)
        {
            var button = Engine.Live().Where(g => g.name == objectName).Select(g => g.GetComponent<UI.Button>()).FirstOrDefault(b => b != null);
            if (button == null || !button.enabled) return false;
            button.onClick.Invoke();
            return true;
        }

        public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;
        public static Vector3 Acceleration { set => Input.acceleration = value; }
    }
}
