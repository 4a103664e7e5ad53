// A stand-in for the Unity engine: the objects and components that the scripts in src/ use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here, and only its own components, shallowly and
            // without its child objects. Unity's Instantiate takes any Object and clones its whole
            // hierarchy.
            var source = (GameObject)original;
            var copy = new GameObject(source.name, source.tag);
            foreach (var part in source.components.Skip(1))
            {
                var clone = (Component)part.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour) behaviour.started = false;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Print("spawn " + copy.name);
            return copy;
        }

        public static void Destroy(Object target)
        {
            // Takes only a GameObject and removes it, with everything under it, at once. Unity
            // also accepts components and destroys at the end of the frame.
            var gone = (GameObject)target;
            Engine.objects.RemoveAll(o => o.transform.IsUnder(gone.transform));
            Engine.Print("destroy " + gone.name);
        }
    }

    public class GameObject : Object
    {
        public string tag;
        public bool activeSelf = true;
        internal readonly List<Component> components = new();

        public GameObject(string name, string tag = "Untagged")
        {
            this.name = name;
            this.tag = tag;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public AudioSource audio => GetComponent<AudioSource>();
        public Animation animation => GetComponent<Animation>();
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public bool active
        {
            set => SetActive(value);
        }

        public void SetActive(bool value)
        {
            if (value != activeSelf) Engine.Print((value ? "show " : "hide ") + name);
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var part = new T { gameObject = this };
            components.Add(part);
            return part;
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) Engine.Send(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public AudioSource audio => gameObject.audio;
        public Animation animation => gameObject.animation;
        public Renderer renderer => gameObject.GetComponent<Renderer>();
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
    }

    public class Transform : Component
    {
        Vector3 place;
        Transform up;
        readonly List<Transform> children = new();
        /// <summary>
        /// Rotation is stored but moves nothing, whereas in Unity a parent's rotation turns its
        /// children.
        /// </summary>
        public Quaternion rotation;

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
            get => up;
            set { up?.children.Remove(this); up = value; up?.children.Add(this); }
        }

        public Transform root => up == null ? this : up.root;

        internal bool IsUnder(Transform other) => this == other || (up != null && up.IsUnder(other));
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(string methodName) =>
            Engine.Resume(this, (IEnumerator)GetType().GetMethod(methodName).Invoke(this, null));

        public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.Resume(this, Repeat(methodName, time, repeatRate));

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Engine.Send(this, methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class AudioSource : Component
    {
        bool isPlaying;

        public void Play()
        {
            Engine.Print("audio " + gameObject.name + (isPlaying ? " restarts" : " on"));
            isPlaying = true;
        }

        public void Stop()
        {
            if (isPlaying) Engine.Print("audio " + gameObject.name + " off");
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip) => Engine.Print("sound " + clip.name);
    }

    public class Animation : Component
    {
        string playing;

        public void Play() => Play("");

        public void Play(string animation)
        {
            if (animation != playing) Engine.Print(("animation " + gameObject.name + " " + animation).TrimEnd());
            playing = animation;
        }
    }

    public class Rigidbody : Component
    {
        Vector3 velocity;
        public float drag;
        Vector3 force;

        public void AddForce(Vector3 push) => force += push;

        internal void Move()
        {
            velocity = (velocity + force * Engine.Step) * (1 - drag * Engine.Step);
            force = new Vector3(0, 0, 0);
            transform.position += velocity * Engine.Step;
        }
    }

    // A box around the object's position; a trigger reports entries instead of blocking.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        static bool Within(float a, float b, float reach) => System.Math.Abs(a - b) * 2 <= reach;

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Within(a.x, b.x, size.x + other.size.x) && Within(a.y, b.y, size.y + other.size.y)
                && Within(a.z, b.z, size.z + other.size.z);
        }

        internal bool Covers(Vector3 point)
        {
            var a = transform.position;
            return Within(a.x, point.x, size.x) && Within(a.y, point.y, size.y) && a.z * 2 + size.z >= point.z * 2;
        }
    }

    // Looks along +z: a screen point is the world x and y in front of the camera.
    public class Camera : Component
    {
        public static Camera main =>
            Engine.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray { origin = new Vector3(position.x, position.y, transform.position.z) };
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class Texture2D : Object
    {
        public Texture2D(string name) => this.name = name;
    }
}
