/*
 * Loads a model asset by path and instantiates it as a child of a building's finished model, so
 * each variant sits under that model's transform.
 */
using Timberborn.AssetSystem;
using Timberborn.Buildings;
using Timberborn.TemplateSystem;
using UnityEngine;
namespace Timberborn.ModelVariantSystem;
internal class NeighbourBasedModelVariantFactory {
    private readonly IAssetLoader _assetLoader;
    private readonly TemplateInstantiator _templateInstantiator;

    public NeighbourBasedModelVariantFactory(IAssetLoader assetLoader,
        TemplateInstantiator templateInstantiator) {
        _assetLoader = assetLoader;
        _templateInstantiator = templateInstantiator;
    }

    /// <summary>
    /// Each call creates a separate instance, so loading the same path twice yields two objects.
    /// </summary>
    public GameObject Create(string modelPath, BuildingModel parent) {
        GameObject asset = _assetLoader.Load<GameObject>(modelPath);
        return _templateInstantiator.Instantiate(asset, parent.FinishedModel.transform);
    }
}
