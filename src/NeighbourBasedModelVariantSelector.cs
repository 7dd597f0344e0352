/*
 * Picks which of several preloaded models a building shows, based on the prefabs found in nearby
 * cells. On Awake it instantiates every spec's model plus the default model under the building's
 * finished model and shows only the default. Each UpdateModel call checks specs in the map's
 * enumeration order, shows the first whose rules all pass or else the default, then raises
 * ModelUpdated. At most one variant is active at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bindito.Core;
using Timberborn.BaseComponentSystem;
using Timberborn.BlockObjectModelSystem;
using Timberborn.BlockSystem;
using Timberborn.Buildings;
using Timberborn.Common;
using Timberborn.PrefabSystem;
using UnityEngine;
namespace Timberborn.ModelVariantSystem;
internal class NeighbourBasedModelVariantSelector : BaseComponent,
    INeighbourBasedModelVariantUpdateNotifier, IModelUpdater {
    /// <summary>
    /// Maps each spec to its instantiated model; a repeated spec key overwrites the earlier entry,
    /// whose object stays created and hidden.
    /// </summary>
    private readonly Dictionary<NeighbourBasedModelVariantSpec, GameObject> _variantSpecToModelMap =
        new();
    private IBlockService _blockService;
    private NeighbourBasedModelVariantFactory _neighbourBasedModelVariantFactory;
    private NeighbourBasedModelVariantProviderSpec _neighbourBasedModelVariantProviderSpec;
    private BlockObject _blockObject;
    private GameObject _defaultVariant;
    /// <summary>
    /// Tracks the shown variant so SetCurrentVariant can hide it before switching; null until the
    /// first switch.
    /// </summary>
    private GameObject _currentVariant;
    private bool _isInitialized;

    [Inject]
    public void InjectDependencies(IBlockService blockService,
        NeighbourBasedModelVariantFactory neighbourBasedModelVariantFactory) {
        _blockService = blockService;
        _neighbourBasedModelVariantFactory = neighbourBasedModelVariantFactory;
    }

    /// <summary>
    /// Sibling components are resolved first because InitializeVariants reads both of them.
    /// </summary>
    public void Awake() {
        _neighbourBasedModelVariantProviderSpec =
            GetComponentFast<NeighbourBasedModelVariantProviderSpec>();
        _blockObject = GetComponentFast<BlockObject>();
        InitializeVariants();
    }

    public void UpdateModel() {
        ShowVariant();
    }

    private void InitializeVariants() {
        BuildingModel buildingModel = _blockObject.GetComponentFast<BuildingModel>();
        ReadOnlyList<NeighbourBasedModelVariantSpec> variantSpecs =
            _neighbourBasedModelVariantProviderSpec.VariantSpecs;
        foreach (NeighbourBasedModelVariantSpec variantSpec in variantSpecs) {
            GameObject variant = _neighbourBasedModelVariantFactory.Create(variantSpec.ModelPath,
                buildingModel);
            _variantSpecToModelMap[variantSpec] = variant;
            // Spec models start hidden; only the default, activated below, is visible after setup.
            variant.SetActive(false);
        }

        _defaultVariant = _neighbourBasedModelVariantFactory.Create(
            _neighbourBasedModelVariantProviderSpec.DefaultModelPath, buildingModel);
        SetCurrentVariant(_defaultVariant);
    }

    private void ShowVariant() {
        Vector3Int coordinates = _blockObject.Coordinates;
        SetCurrentVariant(GetValidVariant(coordinates));
        // Raised after every update, even when the chosen variant did not change.
        ModelUpdated?.Invoke(this, EventArgs.Empty);
    }

    private void SetCurrentVariant(GameObject variant) {
        // Unity's object truth check skips hiding when nothing is shown yet, as on the first call
        // from InitializeVariants.
        if (_currentVariant) {
            _currentVariant.SetActive(false);
        }
        _currentVariant = variant;
        _currentVariant.SetActive(true);
    }

    /// <summary>
    /// Returns the first spec whose rules all hold; a spec with no rules always matches, so specs
    /// after it are never reached.
    /// </summary>
    private GameObject GetValidVariant(Vector3Int coordinates) {
        foreach (KeyValuePair<NeighbourBasedModelVariantSpec, GameObject> entry in
                 _variantSpecToModelMap) {
            if (ValidateVariant(coordinates,
                    entry.Key.Rules)) {
                return entry.Value;
            }
        }

        return _defaultVariant;
    }

    private bool ValidateVariant(Vector3Int coordinates,
        IEnumerable<NeighbourBasedModelVariantRule> rules) {
        foreach (NeighbourBasedModelVariantRule rule in rules) {
            // Each rule inspects the bottom object at coordinates plus offset; e.g. offset (1,0,0)
            // from (4,2,0) checks cell (5,2,0).
            PrefabSpec prefabSpec =
                _blockService.GetBottomObjectComponentAt<PrefabSpec>(coordinates + rule.Offset);
            // An empty cell or a prefab name outside the rule's list fails the whole spec at once.
            if (!prefabSpec || !rule.PrefabNames
                                 .Contains(prefabSpec.Name)) {
                return false;
            }
        }

        return true;
    }

    public event EventHandler ModelUpdated;
}
