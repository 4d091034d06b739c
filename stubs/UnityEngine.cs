// A plain stand-in for the Unity engine and its UI package: only what the project calls.
using System.Reflection;

namespace UnityEngine
{
    public class Texture { }

    public class Material { }

    public record struct Rect(float x, float y, float width, float height);

    public record struct Color(float r, float g, float b, float a);

    public static class Time
    {
        /// <summary>
        /// Unity makes deltaTime read-only.
        /// </summary>
        public static float deltaTime;
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public class GameObject : List<MonoBehaviour>
    {
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            // Unity's AddComponent runs Awake and OnEnable at once; this stub runs neither, so
            // OnEnable waits until enabled is set true.
            var c = new T { gameObject = this };
            Add(c);
            return c;
        }
    }

    public class MonoBehaviour
    {
        private bool _enabled;
        public GameObject gameObject;

        public T GetComponent<T>() where T : class => gameObject.Find(c => c is T) as T;

        // Off at first, so that fields are set first, as in the inspector.
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (value != _enabled)
                {
                    _enabled = value;
                    GetType().GetMethod(value ? "OnEnable" : "OnDisable",
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class RawImage : MonoBehaviour
    {
        public Texture texture;
        public Material material;
        public Rect uvRect = new(0, 0, 1, 1);
        public Color color = new(1, 1, 1, 1);
    }
}
