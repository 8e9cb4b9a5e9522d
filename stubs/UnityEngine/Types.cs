// Stand-in for the Unity engine: values, assets, renderers, physics and animation parts, and the
// engine's static services.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public record struct Vector2(float x, float y)
    {
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    }

    public struct Vector3
    {
        public static readonly Vector3 zero;
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity;
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static readonly Color gray = new Color(0.5f, 0.5f, 0.5f, 1f);
    }

    public class Sprite : Object { }

    public class Texture : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class ScriptableObject : Object { }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class MaterialPropertyBlock
    {
        internal readonly Dictionary<int, object> values = new Dictionary<int, object>();

        public void SetColor(int id, Color value) => values[id] = value;
        public Color GetColor(int id) => values.TryGetValue(id, out var v) ? (Color)v : default;
        public void SetTexture(int id, Texture value) => values[id] = value;
        public Texture GetTexture(int id) => values.TryGetValue(id, out var v) ? (Texture)v : null;
    }

    public class Shader
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public static int PropertyToID(string name)
        {
            ids.TryAdd(name, ids.Count);
            return ids[name];
        }
    }

    public class Renderer : Component
    {
        readonly Dictionary<int, object> _values = new Dictionary<int, object>();

        public void GetPropertyBlock(MaterialPropertyBlock block)
        {
            block.values.Clear();
            foreach (var pair in _values)
                block.values[pair.Key] = pair.Value;
        }

        public void SetPropertyBlock(MaterialPropertyBlock block)
        {
            _values.Clear();
            foreach (var pair in block.values)
                _values[pair.Key] = pair.Value;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Collider2D : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> _integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => _integers[name] = value;
        public int GetInteger(string name) => _integers.GetValueOrDefault(name);
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    public class WaitForSecondsRealtime
    {
        /// <summary>
        /// The time is ignored in this stub; in Unity, yielding this waits that many real seconds.
        /// </summary>
        public WaitForSecondsRealtime(float time) { }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at one sixtieth of a second in this stub, while Unity sets it each frame.
        /// </summary>
        public static float deltaTime = 1f / 60;
        public static float unscaledDeltaTime = 1f / 60;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
        public static void LogError(object message) => System.Console.Error.WriteLine(message);
    }

    public static class Resources
    {
        /// <summary>
        /// Reads the path plus .txt from a Resources folder in the base directory and always builds
        /// a TextAsset. A missing file throws in this stub, while Unity returns null.
        /// </summary>
        public static T Load<T>(string path) where T : Object
            => new TextAsset { text = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".txt")) } as T;
    }
}
