// Stand-in for Unity's value types and static services (UnityEngine): vectors, time, maths,
// random numbers, logging, saved values, the application and keyboard input. Plain replacements
// for what the game's scripts call; Input.Hold and Release let the host's part press keys.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }
        public static Vector2 up
        {
            get { return new Vector2(0, 1); }
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }
        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }
        public static Vector3 up
        {
            get { return new Vector3(0, 1, 0); }
        }
        public static Vector3 down
        {
            get { return new Vector3(0, -1, 0); }
        }
        public static Vector3 left
        {
            get { return new Vector3(-1, 0, 0); }
        }
        public static Vector3 right
        {
            get { return new Vector3(1, 0, 0); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public sealed class SerializeFieldAttribute : Attribute
    {
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time
        {
            get { return (float)Engine.clock; }
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        /// <summary>
        /// Eases current toward target as a critically damped spring that reaches it in about
        /// smoothTime, keeping the spring's speed in currentVelocity between calls. It never
        /// overshoots the target.
        /// </summary>
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            float deltaTime = Time.deltaTime;
            float omega = 2f / Math.Max(0.0001f, smoothTime);
            float x = omega * deltaTime;
            float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            float offset = current - target;
            float pull = (currentVelocity + omega * offset) * deltaTime;
            currentVelocity = (currentVelocity - omega * pull) * decay;
            float result = target + (offset + pull) * decay;
            if (target - current > 0 == result > target)
            {
                result = target;
                currentVelocity = 0;
            }
            return result;
        }
    }

    public static class Random
    {
        static readonly System.Random numbers = new System.Random();

        /// <summary>
        /// A whole number from min up to, but not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return numbers.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and only as ints, so they vanish with the process, unlike
        /// Unity, which writes PlayerPrefs to disk.
        /// </summary>
        static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return saved.TryGetValue(key, out int value) ? value : 0;
        }
        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }
        public static void DeleteAll()
        {
            saved.Clear();
        }
    }

    /// <summary>
    /// Records what the game asked of the platform: the URL to open and whether to quit.
    /// </summary>
    public static class Application
    {
        public static string openedURL { get; private set; }
        public static bool quitRequested { get; private set; }

        public static void OpenURL(string url)
        {
            // This only records the URL, unlike Unity, which opens it.
            openedURL = url;
        }
        public static void Quit()
        {
            // This only sets a flag and the game keeps running, unlike Unity, where Quit closes
            // the player.
            quitRequested = true;
        }
        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }
        internal static void Reset()
        {
            openedURL = null;
            quitRequested = false;
        }
    }

    public enum KeyCode
    {
        /// <summary>
        /// These members number 0 to 3, unlike Unity's KeyCode, where Space is 32 and the arrow
        /// keys are 273 to 276.
        /// </summary>
        Space,
        UpArrow,
        LeftArrow,
        RightArrow
    }

    /// <summary>
    /// Keys are held and released by the host's part; GetKeyDown is true only in the first frame a
    /// key is held.
    /// </summary>
    public static class Input
    {
        static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();

        public static bool GetKey(KeyCode key)
        {
            return held.ContainsKey(key);
        }
        public static bool GetKeyDown(KeyCode key)
        {
            return held.TryGetValue(key, out int firstFrame) && firstFrame == Engine.frame;
        }
        public static void Hold(KeyCode key)
        {
            if (!held.ContainsKey(key))
            {
                held[key] = Engine.frame + 1;
            }
        }
        public static void Release(KeyCode key)
        {
            held.Remove(key);
        }
        internal static void Reset()
        {
            held.Clear();
        }
    }
}
