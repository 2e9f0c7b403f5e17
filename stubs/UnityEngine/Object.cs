// Stand-in for the Unity engine: objects, components and their messages, as far as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // Como en Unity, un objeto destruido es igual a null
        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object o) => Engine.destroys.Add(o);

        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;

        public static T FindObjectOfType<T>() => Engine.Live().SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, only the object's own components are copied, each as a shallow member
            // copy: children are not cloned, the copied Transform keeps the original's parent, and
            // references a script holds to its own object still point at the original.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.components.Clear();
            foreach (var c in original.components)
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            copy.transform.position = position;
            copy.Toggle(true);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (!Engine.loading && Engine.objects.Contains(this) && activeInHierarchy) c.Wake(true);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public bool CompareTag(string t) => tag == t;
        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string t) => Engine.Live().FirstOrDefault(g => g.tag == t);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy && !Engine.loading && Engine.objects.Contains(this)) Toggle(value);
        }

        // Awake/OnEnable u OnDisable para el objeto y sus hijos activos
        internal void Toggle(bool on)
        {
            foreach (var c in components.ToArray()) c.Wake(on);
            foreach (var g in Engine.objects.ToArray())
                if (g.transform.parent == transform && g.activeSelf) g.Toggle(on);
        }

        internal void SendMessage(string message, object arg)
        {
            foreach (var c in components.ToArray()) c.Send(message, arg);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal bool on = true, awoken, started;

        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        internal void Wake(bool active)
        {
            if (active && !awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (on) Send(active ? "OnEnable" : "OnDisable");
        }

        internal void Send(string message, object arg = null) => Engine.Send(this, message, arg);
    }

    public class Behaviour : Component
    {
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (gameObject.activeInHierarchy) Send(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Repeat { owner = this, method = methodName, left = time, rate = repeatRate });

        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // La posicion de un hijo es la del padre mas su desplazamiento local
        public Vector3 position
        {
            // Unity also applies the parent's rotation and scale; here only the offsets are added.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void Translate(Vector3 translation) => position += translation;
    }

    public class WaitForSeconds
    {
        internal float left;
        public WaitForSeconds(float seconds) => left = seconds;
    }

    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
