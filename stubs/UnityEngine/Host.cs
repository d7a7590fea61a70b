// Stand-in for the part of the Unity engine that no script calls: the host runs frames over
// every live object and clears all objects between levels or tests.
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;

        /// <summary>One frame: Start, FixedUpdate (not while paused), Update, coroutines and Invoke, LateUpdate.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            var behaviours = GameObject.all.SelectMany(g => g.components).OfType<Behaviour>().ToList();
            foreach (Behaviour behaviour in behaviours)
                if (behaviour.isLive && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start", null);
                }
            if (Time.timeScale > 0) Run(behaviours, "FixedUpdate");
            Run(behaviours, "Update");
            foreach (MonoBehaviour behaviour in behaviours.OfType<MonoBehaviour>()) behaviour.RunTimers();
            Run(behaviours, "LateUpdate");
            Input.mouseButtonDown = false;
            Input.keysDown.Clear();
        }

        static void Run(System.Collections.Generic.List<Behaviour> behaviours, string message)
        {
            foreach (Behaviour behaviour in behaviours)
                if (behaviour.isLive && behaviour.started) behaviour.Call(message, null);
        }

        /// <summary>Destroys every object, kept ones too, and resets time and input.</summary>
        public static void Clear()
        {
            foreach (GameObject gameObject in GameObject.all.ToList()) gameObject.DestroyTree();
            Time.time = Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Time.frameCount = 0;
            Input.mousePosition = Input.acceleration = Vector3.zero;
            Input.mouseButtonDown = Input.mouseButton = false;
            Input.keysDown.Clear();
            Application.loadedLevelName = "";
            Application.isLoadingLevel = false;
        }
    }
}
