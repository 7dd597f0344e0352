/*
 * Describes one neighbour check: the cell at a relative offset must hold a prefab whose name is in
 * the listed names.
 */
using System;
using UnityEngine;
namespace Timberborn.ModelVariantSystem;
[Serializable]
internal struct NeighbourBasedModelVariantRule {
    [SerializeField]
    private Vector3Int _offset;
    [SerializeField]
    private string[] _prefabsNames;
    public Vector3Int Offset => _offset;

    public string[] PrefabNames => _prefabsNames;
}
