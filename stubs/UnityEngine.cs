// Stand-in for the Unity engine's object model (UnityEngine): game objects, components, scripts,
// coroutines and the frame loop that runs them. Unity itself is not on these machines; this plays
// it plainly, with no rendering, physics or sound output. The host's part (the example and the
// tests) creates the objects as a scene would, runs frames with Engine.RunFrame and delivers
// contacts and animation events with GameObject.SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// A destroyed object compares equal to null, as in Unity.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = (object)a == null || a.destroyed;
            bool bGone = (object)b == null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        internal virtual Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        /// <summary>
        /// Clones the object and its scripts into the scene. Only Quaternion.identity is ever passed,
        /// so the clone is unrotated.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = (original as GameObject).Clone();
            copy.transform.position = position;
            copy.transform.eulerAngles = Vector3.zero;
            return copy as T;
        }
        public static void Destroy(Object obj, float t = 0f)
        {
            Engine.Destroy((GameObject)obj, t);
        }
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keep = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform
        {
            get { return gameObject.transform; }
        }
        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }
        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        internal override Object Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.awake = copy.started = false;
            return copy;
        }
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine, null);
        }
        public void StartCoroutine(string methodName)
        {
            Engine.StartRoutine(this, (IEnumerator)Engine.Call(this, methodName), methodName);
        }
        public void StopCoroutine(string methodName)
        {
            Engine.StopRoutines(r => ReferenceEquals(r.owner, this) && r.name == methodName);
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject
        {
            get { return this; }
        }
        internal IEnumerable<MonoBehaviour> scripts
        {
            get { return components.OfType<MonoBehaviour>(); }
        }

        /// <summary>
        /// Deactivating stops the object's coroutines. Activating sends OnEnable to scripts already
        /// awake; the others get Awake and OnEnable at the next frame.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == activeSelf)
            {
                return;
            }
            activeSelf = value;
            if (!value)
            {
                Engine.StopRoutines(r => ReferenceEquals(r.owner.gameObject, this));
                return;
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.awake).ToList())
            {
                Engine.Call(script, "OnEnable");
            }
        }
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
        }

        /// <summary>
        /// Calls the named method, private or public, on every script of the object, with value when
        /// the method takes an argument.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in scripts.ToList())
            {
                Engine.Call(script, methodName, value);
            }
        }

        /// <summary>
        /// Copies the scripts' fields into the clone; references to the original object or its
        /// components are pointed at the clone's.
        /// </summary>
        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            Dictionary<object, object> moved = new Dictionary<object, object> { [this] = copy, [transform] = copy.transform };
            foreach (Component component in components.Skip(1))
            {
                Component cloned = (Component)component.Copy();
                cloned.gameObject = copy;
                copy.components.Add(cloned);
                moved[component] = cloned;
            }
            foreach (Component cloned in copy.components.Skip(1))
            {
                foreach (FieldInfo field in cloned.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object value = field.GetValue(cloned);
                    if (value != null && moved.TryGetValue(value, out object target))
                    {
                        field.SetValue(cloned, target);
                    }
                }
            }
            return copy;
        }
    }

    /// <summary>
    /// Position follows the parent's position (without its rotation or scale); rotation is kept per
    /// object.
    /// </summary>
    public class Transform : Component
    {
        Transform parent;

        public Vector3 localPosition { get; set; }
        internal GameObject root
        {
            get { return parent == null ? gameObject : parent.root; }
        }
        public Vector3 eulerAngles { get; set; }
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// Moves along the object's own axes: y 180 turns local right into world left, z turns it in
        /// the plane.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            const float toRadians = (float)(Math.PI / 180);
            System.Numerics.Quaternion turn = System.Numerics.Quaternion.CreateFromYawPitchRoll(
                eulerAngles.y * toRadians, eulerAngles.x * toRadians, eulerAngles.z * toRadians);
            System.Numerics.Vector3 moved = System.Numerics.Vector3.Transform(
                new System.Numerics.Vector3(translation.x, translation.y, translation.z), turn);
            position += new Vector3(moved.X, moved.Y, moved.Z);
        }
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            parent = p;
            position = world;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The host's part of the engine: runs frames and starts the game afresh.
    /// </summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public double resumeAt;
            public int steppedIn;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<GameObject, double> doomed = new Dictionary<GameObject, double>();
        internal static double clock;
        internal static int frame;

        /// <summary>
        /// One frame of the given length: Awake (all before any Start), Start, FixedUpdate and Update
        /// on active scripts, then coroutines, then the destroys that are due.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            frame++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            List<MonoBehaviour> waking;
            while ((waking = Active(s => !s.awake)).Count > 0)
            {
                foreach (MonoBehaviour script in waking)
                {
                    script.awake = true;
                    Call(script, "Awake");
                    Call(script, "OnEnable");
                }
            }
            foreach (MonoBehaviour script in Active(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (string method in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour script in Active(s => s.started))
                {
                    if (script.gameObject.activeSelf && !script.gameObject.destroyed)
                    {
                        Call(script, method);
                    }
                }
            }
            foreach (Routine routine in routines.ToList())
            {
                if (routines.Contains(routine) && routine.steppedIn < frame && clock >= routine.resumeAt)
                {
                    Step(routine);
                }
            }
            foreach (GameObject due in doomed.Where(d => d.Value <= clock).Select(d => d.Key).ToList())
            {
                Kill(due);
            }
        }

        /// <summary>
        /// Starts the game afresh, as a new process would: no objects, time 0 at scale 1, no saved
        /// values, no input, the Splash scene.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
            {
                Kill(go);
            }
            routines.Clear();
            doomed.Clear();
            clock = 0;
            frame = 0;
            Time.timeScale = 1;
            Time.deltaTime = Time.unscaledDeltaTime = 0;
            PlayerPrefs.DeleteAll();
            Input.Reset();
            UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.Reset();
            Application.Reset();
            SceneManagement.SceneManager.Reset();
            GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
            MyAdvertisement.fullNormalRequests = 0;
        }

        /// <summary>
        /// Takes the object out of the scene, to be used as a prefab asset that Instantiate clones.
        /// </summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            return go;
        }

        static List<MonoBehaviour> Active(Func<MonoBehaviour, bool> pick)
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.scripts).Where(pick).ToList();
        }

        internal static object Call(MonoBehaviour script, string method, object arg = null)
        {
            MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found == null)
            {
                return null;
            }
            object[] args = found.GetParameters().Length == 0 ? null : new[] { arg };
            return found.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
        {
            Routine routine = new Routine { owner = owner, name = name, body = body };
            routines.Add(routine);
            Step(routine);
        }
        internal static void StopRoutines(Predicate<Routine> which)
        {
            routines.RemoveAll(which);
        }

        /// <summary>
        /// Runs the coroutine to its next yield. WaitForSeconds counts scaled time; any other yield
        /// resumes next frame.
        /// </summary>
        static void Step(Routine routine)
        {
            routine.steppedIn = frame;
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = wait == null ? clock : clock + wait.seconds;
        }

        internal static void Destroy(GameObject go, float t)
        {
            if (go.destroyed)
            {
                return;
            }
            double due = clock + t;
            if (!doomed.TryGetValue(go, out double earlier) || due < earlier)
            {
                doomed[go] = due;
            }
        }

        /// <summary>
        /// The object and its components then compare equal to null. Sends OnDestroy once; a
        /// Destroy the scripts call from it is ignored.
        /// </summary>
        static void Kill(GameObject go)
        {
            foreach (Object part in go.components.Prepend<Object>(go))
            {
                part.destroyed = true;
            }
            objects.Remove(go);
            doomed.Remove(go);
            StopRoutines(r => ReferenceEquals(r.owner.gameObject, go));
            foreach (MonoBehaviour script in go.scripts.Where(s => s.awake).ToList())
            {
                Call(script, "OnDestroy");
            }
        }
    }
}
