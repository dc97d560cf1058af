// Plain stand-in for the Unity engine's objects: Object, GameObject, components, behaviours,
// Transform, colliders and Rigidbody. Only what the scripts call and the host needs to build scenes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject g = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = g.Copy();
            copy.name = g.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[g.components.IndexOf((Component)(Object)original)];
        }

        /// <summary>Destroying happens at the end of the frame, or t seconds later.</summary>
        public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);

        internal virtual void Remove() => destroyed = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name, bool ui = false)
        {
            this.name = name;
            transform = ui ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Print((value ? "show " : "hide ") + name);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>Calls the named method, public or not, on every behaviour; one that returns
        /// IEnumerator runs as a coroutine.</summary>
        public void SendMessage(string method, params object[] args)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                if (Engine.Call(b, method, args) is IEnumerator e) b.StartCoroutine(e);
        }

        internal GameObject Copy()
        {
            GameObject g = new GameObject(name) { tag = tag, active = active };
            g.transform.localPosition = transform.localPosition;
            g.transform.localRotation = transform.localRotation;
            g.transform.localScale = transform.localScale;
            foreach (Component c in components.Skip(1)) g.components.Add(c.Copy(g));
            foreach (Transform child in transform) child.gameObject.Copy().transform.SetParent(g.transform);
            return g;
        }

        internal override void Remove()
        {
            base.Remove();
            Engine.objects.Remove(this);
            transform.parent?.children.Remove(transform);
            foreach (Component c in components) c.destroyed = true;
            foreach (Transform child in transform) child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component Copy(GameObject owner)
        {
            // A shallow copy: references to other objects, and lists, stay shared with the
            // original, unlike Unity, which remaps references inside the cloned hierarchy.
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }

        /// <summary>Physics step, once a frame on active parts.</summary>
        internal virtual void Tick() { }

        internal override void Remove()
        {
            base.Remove();
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Returns nothing here; Unity returns a Coroutine that StopCoroutine can take.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

        public void Invoke(string methodName, float time) => Engine.Run(this, Engine.Later(time, () => Engine.Call(this, methodName)));

        internal override Component Copy(GameObject owner)
        {
            MonoBehaviour b = (MonoBehaviour)base.Copy(owner);
            b.started = false;
            return b;
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        Vector3 scale = Vector3.one;
        public Vector3 localScale
        {
            get { return scale; }
            set { if (this is RectTransform && !scale.Equals(value)) Engine.Print($"scale {name}: {value}"); scale = value; }
        }
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        /// <summary>Keeps the local position and rotation under the new parent.</summary>
        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public Vector3 position
        {
            // The parent's scale is left out, unlike Unity, where world position includes the
            // parent's scale.
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            // The parent's scale is not undone here, unlike Unity.
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 forward => rotation * Vector3.forward;

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d, worldUp);
        }
        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
        public void LookAt(Transform target, Vector3 worldUp) => LookAt(target.position, worldUp);
        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);

        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);

        /// <summary>A path of child names, "A/B".</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string n in path.Split('/'))
                if ((t = t?.children.FirstOrDefault(c => c.name == n)) == null) return null;
            return t;
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    /// <summary>A UI part: a change of its scale is seen, and printed.</summary>
    public class RectTransform : Transform { }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
    }

    /// <summary>Moves by its velocity every frame; there is no other simulation.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        internal override void Tick() => transform.position += velocity * Time.deltaTime;
    }
}
