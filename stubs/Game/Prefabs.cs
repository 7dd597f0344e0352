// Stands in for the game's prefab name component.
using Timberborn.BaseComponentSystem;
using UnityEngine;
namespace Timberborn.PrefabSystem;

public class PrefabSpec : BaseComponent {
    [SerializeField]
    private string _prefabName;

    public string Name => _prefabName;
}
