// Stands in for the game's template system: instantiates templates and adds their decorators.
using Bindito.Core;
using UnityEngine;
namespace Timberborn.TemplateSystem;

public class TemplateModule {
    internal readonly List<(Type Subject, Type Decorator)> Decorators = new();

    public class Builder {
        private readonly TemplateModule _templateModule = new();

        public void AddDecorator<TSubject, TDecorator>() =>
            _templateModule.Decorators.Add((typeof(TSubject), typeof(TDecorator)));

        public TemplateModule Build() => _templateModule;
    }
}

public class TemplateInstantiator(Container container) {
    // Each call gives a new object holding shallow copies of the template's components.
    public GameObject Instantiate(GameObject template, Transform parent) {
        GameObject instance = new(template.name);
        parent?.Children.Add(instance.transform);
        template.Components.ForEach(component => instance.Add(component.Clone()));
        var templateModules =
            (IEnumerable<TemplateModule>)container.Get(typeof(IEnumerable<TemplateModule>));
        foreach ((Type subject, Type decorator) in templateModules.SelectMany(m => m.Decorators)) {
            if (instance.Components.Any(subject.IsInstanceOfType)) {
                instance.AddComponent(decorator);
            }
        }
        foreach (Component component in instance.Components) {
            container.Inject(component);
            // Only a public Awake is found here, while Unity also calls a non-public Awake.
            component.GetType().GetMethod("Awake")?.Invoke(component, null);
        }
        return instance;
    }
}
