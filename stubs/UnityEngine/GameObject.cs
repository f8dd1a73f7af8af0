// Stand-in for the engine's objects and components.
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public static implicit operator bool(Object o) => o != null;
}

public class GameObject : Object
{
    // The scene's objects; the host clears them for a new level.
    public static readonly List<GameObject> all = new();
    public string name;
    public string tag = "Untagged";
    public bool active = true;
    public Transform transform = new();
    List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        all.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    // Calls that method, private ones too, on each component that has it.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components)
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
}

// An axis-aligned box of this size centred on its object.
public class Collider : Component
{
    public Vector3 size;
}

public class Rigidbody : Component
{
    public Vector3 velocity, angularVelocity;
    public bool isKinematic;

    // The mass is 1.
    public void AddForce(Vector3 force)
    {
        velocity += force * Time.deltaTime;
    }
}

public class Animator : Component
{
    Dictionary<string, bool> bools = new();
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
    public void SetBool(string name, bool value) => bools[name] = value;
}
