// Stands in for the game's hook by which it asks a block object to update its model.
namespace Timberborn.BlockObjectModelSystem;

public interface IModelUpdater {
    void UpdateModel();
}
