// Stand-in for the Unity engine's objects and components, written from the game's callers.
// Instantiate copies a hierarchy as the engine does: new component instances made through their
// constructors, public fields copied, and references into the copied hierarchy pointed at the copies.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string _name;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            var copy = Clone(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component) { ((Component)pair.Value).CopyFrom((Component)pair.Key, map); }
            }
            var offset = position - source.transform.position;
            copy.transform.position = copy.transform.position + offset;
            copy.transform.rotation = rotation;
            EngineHost.Adopt(copy);
            return original is GameObject ? (Object)copy : (Object)map[original];
        }

        private static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name, false);
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.position = source.transform.position;
            go.transform.localScale = source.transform.localScale;
            go.transform.rotation = source.transform.rotation;
            go.transform.parent = parent;
            go.ActiveSelf = source.activeSelf;
            foreach (var c in source.Components.Where(c => !(c is Transform)))
            {
                map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            }
            foreach (var child in source.transform.Children.ToList()) { Clone(child.gameObject, go.transform, map); }
            return go;
        }

        /// <summary>Removes the object after the current frame.</summary>
        public static void Destroy(Object obj)
        {
            EngineHost.DestroyLater(obj as GameObject ?? ((Component)obj).gameObject);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool ActiveSelf = true;
        internal bool Live;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            Attach(new Transform());
            if (inScene) { EngineHost.Adopt(this); }
        }

        public Transform transform { get { return (Transform)Components[0]; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public bool activeSelf { get { return ActiveSelf; } }

        public bool activeInHierarchy
        {
            get { return ActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal IEnumerable<GameObject> Hierarchy()
        {
            yield return this;
            foreach (var child in transform.Children.SelectMany(t => t.gameObject.Hierarchy())) { yield return child; }
        }

        internal Component Attach(Component component)
        {
            component.Owner = this;
            Components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            if (ActiveSelf == value) { return; }
            var before = Hierarchy().Where(g => g.activeInHierarchy).ToList();
            ActiveSelf = value;
            if (Live) { EngineHost.ActiveChanged(this, before); }
        }

        public T GetComponent<T>() where T : class
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(string type)
        {
            return Components.FirstOrDefault(c => c.GetType().Name == type);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = (T)Attach(new T());
            if (Live) { EngineHost.Added(component); }
            return component;
        }
    }

    public class Component : Object
    {
        internal GameObject Owner;

        public GameObject gameObject { get { return Owner; } }
        public Transform transform { get { return Owner.transform; } }
        public Renderer renderer { get { return Owner.renderer; } }
        public override string name { get { return Owner.name; } set { Owner.name = value; } }

        public T GetComponent<T>() where T : class { return Owner.GetComponent<T>(); }
        public Component GetComponent(string type) { return Owner.GetComponent(type); }

        /// <summary>Copies the original's public fields; references into the copied hierarchy go to the copies.</summary>
        internal virtual void CopyFrom(Component original, Dictionary<object, object> map)
        {
            foreach (var field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var value = field.GetValue(original);
                object mapped;
                if (value != null && map.TryGetValue(value, out mapped)) { value = mapped; }
                field.SetValue(this, value);
            }
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        private Transform _parent;
        private Vector3 _position;
        internal readonly List<Transform> Children = new List<Transform>();

        /// <summary>Setting it moves the children by the same amount, as they keep their place relative to it.</summary>
        public Vector3 position
        {
            get { return _position; }
            set
            {
                var offset = value - _position;
                _position = value;
                foreach (var child in Children) { child.position = child.position + offset; }
            }
        }
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation = Quaternion.Euler(0f, 0f, 0f);

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null) { _parent.Children.Remove(this); }
                _parent = value;
                if (_parent != null) { _parent.Children.Add(this); }
            }
        }

        public void Rotate(float x, float y, float z)
        {
            var e = rotation.eulerAngles;
            rotation = Quaternion.Euler(e.x + x, e.y + y, e.z + z);
        }

        internal override void CopyFrom(Component original, Dictionary<object, object> map) { }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override void CopyFrom(Component original, Dictionary<object, object> map)
        {
            var source = (Renderer)original;
            enabled = source.enabled;
            material = new Material { mainTexture = source.material.mainTexture };
        }
    }

    /// <summary>A box of the transform's scale that Physics.Raycast can hit.</summary>
    public class Collider : Component { }

    public class ParticleSystem : Component
    {
        public bool loop = true;

        public void Play() { }
        public void Stop() { }
        public void Stop(bool withChildren) { }
    }

    public class Animation : Behaviour
    {
        public bool Play() { return true; }
        public void Stop() { }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            EngineHost.Sounds.Add(string.Format("sound {0} {1:0.##}", clip == null ? "none" : clip.name, AudioListener.volume));
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}
