// Stand-in for the Unity components and services the game's scripts use (UnityEngine,
// UnityEngine.UI, UnityEngine.SceneManagement, UnityEngine.EventSystems). They hold state and do
// no rendering, physics, sound output or downloading: an Animator records its parameters and the
// state last played, a Rigidbody2D its velocity, an AudioSource whether it plays. Scenes are not
// written, so loading one only makes it active and clears the old scene's objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Component
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        /// <summary>
        /// The state last played, for the host's part to read.
        /// </summary>
        public string playing { get; private set; }

        internal override Object Copy()
        {
            Animator copy = (Animator)base.Copy();
            copy.parameters = new Dictionary<string, object>();
            copy.playing = null;
            return copy;
        }
        public void Play(string stateName)
        {
            playing = stateName;
        }
        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }
        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out object value) && (bool)value;
        }
        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }
    }

    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;
    }

    public class Collider2D : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class Collision2D
    {
        public Collision2D(Collider2D collider)
        {
            this.collider = collider;
        }

        public Collider2D collider { get; }
        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }

    public class Camera : Component
    {
        /// <summary>
        /// The camera of the object tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    /// <summary>
    /// Plays nothing aloud. Play starts the sound from the beginning (time 0); time is not advanced
    /// here, the host's part may set it.
    /// </summary>
    public class AudioSource : Component
    {
        public bool loop;
        public float time;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            time = 0;
        }
        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Texture2D : Object
    {
        public int width, height;
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite();
        }
    }

    /// <summary>
    /// There is no network here: a download never brings a texture.
    /// </summary>
    public class WWW
    {
        public WWW(string url)
        {
        }

        public Texture2D texture { get; }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }
    }

    /// <summary>
    /// The build order: Splash 0, Menu 1, Select_Level 2, Scene1 3 ... Scene20 22.
    /// </summary>
    public static class SceneManager
    {
        static readonly string[] buildOrder = new[] { "Splash", "Menu", "Select_Level" }
            .Concat(Enumerable.Range(1, 20).Select(i => "Scene" + i)).ToArray();
        static int active;

        public static Scene GetActiveScene()
        {
            return new Scene(buildOrder[active], active);
        }
        public static void LoadScene(string sceneName)
        {
            LoadScene(Array.IndexOf(buildOrder, sceneName));
        }

        /// <summary>
        /// Makes the scene active; the old scene's objects are destroyed at the end of the frame,
        /// but those kept with DontDestroyOnLoad and their children.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= buildOrder.Length)
            {
                Debug.Log("Scene " + sceneBuildIndex + " is not in the build settings");
                return;
            }
            foreach (GameObject go in Engine.objects.Where(o => !o.transform.root.keep))
            {
                Object.Destroy(go);
            }
            active = sceneBuildIndex;
        }
        internal static void Reset()
        {
            active = 0;
        }
    }
}
