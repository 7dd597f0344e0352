/*
 * Registers the variant factory as one shared game-scope instance and adds a template module that
 * decorates the provider spec with the variant selector.
 */
using Bindito.Core;
using Timberborn.TemplateSystem;
namespace Timberborn.ModelVariantSystem;
[Context("Game")]
internal class ModelVariantSystemConfigurator : Configurator {
  protected override void Configure() {
    Bind<NeighbourBasedModelVariantFactory>().AsSingleton();
    // The module comes from ProvideTemplateModule and is bound as a singleton.
    MultiBind<TemplateModule>().ToProvider(ProvideTemplateModule).AsSingleton();
  }

  private static TemplateModule ProvideTemplateModule() {
    TemplateModule.Builder builder = new();
    builder.AddDecorator<NeighbourBasedModelVariantProviderSpec,
        NeighbourBasedModelVariantSelector>();
    return builder.Build();
  }
}
