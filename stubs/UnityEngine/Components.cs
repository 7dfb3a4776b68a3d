// Stand-in for the UnityEngine components and services the game's scripts call: physics, animation,
// audio, sprites, text, input, camera, logging, resources and JsonUtility. Nothing is drawn or heard:
// each keeps the state the scripts read, and the host prints it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        /// <summary>
        /// The velocity is only stored; nothing moves the body, unlike Unity's physics.
        /// </summary>
        public Vector3 velocity { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        internal virtual Vector3 extent => Vector3.one;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 extent => size;
    }

    public class CharacterController : Collider
    {
        public void Move(Vector3 motion)
        {
            // Moves straight by motion without stopping at colliders, unlike Unity.
            transform.position += motion;
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public class ControllerColliderHit
    {
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public enum WrapMode { Once = 1 }

    public class AnimationState
    {
        internal float length = 1;
        internal bool playing;

        public float time { get; set; }

        public float normalizedTime
        {
            get => time / length;
            set => time = value * length;
        }
    }

    public class Animation : Behaviour
    {
        internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        internal string defaultClip;

        public WrapMode wrapMode { get; set; }

        //--- A clip the host did not set is 1 s long.
        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState();
                return s;
            }
        }

        public bool isPlaying => states.Values.Any(s => s.playing);

        public bool Play()
        {
            if (defaultClip == null) return false;
            CrossFade(defaultClip);
            return true;
        }

        //--- Plays the clip, from its start if it had ended, and stops the others.
        public void CrossFade(string animation)
        {
            AnimationState clip = this[animation];
            foreach (var s in states.Values)
                if (s != clip && s.playing) { s.playing = false; s.time = 0; }
            if (!clip.playing && clip.time >= clip.length) clip.time = 0;
            clip.playing = true;
        }

        public void Stop()
        {
            foreach (var s in states.Values) { s.playing = false; s.time = 0; }
        }

        /// <summary>
        /// Does nothing here; Unity applies the current clip state.
        /// </summary>
        public void Sample()
        {
        }

        internal void Advance(float dt)
        {
            foreach (var s in states.Values.Where(s => s.playing))
            {
                s.time += dt;
                if (s.time >= s.length) { s.time = s.length; s.playing = false; }
            }
        }

        internal override Component CopyTo(GameObject target)
        {
            var c = (Animation)base.CopyTo(target);
            c.states = states.ToDictionary(p => p.Key, p => new AnimationState { length = p.Value.length, time = p.Value.time, playing = p.Value.playing });
            return c;
        }
    }

    //--- Its clip is a blank placeholder: a sound is over as it starts; music (loop) plays until stopped.
    public class AudioSource : Behaviour
    {
        internal bool started;

        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = loop;
            started = true;
        }

        public void Stop() => isPlaying = false;
    }

    //--- A named blank placeholder: the game has no art here.
    public class Sprite : Object
    {
        internal Sprite(string name) => this.name = name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public class Camera
    {
        public static Camera main { get; } = new Camera();

        //--- The screen maps onto the world one to one.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public enum KeyCode { A = 97, Escape = 27 }

    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("Handheld: the device vibrates");
    }

    public static class Application
    {
        static string dataPath;

        public static string persistentDataPath
        {
            get
            {
                dataPath ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Lanrefen");
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            internal set => dataPath = value;
        }
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> registered = new Dictionary<string, Object>();

        public static Object Load(string path, Type systemTypeInstance) =>
            registered.TryGetValue(path, out var o) && systemTypeInstance.IsInstanceOfType(o) ? o : null;
    }

    //--- Hands on to Newtonsoft.Json: public fields only, objects made without a constructor.
    public static class JsonUtility
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new PublicFields() };

        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj, settings);

        public static T FromJson<T>(string json)
        {
            try
            {
                object target = typeof(T).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                    ? Activator.CreateInstance(typeof(T), true) : RuntimeHelpers.GetUninitializedObject(typeof(T));
                JsonConvert.PopulateObject(json, target, settings);
                return (T)target;
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }

        class PublicFields : DefaultContractResolver
        {
            /// <summary>
            /// Only public fields; Unity's JsonUtility also writes private fields marked
            /// SerializeField.
            /// </summary>
            protected override List<MemberInfo> GetSerializableMembers(Type objectType) =>
                objectType.GetFields(BindingFlags.Instance | BindingFlags.Public).Cast<MemberInfo>().ToList();
        }
    }

    public class AsyncOperation
    {
        internal Func<bool> done;
        public bool isDone => done();
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }
}
