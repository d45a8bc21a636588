// Stand-in for the Unity engine (UnityEngine): objects, components and behaviours.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // Unity's null: a destroyed object equals null and is false.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        /// <summary>
        /// Both overloads cast to GameObject, so passing a component throws here, unlike Unity,
        /// which clones the component's object. The second overload also ignores rotation, which
        /// Unity applies.
        /// </summary>
        public static Object Instantiate(Object original) { return World.Clone((GameObject)original, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return World.Clone((GameObject)original, position); }
        /// <summary>
        /// Destroying a component throws on this cast, unlike Unity, which removes just that
        /// component.
        /// </summary>
        public static void Destroy(Object obj) { if (obj) World.pendingDestroy.Add((GameObject)obj); }
        public static void DestroyObject(Object obj) { Destroy(obj); }
        public static void DestroyImmediate(Object obj) { World.DestroyNow((GameObject)obj); }
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keep = true; }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool isActive = true, inScene, keep;
        internal readonly List<Component> components = new List<Component>();
        readonly Transform ownTransform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            ownTransform.owner = this;
            World.Join(this);
        }

        public Transform transform { get { return ownTransform; } }
        public bool activeSelf { get { return isActive; } }
        public bool activeInHierarchy { get { return isActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            isActive = value;
            if (inScene && was != activeInHierarchy) World.ActiveChanged(this, value);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && inScene) World.Add(behaviour);
        }

        public void SendMessage(string methodName, object value = null) { World.Send(this, methodName, value); }

        public static GameObject Find(string name) { return World.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
        /// <summary>
        /// An unknown tag gives an empty array here, unlike Unity, which throws for a tag not
        /// defined in its tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) { return World.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray(); }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Vector3 rotation;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // Only the parent's position is added; Unity also applies the parent's rotation and
            // scale.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                SetParent(value);
                position = world;
            }
        }

        internal void SetParent(Transform value)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = value;
            if (value != null) value.children.Add(this);
        }

        public void Rotate(Vector3 eulers) { rotation = rotation + eulers; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { World.invokes.Add(new World.Call { target = this, method = methodName, due = Time.time + time }); }
        public void CancelInvoke(string methodName) { World.invokes.RemoveAll(c => c.target == this && c.method == methodName); }
        public bool IsInvoking(string methodName) { return World.invokes.Exists(c => c.target == this && c.method == methodName); }
    }
}
