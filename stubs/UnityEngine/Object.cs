/*
 * Stand-in for Unity's scene objects: Object, GameObject, Component, Transform, RectTransform,
 * Behaviour and MonoBehaviour. Objects live in the scene that PlayerLoop keeps; MonoBehaviour's
 * Invoke family runs on PlayerLoop's simulated clock.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>
        /// Only GameObjects can be copied here, since any other Object fails the cast, whereas
        /// Unity's Instantiate also copies components and assets.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            return source.Clone(source.name + "(Clone)");
        }

        // Takes a GameObject out of the scene; a second call finds nothing left to take out.
        public static void Destroy(Object obj)
        {
            // Destroy here takes effect at once and does nothing to components, unlike Unity,
            // which destroys either kind at the end of the frame.
            if (obj is GameObject go)
                go.transform.Detach();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new RectTransform());
            PlayerLoop.roots.Add(transform);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() => Add(new T());

        T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal GameObject Clone(string cloneName)
        {
            GameObject copy = new GameObject(cloneName) { tag = tag, active = active };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            ((RectTransform)copy.transform).size = ((RectTransform)transform).size;
            foreach (Component c in components.Where(c => !(c is Transform)))
                copy.Add(c.Copy());
            foreach (Transform child in transform.children)
                child.gameObject.Clone(child.gameObject.name).transform.SetParent(copy.transform);
            return copy;
        }

        // Active objects only; "a/b/c" needs an active root "a", then walks as Transform.Find does.
        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                string[] parts = name.Split('/', 2);
                Transform root = PlayerLoop.roots.FirstOrDefault(t => t.gameObject.name == parts[0] && t.gameObject.activeSelf);
                return root?.Find(parts[1])?.gameObject;
            }
            return PlayerLoop.All().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);

        public void Translate(float x, float y, float z) => localPosition = new Vector3(localPosition.x + x, localPosition.y + y, localPosition.z + z);

        // Walks a path of child names; inactive children are found too.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null)
                    return null;
            }
            return t;
        }

        public Transform FindChild(string path) => Find(path);

        public void SetParent(Transform newParent)
        {
            Detach();
            parent = newParent;
            (parent == null ? PlayerLoop.roots : parent.children).Add(this);
        }

        internal void Detach() => (parent == null ? PlayerLoop.roots : parent.children).Remove(this);
    }

    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        public Vector2 size;

        public void SetSizeWithCurrentAnchors(Axis axis, float value)
        {
            if (axis == Axis.Horizontal)
                size.x = value;
            else
                size.y = value;
        }
    }

    public class Behaviour : Component
    {
        public bool isActiveAndEnabled => gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            PlayerLoop.invokes.Add(new PlayerLoop.Invocation { owner = this, method = methodName, due = PlayerLoop.time + time, rate = repeatRate });

        public void CancelInvoke(string methodName) => PlayerLoop.invokes.RemoveAll(i => i.owner == this && i.method == methodName);

        public bool IsInvoking(string methodName) => PlayerLoop.invokes.Any(i => i.owner == this && i.method == methodName);
    }
}
