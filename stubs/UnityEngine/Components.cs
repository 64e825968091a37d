// Stand-in for the Unity engine: cameras, animation, audio, renderers and the immediate-mode GUI. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The enabled camera tagged MainCamera.
        public static Camera main
        {
            get { return GameObject.all.Where(g => g.CompareTag("MainCamera")).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.live); }
        }

        public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.rotation * View(position)); }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * View(position) * position.z; }

        // A plain 60 degree vertical view: the point's direction at depth 1.
        static Vector3 View(Vector3 p)
        {
            float k = (float)Math.Tan(Math.PI / 6) / (Screen.height / 2f);
            return new Vector3((p.x - Screen.width / 2f) * k, (p.y - Screen.height / 2f) * k, 1f);
        }
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public int intParameter;
        public float floatParameter;
    }

    public class AnimationClip : Object
    {
        public float length;
        public AnimationEvent[] events = new AnimationEvent[0];
    }

    // Plays one clip at a time on scaled time and sends its events to the object's scripts.
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        AnimationClip playing;
        float clipTime;

        public void AddClip(AnimationClip animationClip, string newName) { clips[newName] = animationClip; }

        public bool Play(string animation)
        {
            AnimationClip next;
            if (!clips.TryGetValue(animation, out next)) return false;
            if (playing != next) clipTime = 0f;
            playing = next;
            return true;
        }

        public void Stop() { playing = null; }

        public void Rewind(string animation)
        {
            AnimationClip rewound;
            if (clips.TryGetValue(animation, out rewound) && rewound == playing) clipTime = 0f;
        }

        void OnEnable()
        {
            if (clip == null) return;
            clips[clip.name] = clip;
            Play(clip.name);
        }

        void Update()
        {
            if (playing == null) return;
            AnimationClip current = playing;
            float from = clipTime;
            clipTime += Time.deltaTime;
            bool ended = clipTime >= current.length;
            foreach (AnimationEvent e in current.events.Where(e => e.time >= from && (e.time < clipTime || ended)))
            {
                foreach (Component c in gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    var m = Host.Method(c.GetType(), e.functionName);
                    if (m == null) continue;
                    var parameters = m.GetParameters();
                    object arg = parameters.Length == 0 ? null : parameters[0].ParameterType == typeof(int) ? e.intParameter : (object)e.floatParameter;
                    Host.Call(c, e.functionName, arg);
                }
                if (playing != current) return;
            }
            if (ended) playing = null;
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;

        public void Play() { Trace("play"); }
        public void Pause() { Trace("pause"); }
        public void UnPause() { Trace("unpause"); }
        public void Stop() { Trace("stop"); }

        void Trace(string call) { Console.WriteLine("[audio] " + call + " " + name); }
    }

    public class Renderer : Behaviour { }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        internal readonly Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class Material : Object
    {
        internal readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color value) { colors[name] = value; }
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientLight;
    }

    public enum TextAnchor { UpperLeft }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        // Keeps the frame's labels for the host's screen.
        public static void Label(Rect position, string text, GUIStyle style) { Host.labels.Add(text); }
    }
}
