// A stand-in for the Unity engine: objects, components and the frame loop; nothing is rendered.
using System.Collections;
using N3 = System.Numerics.Vector3;

namespace UnityEngine;

public class Object
{
    // Copies a component's object, with its components and children, into the scene.
    public static Object Instantiate(Object original)
    {
        // The copy keeps the original's name, where Unity adds "(Clone)". A GameObject passed in
        // fails this cast, while Unity copies it too.
        var source = ((Component)original).gameObject;
        return source.Copy().components[source.components.IndexOf((Component)original)];
    }
}

public class GameObject : Object
{
    public string name;
    public bool active = true;
    internal bool? visible;
    internal List<Component> components = new();

    // An asset, such as a prefab, is kept out of the scene.
    public GameObject(string name, bool inScene = true)
    {
        this.name = name;
        AddComponent<Transform>();
        if (inScene)
            Engine.scene.Add(this);
    }

    public Transform transform => (Transform)components[0];
    public Renderer renderer => GetComponent<Renderer>();

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components[^1];
    }

    public void SetActiveRecursively(bool state)
    {
        active = state;
        foreach (var child in transform.children)
            child.gameObject.SetActiveRecursively(state);
    }

    internal GameObject Copy()
    {
        var copy = new GameObject(name) { active = active };
        var t = copy.transform;
        (t.position, t.rotation, t.localScale) = (transform.position, transform.rotation, transform.localScale);
        copy.components.AddRange(components.Skip(1).Select(c => c.Clone()));
        copy.components.ForEach(c => c.gameObject = copy);
        foreach (var child in transform.children)
            child.gameObject.Copy().transform.parent = copy.transform;
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public Animation animation => gameObject.GetComponent<Animation>();

    internal virtual Component Clone() => (Component)MemberwiseClone();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
}

public class Transform : Component
{
    /// <summary>
    /// A plain world position: a child does not follow its parent when the parent moves, unlike
    /// Unity.
    /// </summary>
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 localScale = new(1, 1, 1);
    public List<Transform> children = new();
    Transform parentTransform;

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

    public Vector3 TransformDirection(Vector3 direction) => Vector3.Of(N3.Transform(direction.N, rotation.q));

    public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

    public Transform FindChild(string name) => children.Find(child => child.gameObject.name == name);
}

public class Renderer : Component
{
    public Material material = new();
}

public class Material
{
    public Vector2 mainTextureOffset, mainTextureScale;
    public Color color;
}

public class Camera : Behaviour
{
    /// <summary>
    /// Takes the first Camera in the scene list, enabled or not and with no tag, unlike Unity,
    /// which wants an enabled camera tagged MainCamera.
    /// </summary>
    public static Camera main => Engine.scene.SelectMany(o => o.components).OfType<Camera>().FirstOrDefault();
}

public class AnimationState
{
    public float speed = 1;
}

public class Animation : Component, IEnumerable
{
    public List<AnimationState> states = new();

    public IEnumerator GetEnumerator() => states.GetEnumerator();

    internal override Component Clone()
    {
        var copy = (Animation)base.Clone();
        copy.states = states.Select(s => new AnimationState { speed = s.speed }).ToList();
        return copy;
    }
}

public static class Engine
{
    public static readonly List<GameObject> scene = new();
    static readonly HashSet<MonoBehaviour> started = new();

    // Runs one frame; objects made in it run from the next one.
    public static void Frame(float deltaTime, bool keyDown)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        Input.anyKeyDown = keyDown;
        var camera = Camera.main.transform;
        foreach (var o in scene.ToArray())
        {
            if (!o.active)
                continue;
            var scripts = o.components.OfType<MonoBehaviour>().ToArray();
            if (o.renderer != null)
            {
                // A plain stand-in for culling: visible is in front of the camera.
                bool visible = N3.Dot((o.transform.position - camera.position).N, camera.TransformDirection(Vector3.forward).N) > 0;
                if (o.visible != visible)
                    foreach (var script in scripts)
                        Call(script, visible ? "OnBecameVisible" : "OnBecameInvisible");
                o.visible = visible;
            }
            foreach (var script in scripts.Where(s => o.active && s.enabled))
            {
                // Call finds only public methods, so a private Start or Update never runs here,
                // while Unity calls those too.
                if (started.Add(script))
                    Call(script, "Start");
                Call(script, "Update");
            }
        }
    }

    // Script methods are found by name.
    static void Call(MonoBehaviour script, string method) => script.GetType().GetMethod(method)?.Invoke(script, null);
}
