/*
 * Holds serialized configuration: a list of conditional variant specs and the model path used when
 * none of them match.
 */
using System.Collections.Generic;
using Timberborn.BaseComponentSystem;
using Timberborn.Common;
using UnityEngine;
using UnityEngine.Serialization;
namespace Timberborn.ModelVariantSystem;
internal class NeighbourBasedModelVariantProviderSpec : BaseComponent {
    /// <summary>
    /// Also reads serialized data stored under the field name given in this attribute.
    /// </summary>
    [FormerlySerializedAs("_variantSpecifications")]
    [SerializeField]
    private List<NeighbourBasedModelVariantSpec> _variantSpecs;
    [SerializeField]
    private string _defaultModelPath;

    /// <summary>
    /// Exposed read-only so callers cannot change the configured list.
    /// </summary>
    public ReadOnlyList<NeighbourBasedModelVariantSpec> VariantSpecs
        => _variantSpecs.AsReadOnlyList();

    public string DefaultModelPath => _defaultModelPath;
}
