// Stand-in for the Unity engine: game objects and the components that the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        internal readonly List<Component> _components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform => GetComponent<Transform>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host._objects.Add(this);
        }

        /// <summary>
        /// Unity calls Awake at once when a script is added to an active object; here the host
        /// calls it in a later frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            _components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => _components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject Find(string name) => Host._objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Host._objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
    }

    public class Component
    {
        internal bool _awoken, _started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal Component CopyFor(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy._awoken = copy._started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Host.Resume(routine);

        /// <summary>
        /// Unlike Unity, which copies the inactive state and appends (Clone) to the name, the copy
        /// here is always active and keeps the name.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy._components.Clear();
            copy._components.AddRange(original._components.Select(c => c.CopyFor(copy)));
            return copy;
        }
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        internal Collision2D(GameObject other) => gameObject = other;
        public GameObject gameObject { get; }
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.Tilemaps
{
    public class TilemapCollider2D : Collider2D
    {
    }
}
