// The host's side of the engine stand-in, in place of the Unity player: the start (example/) and the
// tests build the scene with it, run frames, press, drag and release on named objects, press keys
// and print the screen. Each input runs one frame, so that its effect can be seen.
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

namespace UnityHost
{
    public static class Host
    {
        static GameObject hovered;

        //--- A new, empty scene; a seed makes Random repeat.
        public static void Reset(int? seed = null, string dataPath = null)
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Scene.Clear();
            Resources.registered.Clear();
            UnityEngine.Random.source = seed.HasValue ? new System.Random(seed.Value) : new System.Random();
            Application.persistentDataPath = dataPath;
            Time.time = 0;
            Time.timeScale = 1;
            Input.pressed.Clear();
            Input.down.Clear();
            Input.mousePosition = Vector3.zero;
            hovered = null;
        }

        //--- Takes an object out of the running scene: it never starts or updates, and is copied by Instantiate.
        public static GameObject Prefab(GameObject go)
        {
            go.inScene = false;
            Scene.objects.Remove(go);
            Scene.components.RemoveAll(c => ReferenceEquals(c.gameObject, go));
            foreach (var child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        public static void Register(string path, GameObject prefab) => Resources.registered[path] = prefab;

        //--- A clip of the given length, the default one: Play() plays it, and so does its object coming on.
        public static void Clip(Animation animation, string name, float length)
        {
            animation[name].length = length;
            animation.defaultClip = name;
        }

        public static Sprite Sprite(string name) => new Sprite(name);

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Scene.Frame();
        }

        public static GameObject Find(string name) => Objects().FirstOrDefault(o => o.name == name);

        public static System.Collections.Generic.IEnumerable<GameObject> Objects() => Scene.objects.Where(o => o.activeInHierarchy);

        public static void Press(GameObject target, float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Scene.held = target;
            Send(target, "OnMouseDown");
        }

        public static void Move(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Frames(1);
        }

        public static void Release()
        {
            GameObject target = Scene.held;
            Scene.held = null;
            Scene.mouse.Add((target, "OnMouseUp"));
            Send(target, "OnMouseUpAsButton");
        }

        //--- A press, a release, and one more frame for what the tap opened to start.
        public static void Tap(GameObject target)
        {
            Vector3 p = target.transform.position;
            Press(target, p.x, p.y);
            Release();
            Frames(1);
        }

        public static void Hover(GameObject target)
        {
            if (hovered) Scene.mouse.Add((hovered, "OnMouseExit"));
            hovered = target;
            Send(target, "OnMouseEnter");
        }

        public static void Unhover()
        {
            Send(hovered, "OnMouseExit");
            hovered = null;
        }

        public static void Key(KeyCode key)
        {
            Input.pressed.Add(key);
            Frames(1);
        }

        static void Send(GameObject target, string message)
        {
            Scene.mouse.Add((target, message));
            Frames(1);
        }

        //--- The active objects that show something, with their positions, sprites and texts, and the sounds heard:
        //--- the music that plays and the sounds started since the last look.
        public static string Screen()
        {
            var sb = new StringBuilder();
            foreach (var root in Scene.objects.Where(o => o.transform.parent == null).ToList()) Print(sb, root, 0);
            var sources = Scene.components.OfType<AudioSource>().ToList();
            var sounds = sources.Where(a => a.loop ? a.isPlaying : a.started).Select(a => a.name).Distinct().ToList();
            sources.ForEach(a => a.started = false);
            sb.Append("sounds: ").AppendLine(string.Join(", ", sounds));
            return sb.ToString();
        }

        static bool Shows(GameObject go) => go.activeSelf
            && (go.components.Any(c => c is SpriteRenderer || c is UnityEngine.UI.Image || c is TextMesh || c is TMPro.TextMeshProUGUI || c is Collider)
                || go.transform.children.Any(c => Shows(c.gameObject)));

        static void Print(StringBuilder sb, GameObject go, int depth)
        {
            if (!Shows(go)) return;
            Vector3 p = go.transform.position, s = go.transform.localScale;
            sb.Append(' ', depth * 2).Append(go.name).Append($" ({p.x:0.##}, {p.y:0.##})");
            if (s.x != 1 || s.y != 1) sb.Append($" x{s.x:0.##}");
            Sprite sprite = go.GetComponent<SpriteRenderer>()?.sprite ?? go.GetComponent<UnityEngine.UI.Image>()?.sprite;
            if (sprite) sb.Append(" [").Append(sprite.name).Append(']');
            string text = go.GetComponent<TextMesh>()?.text ?? go.GetComponent<TMPro.TextMeshProUGUI>()?.text;
            if (!string.IsNullOrEmpty(text))
                sb.Append(" \"").Append(text.TrimEnd('\n').Replace("\n", "\"\n" + new string(' ', depth * 2 + 4) + "\"")).Append('"');
            sb.AppendLine();
            foreach (var child in go.transform.children) Print(sb, child.gameObject, depth + 1);
        }
    }
}
