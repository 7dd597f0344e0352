// Stands in for the game's building model; the building's own game object is its finished model.
using Timberborn.BaseComponentSystem;
using UnityEngine;
namespace Timberborn.Buildings;

public class BuildingModel : BaseComponent {
    public GameObject FinishedModel => gameObject;
}
