// Stands in for the game's asset system: loads a game object from ASSET_FOLDER/path.json, whose
// keys name component classes and whose values hold their serialized fields.
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using UnityEngine;
using UnityEngine.Serialization;
namespace Timberborn.AssetSystem;

public interface IAssetLoader {
    T Load<T>(string path);
}

public class AssetLoader(string folder) : IAssetLoader {
    private static readonly JsonSerializerOptions Options = new() {
        TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UseSerializedFields } }
    };

    public T Load<T>(string path) {
        GameObject gameObject = new(path);
        string json = File.ReadAllText(Path.Combine(folder, path + ".json"));
        foreach ((string typeName, JsonElement fields) in
                 JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(json)) {
            Type type = typeof(Component).Assembly.GetTypes().First(t => t.Name == typeName);
            gameObject.Add((Component)fields.Deserialize(type, Options));
        }
        return (T)(object)gameObject;
    }

    // Reads public and [SerializeField] fields, also under their [FormerlySerializedAs] names.
    private static void UseSerializedFields(JsonTypeInfo typeInfo) {
        if (typeInfo.Kind != JsonTypeInfoKind.Object) {
            return;
        }
        typeInfo.Properties.Clear();
        foreach (FieldInfo field in typeInfo.Type.GetFields(
                     BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
            // Public fields marked NonSerialized are still read in this stub, while Unity skips
            // them when it serializes.
            if (!field.IsPublic && !field.IsDefined(typeof(SerializeField))) {
                continue;
            }
            foreach (string name in field.GetCustomAttributes<FormerlySerializedAsAttribute>()
                         .Select(a => a.OldName).Append(field.Name)) {
                JsonPropertyInfo property = typeInfo.CreateJsonPropertyInfo(field.FieldType, name);
                property.Set = field.SetValue;
                typeInfo.Properties.Add(property);
            }
        }
    }
}
