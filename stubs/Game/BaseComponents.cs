// Stands in for the game's base class of its components.
using UnityEngine;
namespace Timberborn.BaseComponentSystem;

public class BaseComponent : Component {
    public T GetComponentFast<T>() => gameObject.GetComponent<T>();
}
