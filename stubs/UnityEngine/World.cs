// Stand-in for the Unity engine (UnityEngine): the running scene, its messages, prefab copies and the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class World
    {
        internal class Call
        {
            public MonoBehaviour target;
            public string method;
            public float due;
        }

        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<string> log = new List<string>();
        public static Action<string> sceneBuilder;
        public static int frame;
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<GameObject> pendingDestroy = new List<GameObject>();
        internal static string levelToLoad;
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static Dictionary<FieldInfo, object> statics;
        static bool building;

        public static void Print(string line)
        {
            log.Add(line);
            Console.WriteLine(line);
        }

        // A new world: everything destroyed, the game's statics back to their first values, time at zero.
        public static void Reset(Assembly game, int seed = 1)
        {
            foreach (var root in objects.Where(o => o.transform.parent == null).ToList()) DestroyNow(root);
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            pendingDestroy.Clear();
            touching.Clear();
            log.Clear();
            frame = 0;
            levelToLoad = null;
            Input.held = Input.down = Input.up = false;
            Random.generator = new System.Random(seed);
            if (statics == null)
                statics = game.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.FieldType.IsGenericParameter && !f.DeclaringType.ContainsGenericParameters)
                    .ToDictionary(f => f, f => f.GetValue(null));
            foreach (var pair in statics) pair.Key.SetValue(null, pair.Value);
        }

        // Builds the named scene; nothing runs while it is built, then each of its objects wakes.
        public static void LoadScene(string name)
        {
            Application.loadedLevelName = name;
            Print("scene " + name);
            int first = objects.Count;
            building = true;
            sceneBuilder(name);
            building = false;
            foreach (var o in objects.Skip(first).ToList()) Wake(o);
        }

        // Takes an object and its children out of the scene: they become a prefab.
        public static GameObject Prefab(GameObject go)
        {
            foreach (var o in Tree(go))
            {
                o.inScene = false;
                objects.Remove(o);
                behaviours.RemoveAll(b => ReferenceEquals(b.gameObject, o));
            }
            return go;
        }

        public static void Frame(bool held, Vector3 mouse)
        {
            Input.mousePosition = mouse;
            Input.down = held && !Input.held;
            Input.up = !held && Input.held;
            Input.held = held;
            if (levelToLoad != null)
            {
                string name = levelToLoad;
                levelToLoad = null;
                foreach (var root in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) DestroyNow(root);
                LoadScene(name);
            }
            for (bool more = true; more;)
            {
                more = false;
                foreach (var b in behaviours.ToList())
                {
                    if (b.started || !Live(b)) continue;
                    b.started = more = true;
                    Deliver(b, "Start");
                }
            }
            foreach (var b in behaviours.ToList()) if (b.started && Live(b)) Deliver(b, "Update");
            foreach (var c in invokes.Where(c => c.due <= Time.time + 1e-4f).OrderBy(c => c.due).ToList())
                if (invokes.Remove(c) && Live(c.target)) Deliver(c.target, c.method);
            // Collisions are reported once per frame, after Update and the invokes, unlike Unity,
            // where they come from the physics step ahead of Update.
            Collisions();
            // OnGUI runs once per frame here, unlike Unity, which calls it several times a frame
            // for layout, repaint and input events.
            foreach (var b in behaviours.ToList()) if (b.started && Live(b)) Deliver(b, "OnGUI");
            while (pendingDestroy.Count > 0)
            {
                var list = pendingDestroy.ToList();
                pendingDestroy.Clear();
                list.ForEach(DestroyNow);
            }
            frame++;
        }

        internal static void Join(GameObject go)
        {
            go.inScene = true;
            objects.Add(go);
        }

        internal static void Add(MonoBehaviour b)
        {
            behaviours.Add(b);
            if (!building && b.gameObject.activeInHierarchy) Wake(b);
        }

        static void Wake(GameObject go)
        {
            if (go.activeInHierarchy) foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Deliver(b, "Awake");
            }
            if (b.enabled && !b.destroyed) Deliver(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            foreach (var o in Tree(go).Where(o => o.isActive || o == go))
            {
                if (active) Wake(o);
                else foreach (var b in o.components.OfType<MonoBehaviour>()) if (b.awoken && b.enabled) Deliver(b, "OnDisable");
            }
        }

        static bool Live(MonoBehaviour b)
        {
            return b && b.enabled && b.gameObject.activeInHierarchy;
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.children.ToList())
                foreach (var o in Tree(child.gameObject)) yield return o;
        }

        internal static void DestroyNow(GameObject go)
        {
            if (!go) return;
            var all = Tree(go).ToList();
            // OnDestroy reaches only behaviours that have awoken on objects that are still active.
            // Unity also calls it on an object that was active once but is inactive when
            // destroyed.
            foreach (var o in all.Where(o => o.inScene && o.activeInHierarchy))
                foreach (var b in o.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList())
                {
                    if (b.enabled) Deliver(b, "OnDisable");
                    Deliver(b, "OnDestroy");
                }
            if (go.transform.parent != null) go.transform.SetParent(null);
            foreach (var o in all)
            {
                o.destroyed = o.transform.destroyed = true;
                foreach (var c in o.components) c.destroyed = true;
                objects.Remove(o);
            }
            behaviours.RemoveAll(b => b.destroyed);
            invokes.RemoveAll(c => c.target.destroyed);
        }

        // SendMessage: every behaviour of an active object that has the method gets it.
        internal static void Send(GameObject go, string name, object value)
        {
            bool received = false;
            if (go.activeInHierarchy)
                foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) received |= Deliver(b, name, value);
            if (!received) Print("SendMessage " + name + " has no receiver!");
        }

        static bool Deliver(MonoBehaviour b, string name, object value = null)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[key] = method;
            }
            if (method == null) return false;
            var parameters = method.GetParameters();
            object[] args = null;
            if (parameters.Length == 1)
            {
                Type type = parameters[0].ParameterType;
                object arg = value;
                if (value == null) arg = parameters[0].HasDefaultValue ? parameters[0].DefaultValue : type.IsValueType ? Activator.CreateInstance(type) : null;
                else if (!type.IsInstanceOfType(value)) arg = Convert.ChangeType(value, type);
                args = new[] { arg };
            }
            try
            {
                method.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Print(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
            }
            return true;
        }

        // Instantiate: copies the object, its children and components; references inside the copy point into it.
        internal static GameObject Clone(GameObject original, Vector3? position)
        {
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy = CopyTree(original, null, map);
            building = wasBuilding;
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = position ?? original.transform.position;
            // Only public instance fields are copied, and among plain classes only those marked
            // Serializable. Private fields marked SerializeField keep the values of a fresh
            // instance, unlike Unity's Instantiate, which copies them too.
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                foreach (var field in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => !typeof(Delegate).IsAssignableFrom(f.FieldType)))
                    field.SetValue(pair.Value, CopyValue(field.GetValue(pair.Key), map));
            if (!building) foreach (var o in Tree(copy)) Wake(o);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, isActive = source.isActive };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.SetParent(parent);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            foreach (var c in source.components)
            {
                var component = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(component);
                map[c] = component;
            }
            foreach (var child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            Type type = value?.GetType();
            if (type == null || !type.IsClass || value is string || value is Delegate || !type.IsDefined(typeof(SerializableAttribute), false)) return value;
            object instance = Activator.CreateInstance(type, true);
            foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public)) field.SetValue(instance, CopyValue(field.GetValue(value), map));
            return instance;
        }

        internal static List<Collider> Colliders()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
        }

        // The collider's box: its centre in x and y, its depth, and its half width and height.
        static (float x, float y, float z, float halfWidth, float halfHeight) Box(Collider c)
        {
            var box = (BoxCollider)c;
            Vector3 scale = c.transform.localScale, at = c.transform.position;
            return (at.x + box.center.x * scale.x, at.y + box.center.y * scale.y, at.z + box.center.z * scale.z,
                Math.Abs(box.size.x * scale.x) / 2, Math.Abs(box.size.y * scale.y) / 2);
        }

        internal static bool Holds(Collider c, float x, float y, out float z)
        {
            var box = Box(c);
            z = box.z;
            return Math.Abs(x - box.x) <= box.halfWidth && Math.Abs(y - box.y) <= box.halfHeight;
        }

        static bool Overlap(Collider a, Collider b)
        {
            var boxA = Box(a);
            var boxB = Box(b);
            return Math.Abs(boxA.x - boxB.x) <= boxA.halfWidth + boxB.halfWidth && Math.Abs(boxA.y - boxB.y) <= boxA.halfHeight + boxB.halfHeight;
        }

        /// <summary>
        /// Boxes touch when they overlap in x and y, whatever their depth. No Rigidbody is needed
        /// and OnCollisionExit is never sent, unlike Unity.
        /// </summary>
        static void Collisions()
        {
            var colliders = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!a || !b || !Overlap(a, b)) continue;
                    string message = touching.Contains((a, b)) ? "OnCollisionStay" : "OnCollisionEnter";
                    now.Add((a, b));
                    Touch(a, b, message);
                    Touch(b, a, message);
                }
            touching = now;
        }

        static void Touch(Collider self, Collider other, string message)
        {
            if (!self || !other) return;
            foreach (var b in self.gameObject.components.OfType<MonoBehaviour>().ToList()) Deliver(b, message, new Collision { collider = other });
        }
    }
}
