// Stand-in for Unity's engine API (not Unity itself): the object model - Object, GameObject,
// Component, Behaviour, MonoBehaviour, Transform and RectTransform - as far as src/ and the host use it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool IsDead { get { return false; } }

        // A destroyed object counts as null, as in Unity.
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.IsDead;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aLive = a, bLive = b;
            if (!aLive || !bLive) return !aLive && !bLive;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && !this;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Clone(original, null, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Clone(original, null, parent);
        }

        /// <summary>
        /// The rotation argument is ignored in this stub, and so is the rotation in the overload
        /// below, unlike Unity, which applies it to the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Clone(original, position, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return Clone(original, position, parent);
        }

        static T Clone<T>(T original, Vector3? position, Transform parent) where T : Object
        {
            // Only GameObjects and Components can be copied here, since anything else fails this
            // cast with an InvalidCastException; Unity's Instantiate also copies other objects
            // such as materials.
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            PlayerLoop.suspended++;
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent, false);
            if (position.HasValue) copy.transform.position = position.Value;
            foreach (Object o in map.Values)
            {
                if (o is Component c) c.Remap(map);
            }
            PlayerLoop.suspended--;
            PlayerLoop.Activate(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag };
            go.activeSelfField = source.activeSelfField;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.CopyFrom(source.transform);
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component copy = c.CloneFor(go);
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, map).transform.SetParent(go.transform, false);
            }
            return go;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0);
        }

        public static void Destroy(Object obj, float t)
        {
            if (obj) PlayerLoop.DestroyLater(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj) PlayerLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.keep = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in PlayerLoop.objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is T t) found.Add(t);
                }
            }
            return found.ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool destroyed;
        internal bool isAsset;
        internal bool keep;
        internal float createdTime;

        public string tag = "Untagged";

        public Transform transform { get; }

        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            createdTime = Time.time;
            // Every object here gets a RectTransform, which also serves as its plain Transform; in
            // Unity an ordinary GameObject gets a plain Transform and only UI objects get a
            // RectTransform.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            PlayerLoop.Register(this);
        }

        internal override bool IsDead { get { return destroyed; } }

        public bool activeSelf { get { return activeSelfField; } }

        public bool activeInHierarchy
        {
            get
            {
                return activeSelfField && !destroyed
                    && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is sent when the active state changes, unlike Unity;
            // turning an object on only runs Awake on behaviours that have not had it yet.
            if (activeSelfField == value) return;
            activeSelfField = value;
            if (value) PlayerLoop.Activate(this);
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            components.Add(c);
            PlayerLoop.Activate(this);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t) return t;
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        // A "a/b/c" path matches an active object named c under b under a.
        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in PlayerLoop.objects)
            {
                if (!go.activeInHierarchy) continue;
                Transform t = go.transform;
                int i = parts.Length - 1;
                while (i >= 0 && !(t is null) && t.gameObject.name == parts[i])
                {
                    t = t.parent;
                    i--;
                }
                if (i < 0 && (!name.StartsWith("/") || t is null)) return go;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined simply matches nothing and gives null in this stub, unlike
            // Unity, which throws for an undefined tag.
            foreach (GameObject go in PlayerLoop.objects)
            {
                if (go.activeInHierarchy && go.tag == tag) return go;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return PlayerLoop.objects.FindAll(go => go.activeInHierarchy && go.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        internal bool removed;

        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        internal override bool IsDead { get { return removed || gameObject is null || gameObject.destroyed; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        internal Component CloneFor(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.OnCloned();
            return copy;
        }

        internal virtual void OnCloned()
        {
        }

        // Fields that point inside the copied tree are pointed at the copy, as Instantiate does.
        internal void Remap(Dictionary<Object, Object> map)
        {
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(this);
                    if (value is Object o && map.TryGetValue(o, out Object copy))
                    {
                        f.SetValue(this, copy);
                    }
                    else if (value is Array array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        var mapped = (Array)array.Clone();
                        for (int i = 0; i < mapped.Length; i++)
                        {
                            if (mapped.GetValue(i) is Object e && map.TryGetValue(e, out Object c)) mapped.SetValue(c, i);
                        }
                        f.SetValue(this, mapped);
                    }
                }
            }
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain flag: changing it sends no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal override void OnCloned()
        {
            awoken = false;
            started = false;
        }

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.AddInvoke(this, methodName, time, -1);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            PlayerLoop.CancelInvokes(this);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return PlayerLoop.StartCoroutine(this, routine);
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentField;

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        // Rotation about z in degrees; nothing else of a rotation is needed here.
        internal float angle;

        public Transform parent
        {
            get { return parentField; }
            set { SetParent(value); }
        }

        public Vector3 position
        {
            // World position is the sum of local positions up the chain, so a parent's rotation
            // and scale are ignored, unlike Unity, where both change where a child lands.
            get { return parentField is null ? localPosition : parentField.position + localPosition; }
            set { localPosition = parentField is null ? value : value - parentField.position; }
        }

        public int childCount { get { return children.Count; } }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            parentField?.children.Remove(this);
            parentField = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
            PlayerLoop.Activate(gameObject);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // Direct children by name, inactive ones included; "a/b" goes down a path.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.Find(c => c.gameObject.name == part);
                if (t is null) return null;
            }
            return t;
        }

        public void Rotate(Vector3 eulers)
        {
            angle += eulers.z;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float degrees)
        {
            // Only the sign of axis.z is used, so any axis turns about z, unlike Unity, which
            // rotates about the full axis given.
            float a = degrees * Math.Sign(axis.z) * (float)Math.PI / 180f;
            Vector3 d = position - point;
            float cos = (float)Math.Cos(a), sin = (float)Math.Sin(a);
            position = point + new Vector3(d.x * cos - d.y * sin, d.x * sin + d.y * cos, d.z);
            angle += degrees * Math.Sign(axis.z);
        }

        internal virtual void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localScale = other.localScale;
            angle = other.angle;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);

        // Bottom-left, top-left, top-right, bottom-right, around the centre.
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            // Corners are taken from position and sizeDelta alone, ignoring pivot, anchors,
            // rotation and scale, unlike Unity.
            Vector3 p = position;
            float w = sizeDelta.x / 2, h = sizeDelta.y / 2;
            fourCornersArray[0] = new Vector3(p.x - w, p.y - h, p.z);
            fourCornersArray[1] = new Vector3(p.x - w, p.y + h, p.z);
            fourCornersArray[2] = new Vector3(p.x + w, p.y + h, p.z);
            fourCornersArray[3] = new Vector3(p.x + w, p.y - h, p.z);
        }

        internal override void CopyFrom(Transform other)
        {
            base.CopyFrom(other);
            if (other is RectTransform r) sizeDelta = r.sizeDelta;
        }
    }
}
