// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): only the members the game's scripts call. The frames that drive them are in Scene.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Scene.Clone(original, null, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Scene.Clone(original, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            if (obj) Scene.pendingDestroy.Add(obj);
        }

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aGone = !a, bGone = !b;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;
        bool active = true;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            Scene.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf => active;

        public bool activeInHierarchy =>
            active && (transform.parentTransform is null || transform.parentTransform.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) PlayAutomatically(this);
        }

        //--- Play Automatically: each animation that comes on with the object plays its default clip.
        static void PlayAutomatically(GameObject go)
        {
            foreach (var animation in go.components.OfType<Animation>()) animation.Play();
            foreach (var child in go.transform.children.Where(c => c.gameObject.active)) PlayAutomatically(child.gameObject);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
            if (inScene) Scene.components.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t && !c.destroyed) return t;
            return default;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public override string name { get => owner.name; set => owner.name = value; }

        public T GetComponent<T>() => owner.GetComponent<T>();

        //--- A copy for Instantiate: field values as they are, engine state reset.
        internal virtual Component CopyTo(GameObject target)
        {
            var c = (Component)MemberwiseClone();
            c.destroyed = false;
            target.Attach(c);
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<Invocation> invokes = new List<Invocation>();
        internal List<IEnumerator> routines = new List<IEnumerator>();

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Invocation { method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(i => i.method == methodName);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            routines.Add(routine);
            Scene.Step(this, routine);
        }

        internal override Component CopyTo(GameObject target)
        {
            var c = (MonoBehaviour)base.CopyTo(target);
            c.started = false;
            c.invokes = new List<Invocation>();
            c.routines = new List<IEnumerator>();
            return c;
        }
    }

    internal class Invocation
    {
        public string method;
        public double due;
        public float rate;
    }

    public enum Space { Self = 1 }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        internal Vector3 lossyScale =>
            parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 position
        {
            get => parentTransform is null ? localPosition
                : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
            set => localPosition = parentTransform is null ? value
                : Vector3.Scale(Vector3.Inverse(parentTransform.lossyScale), parentTransform.rotation.Inverse() * (value - parentTransform.position));
        }

        public Quaternion rotation
        {
            get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform is null ? value : parentTransform.rotation.Inverse() * value;
        }

        //--- Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                SetParentLocal(value);
                position = p;
                rotation = r;
            }
        }

        internal void SetParentLocal(Transform p)
        {
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
        }

        public Vector3 up => rotation * Vector3.up;

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void DetachChildren()
        {
            foreach (var c in children.ToArray()) c.parent = null;
        }
    }
}
