// A stand-in for the Unity engine: objects, components and assets, with only the members that the
// game's scripts call. Engine.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal double destroyAt = double.PositiveInfinity;

        internal virtual bool Dead => destroyed;
        internal bool Dying => Dead || destroyAt <= Time.now;

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.Dead, bNull = b is null || b.Dead;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override string ToString() => name;

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t)
        {
            obj.destroyAt = Math.Min(obj.destroyAt, Time.now + t);
            Engine.doomed.Add(obj);
        }
        public static void DestroyImmediate(Object obj) => Engine.Kill(obj);

        /// <summary>Copies a GameObject and its components' fields into the scene, named NAME(Clone).</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here, and any other Object throws
            // InvalidCastException; Unity's Instantiate also clones components and assets.
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => c is not Transform))
            {
                // MemberwiseClone is a shallow copy, so reference fields such as lists and arrays
                // stay shared with the original; Unity instead re-serializes them into separate
                // copies.
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                k.started = false;
                copy.components.Add(k);
            }
            foreach (Component c in copy.components.ToArray()) Engine.Send(c, "Awake");
            return copy;
        }
    }
#pragma warning restore CS0660, CS0661

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object enters the loaded scene; Engine.Prefab takes it out.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.Objects.Add(this);
        }

        public Renderer renderer => GetComponent<Renderer>();
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Finds the type by its name in the loaded assemblies.</summary>
        public Component AddComponent(string className) => AddComponent(AppDomain.CurrentDomain.GetAssemblies()
            .Select(a => a.GetType(className)).First(t => t != null));

        Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (!Engine.building && Engine.Objects.Contains(this)) Engine.Send(c, "Awake");
            return c;
        }

        /// <summary>Calls the method of that name, private ones too, on each component that has one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray()) Engine.Send(c, methodName, value);
        }

        /// <summary>
        /// This stub keeps no tag list, so an undefined tag simply finds nothing and returns null,
        /// whereas Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Objects.Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool started;

        internal override bool Dead => destroyed || gameObject.destroyed;
        public override string ToString() => gameObject.name + " (" + GetType().Name + ")";
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public Camera camera => GetComponent<Camera>();
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the coroutine at once up to its first yield; it resumes in scaled time.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Engine.Routine { owner = this, steps = routine };
            Engine.routines.Add(r);
            Engine.Step(r);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.routines.Add(new Engine.Routine { owner = this, method = methodName, at = Time.now + time, rate = repeatRate });
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        public Vector3 up => rotation * new Vector3(0, 1, 0);

        public Vector3 TransformPoint(float x, float y, float z) =>
            position + rotation * new Vector3(x * localScale.x, y * localScale.y, z * localScale.z);
        public void LookAt(Transform target, Vector3 worldUp) =>
            rotation = Quaternion.LookRotation(target.position - position, worldUp);
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
        public static Camera mainCamera => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>Orthographic: the camera's position at the screen's centre, orthographicSize world units above it.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float pixels = Screen.height / (2 * orthographicSize);
            // The camera's rotation is ignored here, so the result is right only for an unrotated
            // camera; Unity maps the point through the camera's orientation.
            Vector3 d = position - transform.position;
            return new Vector3(Screen.width / 2f + d.x * pixels, Screen.height / 2f + d.y * pixels, d.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }
    /// <summary>
    /// Material is a struct here, while Unity's Material is a class, so a copied Material changes
    /// nothing on the renderer.
    /// </summary>
    public struct Material { public Color color; }
    public class SpriteRenderer : Renderer { public Sprite sprite; }
    public class TextMesh : Component { public string text; }
    /// <summary>A fixed-size circle for the trigger checks.</summary>
    public class Collider2D : Component { }

    /// <summary>Missing art is a blank placeholder: only a name.</summary>
    public class Sprite : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class HideInInspector : Attribute { }
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
