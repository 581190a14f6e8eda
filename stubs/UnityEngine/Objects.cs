// Stand-in for the engine's object model (UnityEngine): objects, game objects, components and the
// components that hold state. No renderer, physics solver or sound output: what a player would see
// or hear is printed through Engine.Print.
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
        string _name;

        public virtual string name { get => _name; set => _name = value; }

        public static implicit operator bool(Object o) => !Gone(o);
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;

        /// <summary>Removed at the end of the frame, or after that many seconds of game time.</summary>
        public static void Destroy(Object obj, float t = 0) => Engine.DestroyLater(obj, t);
        public static void DestroyObject(Object obj) => Destroy(obj);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here: a component passed in fails the cast, whereas
            // Unity clones the component's whole object and returns the matching component.
            var go = Engine.Copy((GameObject)original);
            go.transform.position = position;
            go.transform.rotation = rotation;
            go.Activate();
            return go;
        }

        internal Object Clone() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            components.Add(new Transform { gameObject = this });
            Activate();
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Any string is compared as is, so a tag that is not defined gives false, unlike Unity,
        /// which throws for a tag that is not defined.
        /// </summary>
        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            // Deactivating stops the hierarchy's coroutines but calls no OnDisable, unlike Unity,
            // which sends OnDisable to the enabled behaviours.
            if (value) Activate();
            else Engine.Deactivated();
        }

        /// <summary>Awake on first activation, then OnEnable, for the hierarchy; deferred while a scene is built.</summary>
        internal void Activate()
        {
            if (Engine.building || !activeInHierarchy) return;
            foreach (var c in components.ToArray())
                Engine.Wake(c);
            foreach (var child in transform.children.ToArray())
                child.gameObject.Activate();
        }

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>Itself first, then active children depth first.</summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            var list = components.OfType<T>().ToList();
            foreach (var child in transform.children)
                if (child.gameObject.activeSelf) list.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return list.ToArray();
        }

        public Component AddComponent(string typeName)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .First(t => t.Name == typeName && typeof(Component).IsAssignableFrom(t));
            return AddComponent(type);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Activate();
            return c;
        }

        /// <summary>Calls the method on every component that has one; logs when none has.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool found = false;
            foreach (var c in components.ToArray())
                found |= Engine.Call(c, methodName, value) != Engine.None;
            if (!found) Engine.Print($"SendMessage {methodName} has no receiver!");
        }

        /// <summary>Active objects only.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Animation animation => GetComponent<Animation>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
        public Rigidbody rigidbody => gameObject.rigidbody;
        public AudioSource audio => gameObject.audio;
        public Animation animation => gameObject.animation;
        public Renderer renderer => gameObject.renderer;
        public Collider collider => GetComponent<Collider>();

        /// <summary>Fixes what a field-by-field copy shares with the original.</summary>
        internal virtual void Copied() { }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                // Disabling calls nothing here, unlike Unity, which sends OnDisable when an
                // enabled behaviour is switched off.
                if (value && awoken) Engine.Call(this, "OnEnable");
            }
        }

        internal override void Copied() { awoken = started = false; }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));
    }

    public sealed class Transform : Component
    {
        /// <summary>
        /// There is no scale, so world positions and InverseTransformPoint ignore it, unlike Unity,
        /// which applies the parents' scale.
        /// </summary>
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.rotation * localPosition + _parent.position;
            set => localPosition = _parent == null ? value : _parent.rotation.Inverse * (value - _parent.position);
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : _parent.rotation.Inverse * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>Setting it keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => _parent;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition)
        {
            if (worldPosition - position != Vector3.zero) rotation = Quaternion.LookRotation(worldPosition - position);
        }

        public void Translate(Vector3 v) => position += rotation * v;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
        public Vector3 InverseTransformPoint(Vector3 p) => rotation.Inverse * (p - position);
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Nothing here moves a body by its velocity or applies drag, unlike Unity's physics.
        /// </summary>
        public Vector3 velocity { get; set; }
        public Vector3 centerOfMass { get; set; }
        public float drag { get; set; }
        public Vector3 worldCenterOfMass => transform.rotation * centerOfMass + transform.position;
    }

    public class Collider : Component
    {
    }

    public class WheelCollider : Collider
    {
        /// <summary>Set by the start.</summary>
        public bool isGrounded { get; set; }
        /// <summary>Set by the start.</summary>
        public float rpm { get; set; }
        /// <summary>
        /// Torque and steering are only stored and turn no wheel, unlike Unity, which drives the
        /// wheel with them.
        /// </summary>
        public float motorTorque { get; set; }
        public float steerAngle { get; set; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        bool _mute;
        public float pitch { get; set; } = 1;
        /// <summary>Nothing here calls Play.</summary>
        public bool isPlaying => false;

        public bool mute
        {
            get => _mute;
            set
            {
                if (_mute == value) return;
                _mute = value;
                Engine.Print($"{name} {(value ? "muted" : "unmuted")}");
            }
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            if (clip == null) return;
            Engine.Print($"sound {clip.name} on {name}{(volumeScale != 1 ? " at " + Fmt.N(volumeScale) : "")}{(mute ? " (muted)" : "")}");
        }
    }

    public class AnimationState
    {
        public float speed { get; set; } = 1;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>The clip that plays now.</summary>
        public string clip { get; private set; }

        /// <summary>
        /// An unknown name makes and keeps a new state here, where Unity returns null.
        /// </summary>
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();

        /// <summary>
        /// Switches at once with no fade and accepts any name, unlike Unity, which blends the
        /// animations over time.
        /// </summary>
        public void CrossFade(string animation)
        {
            if (clip == animation) return;
            clip = animation;
            Engine.Print($"{name} plays {animation}");
        }

        internal override void Copied()
        {
            base.Copied();
            states = new Dictionary<string, AnimationState>();
        }
    }

    public class Renderer : Component
    {
        /// <summary>Whether a camera sees it; set by the start.</summary>
        public bool isVisible { get; set; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
        public int fontSize { get; set; }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first active, enabled Camera on an object tagged MainCamera.</summary>
        public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class Texture2D : Object
    {
        /// <summary>
        /// Width and height are ignored and no pixels are made.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class GUITexture : Behaviour
    {
        /// <summary>
        /// HitTest uses this rectangle alone, without the transform's viewport position that Unity
        /// adds to it.
        /// </summary>
        public Rect pixelInset { get; set; }
        /// <summary>Screen pixels, origin at the bottom left.</summary>
        public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditModeAttribute : Attribute
    {
    }
}
