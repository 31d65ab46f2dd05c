// A plain stand-in for the Unity engine: objects, components and transforms.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    // Copies the public fields of each component, as Unity serialises them.
    public static T Instantiate<T>(T original) where T : Object
    {
        // The copy keeps the source's name and starts active; Unity adds "(Clone)" to the name and
        // keeps a copy of an inactive object inactive.
        GameObject source = Owner(original), copy = new GameObject(source.name) { tag = source.tag };
        copy.transform.position = source.transform.position;
        // Children are not copied here, nor the rotation; Unity clones the whole hierarchy with
        // its transform.
        foreach (Component component in source.components)
        {
            Component added = copy.AddComponent(component.GetType());
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                field.SetValue(added, field.GetValue(component));
            }
        }
        return original is GameObject ? copy as T : copy.components[source.components.IndexOf(original as Component)] as T;
    }

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        T copy = Instantiate(original);
        Owner(copy).transform.position = position;
        Owner(copy).transform.rotation = rotation;
        return copy;
    }

    private static GameObject Owner(Object obj) => obj as GameObject ?? (obj as Component).gameObject;
    public static void Destroy(Object obj, float t = 0f) => PlayerLoop.destroys.Add((obj, PlayerLoop.time + t));
    public static T[] FindObjectsOfType<T>() where T : Object => GameObject.scene.Where(o => o.active).SelectMany(o => o.components.OfType<T>()).ToArray();
}

public class GameObject : Object
{
    internal static readonly List<GameObject> scene = new();
    internal readonly List<Component> components = new();
    internal bool active = true;
    public string name;
    public string tag = "Untagged";
    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        scene.Add(this);
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(System.Type componentType)
    {
        Component component = (Component)System.Activator.CreateInstance(componentType);
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public bool CompareTag(string tag) => this.tag == tag;
    public void SetActive(bool value) => active = value;
    /// <summary>
    /// A message no component handles is dropped silently; Unity's default SendMessage logs an
    /// error for a missing receiver.
    /// </summary>
    public void SendMessage(string methodName, object value = null) => components.ToList().ForEach(component => component.Send(methodName, value));
    public static GameObject Find(string name) => scene.FirstOrDefault(o => o.active && o.name == name);
    public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(o => o.active && o.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    // Unity's messages reach private methods too.
    internal void Send(string message, object value)
    {
        MethodInfo method = GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class MonoBehaviour : Component
{
    internal bool started;
}

// A child keeps its place beside its parent, turned with the parent's z rotation.
public class Transform
{
    private Transform parent;
    private readonly List<Transform> children = new();
    private Vector2 localPosition;
    public GameObject gameObject { get; internal set; }
    public Quaternion rotation;
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : Quaternion.Euler(0, 0, -parent.rotation.eulerAngles.z) * ((Vector2)value - parent.position);
    }

    // The local position stays, so the child moves with its new parent.
    public void SetParent(Transform newParent)
    {
        parent?.children.Remove(this);
        (parent = newParent)?.children.Add(this);
    }
}
