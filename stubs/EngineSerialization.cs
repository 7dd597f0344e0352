// Stands in for the game engine's attribute that keeps data saved under a field's old name.
namespace UnityEngine.Serialization;

public class FormerlySerializedAsAttribute(string oldName) : Attribute {
    public string OldName { get; } = oldName;
}
