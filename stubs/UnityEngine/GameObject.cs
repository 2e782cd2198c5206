// Stand-in for Unity's engine (not Unity itself): game objects, their components and the messages
// the engine sends them, in the order Unity sends them. PlayerLoop is the host's side of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();
        bool active = true, awake;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            PlayerLoop.objects.Add(this);
        }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (awake && activeInHierarchy) component.Notify(true);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal IEnumerable<MonoBehaviour> Scripts => components.OfType<MonoBehaviour>();

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool parentActive = transform.parent == null || transform.parent.gameObject.activeInHierarchy;
            active = value;
            if (parentActive && !PlayerLoop.loading) Toggle(value);
        }

        // This object's activeInHierarchy has just changed: the same goes for its active children.
        void Toggle(bool on)
        {
            Notify(on);
            for (int i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i).gameObject;
                if (child.active) child.Toggle(on);
            }
        }

        internal void Notify(bool on)
        {
            if (on) awake = true;
            foreach (var component in components.ToList()) component.Notify(on);
        }

        internal void Wake()
        {
            if (!awake && activeInHierarchy) Notify(true);
        }

        /// <summary>
        /// A method name that no script declares is skipped silently here, unlike Unity, whose
        /// SendMessage by default logs an error when nothing receives it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var script in Scripts.ToList()) script.Send(methodName);
        }
    }

    public class Component
    {
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual void Notify(bool on)
        {
            if (on && !awoken)
            {
                awoken = true;
                Send("Awake");
            }
        }

        // Calls the method a script declares under this name, public or private, as Unity does.
        internal void Send(string message, params object[] args)
        {
            var key = (GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                messages[key] = method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            method?.Invoke(this, args);
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (awoken && gameObject.activeInHierarchy) Send(value ? "OnEnable" : "OnDisable");
            }
        }

        internal override void Notify(bool on)
        {
            base.Notify(on);
            if (enabled) Send(on ? "OnEnable" : "OnDisable");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        class Routine
        {
            public IEnumerator iterator;
            public double until;
            public int frame;
        }

        readonly List<Routine> routines = new List<Routine>();
        internal bool started;

        /// <summary>
        /// This returns nothing here, unlike Unity, where StartCoroutine returns a Coroutine that
        /// can be passed to StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Routine { iterator = routine };
            if (Step(running)) routines.Add(running);
        }

        public void StopAllCoroutines() => routines.Clear();

        internal override void Notify(bool on)
        {
            base.Notify(on);
            if (!on) StopAllCoroutines();
        }

        // Runs a routine to its next yield; false once it has ended.
        static bool Step(Routine routine)
        {
            if (!routine.iterator.MoveNext()) return false;
            routine.until = Time.time + ((routine.iterator.Current as WaitForSeconds)?.seconds ?? 0);
            routine.frame = PlayerLoop.frameCount;
            return true;
        }

        internal void RunCoroutines()
        {
            foreach (var routine in routines.ToList())
            {
                if (routines.Contains(routine) && routine.frame < PlayerLoop.frameCount && Time.time >= routine.until && !Step(routine))
                {
                    routines.Remove(routine);
                }
            }
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        Vector3 place, angles;
        readonly List<Transform> children = new List<Transform>();

        // A world position: moving an object moves its children with it.
        public Vector3 position
        {
            get => place;
            set
            {
                foreach (var child in children) child.position += value - place;
                place = value;
            }
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void Rotate(Vector3 eulers) => eulerAngles = new Vector3(angles.x + eulers.x, angles.y + eulers.y, angles.z + eulers.z);

        // Turns to face the target: yaw about y, then pitch about x.
        public void LookAt(Transform target, Vector3 worldUp)
        {
            Vector3 d = target.position - position;
            double degrees = 180 / Math.PI;
            // worldUp is ignored and roll is always zero here, unlike Unity, where LookAt turns
            // the object's up direction toward worldUp.
            eulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * degrees), (float)(Math.Atan2(d.x, d.z) * degrees), 0);
        }

        static float Wrap(float degrees) => (degrees % 360 + 360) % 360;
    }
}
