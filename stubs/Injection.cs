// Stands in for the dependency-injection library that the game runs configurators with.
using System.Reflection;
namespace Bindito.Core;

public class ContextAttribute(string name) : Attribute {
    public string Name { get; } = name;
}

public class InjectAttribute : Attribute {
}

public abstract class Configurator {
    private Container _container;

    public void Configure(Container container) {
        _container = container;
        Configure();
    }

    protected abstract void Configure();

    protected Binding<T> Bind<T>() => new(_container);

    protected Binding<T> MultiBind<T>() => new(_container);
}

public class Binding<T>(Container container) {
    private Func<T> _provider;

    public Binding<T> ToProvider(Func<T> provider) {
        _provider = provider;
        return this;
    }

    public void AsSingleton() => container.Bind(_provider ?? (() => (T)container.Create(typeof(T))));
}

public class Container {
    private readonly List<(Type Type, Lazy<object> Instance)> _bindings = new();

    // Each binding is made once, on first use; binding a type again adds to what it gives.
    public void Bind<T>(Func<T> provider) => _bindings.Add((typeof(T), new(() => provider())));

    // IEnumerable<T> gives every instance bound for T; any other type its first binding.
    public object Get(Type type) {
        bool all = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>);
        Type itemType = all ? type.GetGenericArguments()[0] : type;
        object[] instances =
            _bindings.Where(b => b.Type == itemType).Select(b => b.Instance.Value).ToArray();
        if (!all) {
            return instances[0];
        }
        Array array = Array.CreateInstance(itemType, instances.Length);
        instances.CopyTo(array, 0);
        return array;
    }

    public void Inject(object target) {
        foreach (MethodInfo method in target.GetType().GetMethods()
                     .Where(m => m.IsDefined(typeof(InjectAttribute)))) {
            method.Invoke(target, Arguments(method));
        }
    }

    internal object Create(Type type) {
        ConstructorInfo constructor = type.GetConstructors()[0];
        return constructor.Invoke(Arguments(constructor));
    }

    private object[] Arguments(MethodBase method) =>
        method.GetParameters().Select(p => Get(p.ParameterType)).ToArray();
}
