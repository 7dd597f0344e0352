/*
 * Builds buildings from command-line templates and prints which child models each one shows after
 * a model update. The block service, asset loader and template instantiator are bound first, then
 * each "Game" configurator of the model-variant assembly adds its own bindings and decorators, so
 * templates instantiated afterwards get them. Each template is instantiated, positioned, placed
 * and, if it has a notifier, hooked to print its active children; UpdateModel runs only after all
 * buildings are placed.
 */
using System.Reflection;
using Bindito.Core;
using Timberborn.AssetSystem;
using Timberborn.BlockObjectModelSystem;
using Timberborn.BlockSystem;
using Timberborn.ModelVariantSystem;
using Timberborn.TemplateSystem;
using UnityEngine;
namespace ModelVariantExample;

// Plays the game's part. Arguments: ASSET_FOLDER TEMPLATE X,Y,Z [TEMPLATE X,Y,Z]...
public static class Program {
    public static void Main(string[] args) {
        Container container = new();
        BlockService blockService = new();
        AssetLoader assetLoader = new(args[0]);
        TemplateInstantiator templateInstantiator = new(container);
        container.Bind<IBlockService>(() => blockService);
        container.Bind<IAssetLoader>(() => assetLoader);
        container.Bind(() => templateInstantiator);
        foreach (Type type in typeof(INeighbourBasedModelVariantUpdateNotifier).Assembly.GetTypes()
                     .Where(t => t.GetCustomAttribute<ContextAttribute>()?.Name == "Game")) {
            ((Configurator)Activator.CreateInstance(type)).Configure(container);
        }
        List<GameObject> buildings = new();
        // Arguments after the folder pair up as template and coordinates; with four arguments only
        // args[1] and args[2] are used, since a template left without coordinates is dropped.
        for (int i = 1; i + 1 < args.Length; i += 2) {
            string template = args[i], coordinates = args[i + 1];
            GameObject building =
                templateInstantiator.Instantiate(assetLoader.Load<GameObject>(template), null);
            int[] xyz = coordinates.Split(',').Select(int.Parse).ToArray();
            BlockObject blockObject = building.GetComponent<BlockObject>();
            blockObject.Coordinates = new(xyz[0], xyz[1], xyz[2]);
            blockService.Place(blockObject);
            INeighbourBasedModelVariantUpdateNotifier notifier =
                building.GetComponent<INeighbourBasedModelVariantUpdateNotifier>();
            if (notifier != null) {
                notifier.ModelUpdated += (_, _) => Console.WriteLine(
                    $"{template} at {coordinates} shows " + string.Join(", ", building.transform
                        .Children.Where(c => c.gameObject.activeSelf).Select(c => c.gameObject.name)));
            }
            buildings.Add(building);
        }
        // Buildings without an IModelUpdater are skipped.
        buildings.ForEach(building => building.GetComponent<IModelUpdater>()?.UpdateModel());
    }
}
