// Stands in for the game engine: objects, components, transforms and grid coordinates.
namespace UnityEngine;

public class Object {
    public string name;

    /// <summary>
    /// Only a null reference is false here, while Unity's operator also gives false for an object
    /// that has been destroyed.
    /// </summary>
    public static implicit operator bool(Object unityObject) => unityObject is not null;
}

public class GameObject : Object {
    internal readonly List<Component> Components = new();

    public GameObject(string name) {
        this.name = name;
        transform = new() { gameObject = this };
    }

    public Transform transform { get; }

    public bool activeSelf { get; private set; } = true;

    public void AddComponent(Type componentType) =>
        Add((Component)Activator.CreateInstance(componentType));

    internal void Add(Component component) {
        component.gameObject = this;
        Components.Add(component);
    }

    public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value) => activeSelf = value;
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }

    internal Component Clone() => (Component)MemberwiseClone();
}

public class Transform : Component {
    public List<Transform> Children { get; } = new();
}

public struct Vector3Int(int x, int y, int z) {
    public int x = x;
    public int y = y;
    public int z = z;

    public static Vector3Int operator +(Vector3Int a, Vector3Int b) =>
        new(a.x + b.x, a.y + b.y, a.z + b.z);
}

public class SerializeField : Attribute {
}
