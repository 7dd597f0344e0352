/*
 * Serialized data for one variant: the model path to load and the rules that must all hold for the
 * selector to show it.
 */
using System.Collections.Generic;
using Timberborn.Common;
using UnityEngine;
namespace Timberborn.ModelVariantSystem;
[System.Serializable]
internal class NeighbourBasedModelVariantSpec {
    [SerializeField]
    private string _modelPath;
    [SerializeField]
    private List<NeighbourBasedModelVariantRule> _rules;
    public string ModelPath => _modelPath;

    public ReadOnlyList<NeighbourBasedModelVariantRule> Rules => _rules.AsReadOnlyList();
}
