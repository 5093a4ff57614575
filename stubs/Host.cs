// Stand-in for the Unity engine: the host's part. It keeps the scene's objects, runs the frame loop,
// the coroutines and a plain box physics without a physics engine, and loads the registered scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        const float DeltaTime = 0.02f;
        const float Gravity = -9.81f;
        const float ContactGap = 0.01f;

        /// <summary>Each scene's name with the code that builds its objects.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> _objects = new List<GameObject>();
        internal static string _activeScene = "", _sceneToLoad;
        static readonly List<(IEnumerator routine, int dueFrame)> _routines = new List<(IEnumerator, int)>();
        static HashSet<(GameObject, GameObject)> _contacts = new HashSet<(GameObject, GameObject)>();
        static int _frame;

        public static IReadOnlyList<GameObject> Objects => _objects;

        /// <summary>Runs one frame of 0.02 s, with Jump held or not.</summary>
        public static void Frame(bool jumpHeld)
        {
            Input._heldBefore = Input._held;
            Input._held = jumpHeld;
            _frame++;
            CallEach("Awake", b => !b._awoken && (b._awoken = true));
            CallEach("Start", b => !b._started && (b._started = true));
            CallEach("FixedUpdate", b => b._started);
            PhysicsStep();
            CallEach("Update", b => b._started);
            foreach (var due in _routines.Where(r => r.dueFrame <= _frame).ToList())
            {
                _routines.Remove(due);
                Resume(due.routine);
            }
            if (_sceneToLoad != null)
            {
                _activeScene = _sceneToLoad;
                _sceneToLoad = null;
                _objects.Clear();
                _routines.Clear();
                _contacts.Clear();
                Scenes[_activeScene]();
            }
        }

        /// <summary>Runs a coroutine up to its next yield and keeps it until it is due again.</summary>
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float seconds = routine.Current is WaitForSeconds wait ? wait._seconds : 0;
                _routines.Add((routine, _frame + Math.Max(1, (int)Math.Round(seconds / DeltaTime))));
            }
        }

        /// <summary>Calls a script method by name, as the engine does, on the active scripts that are due.</summary>
        static void CallEach(string method, Func<MonoBehaviour, bool> isDue)
        {
            foreach (var script in _objects.SelectMany(o => o._components.OfType<MonoBehaviour>()).ToList())
            {
                if (script.gameObject.activeSelf && isDue(script))
                {
                    Call(script, method);
                }
            }
        }

        static void Call(MonoBehaviour script, string method, params object[] args) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);

        static void PhysicsStep()
        {
            foreach (var body in _objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody2D>()))
            {
                if (body != null && !body.isKinematic)
                {
                    body.velocity.y += Gravity * DeltaTime;
                    body.transform.position = body.transform.position + new Vector3(body.velocity.x * DeltaTime, body.velocity.y * DeltaTime, 0);
                }
            }
            var boxes = _objects.Where(o => o.activeSelf && o.GetComponent<Collider2D>() is Collider2D c && !c.isTrigger).ToList();
            var touching = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    GameObject a = boxes[i], b = boxes[j];
                    if (!a.activeSelf || !b.activeSelf || !Touch(a.transform, b.transform))
                    {
                        continue;
                    }
                    touching.Add((a, b));
                    if (!_contacts.Contains((a, b)))
                    {
                        OnEnter(a, b);
                        OnEnter(b, a);
                    }
                    SetBack(a, b);
                    SetBack(b, a);
                }
            }
            _contacts = touching;
        }

        static bool Touch(Transform a, Transform b) =>
            Near(a.position.x - b.position.x, a.localScale.x, b.localScale.x) && Near(a.position.y - b.position.y, a.localScale.y, b.localScale.y);

        static bool Near(float distance, float sizeA, float sizeB) => Math.Abs(distance) <= (Math.Abs(sizeA) + Math.Abs(sizeB)) / 2 + ContactGap;

        static void OnEnter(GameObject self, GameObject other)
        {
            var collision = new Collision2D(other);
            foreach (var script in self._components.OfType<MonoBehaviour>().ToList())
            {
                Call(script, "OnCollisionEnter2D", collision);
            }
        }

        /// <summary>Puts a body that is not kinematic back out along y, onto the other box or under it.</summary>
        static void SetBack(GameObject self, GameObject other)
        {
            var body = self.GetComponent<Rigidbody2D>();
            if (body == null || body.isKinematic)
            {
                return;
            }
            Vector3 p = self.transform.position, q = other.transform.position;
            float reach = (Math.Abs(self.transform.localScale.y) + Math.Abs(other.transform.localScale.y)) / 2;
            self.transform.position = new Vector3(p.x, p.y >= q.y ? q.y + reach : q.y - reach, p.z);
            body.velocity.y = 0;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Clears the objects and coroutines and builds the scene at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Host._sceneToLoad = sceneName;

        public static Scene GetActiveScene() => new Scene { name = Host._activeScene };
    }
}
